using System;

namespace NORROTIA.Framework
{
    /// <summary>
    /// Short and long display texts of an enum member, read by Toolbox.GetEnumDoubleDescription.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DoubleDescriptionAttribute : Attribute
    {
        public DoubleDescriptionAttribute(string shortText, string longText)
        {
            this.ShortText = shortText;
            this.LongText = longText;
        }

        public string ShortText { get; private set; }

        public string LongText { get; private set; }
    }
}
