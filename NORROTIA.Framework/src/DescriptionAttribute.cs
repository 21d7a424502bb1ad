using System;

namespace NORROTIA.Framework
{
    /// <summary>
    /// Display text of an enum member, read by Toolbox.GetEnumDescription.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string text)
        {
            this.Text = text;
        }

        public string Text { get; private set; }
    }
}
