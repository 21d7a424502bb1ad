using System;

namespace NORROTIA.Framework
{
    /// <summary>
    /// Number tied to an enum member (a unit's factor from the base unit, a size, a coefficient),
    /// read by Toolbox.GetEnumValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ValueAttribute : Attribute
    {
        public ValueAttribute(float value)
        {
            this.Value = value;
        }

        public float Value { get; private set; }
    }
}
