using System;

namespace NORROTIA.Framework
{
    /// <summary>
    /// Number of decimals shown for an enum member (a unit), read by Toolbox.GetEnumPrecision.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class PrecisionAttribute : Attribute
    {
        public PrecisionAttribute(int precision)
        {
            this.Precision = precision;
        }

        public int Precision { get; private set; }
    }
}
