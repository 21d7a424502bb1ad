using System;
using System.IO;
using System.Reflection;

namespace NORROTIA.Framework
{
    /// <summary>
    /// Platform tests, the application folder, and the enum helpers that read the Description,
    /// DoubleDescription, Value and Precision attributes.
    /// </summary>
    public static partial class Toolbox
    {
        /// <summary>
        /// Every member of the enum of <paramref name="item"/>, in declaration order.
        /// </summary>
        public static Enum[] GetEnumItem(object item)
        {
            Array values = Enum.GetValues(item.GetType());
            Enum[] items = new Enum[values.Length];
            values.CopyTo(items, 0);
            return items;
        }

        /// <summary>
        /// The [Description] text of an enum member; a member without one shows its own name.
        /// </summary>
        public static string GetEnumDescription(object item)
        {
            DescriptionAttribute attribute = GetAttribute<DescriptionAttribute>(item);
            return attribute == null ? item.ToString() : attribute.Text;
        }

        /// <summary>
        /// The long [DoubleDescription] text of an enum member, or its name without one.
        /// </summary>
        public static string GetEnumDoubleDescription(object item)
        {
            return GetEnumDoubleDescription(item, false);
        }

        /// <summary>
        /// The short (<paramref name="shorten"/>) or long [DoubleDescription] text of an enum
        /// member, or its name without one.
        /// </summary>
        public static string GetEnumDoubleDescription(object item, bool shorten)
        {
            DoubleDescriptionAttribute attribute = GetAttribute<DoubleDescriptionAttribute>(item);
            if (attribute == null)
            {
                return item.ToString();
            }
            return shorten ? attribute.ShortText : attribute.LongText;
        }

        /// <summary>
        /// The [Value] of an enum member, 0 without one.
        /// </summary>
        public static float GetEnumValue(object item)
        {
            ValueAttribute attribute = GetAttribute<ValueAttribute>(item);
            return attribute == null ? 0 : attribute.Value;
        }

        /// <summary>
        /// The [Precision] of an enum member, 0 without one.
        /// </summary>
        public static int GetEnumPrecision(object item)
        {
            PrecisionAttribute attribute = GetAttribute<PrecisionAttribute>(item);
            return attribute == null ? 0 : attribute.Precision;
        }

        private static T GetAttribute<T>(object item) where T : Attribute
        {
            FieldInfo field = item.GetType().GetField(item.ToString());
            if (field == null)
            {
                return null;
            }
            object[] attributes = field.GetCustomAttributes(typeof(T), false);
            return attributes.Length == 0 ? null : (T)attributes[0];
        }

        /// <summary>
        /// The application's folder, without a trailing separator.
        /// </summary>
        public static string GetCurrentDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static bool IsWindowsCe()
        {
            return Environment.OSVersion.ToString().IndexOf("CE") > -1;
        }

        /// <summary>
        /// A Windows CE module with the Toradex libraries installed.
        /// </summary>
        public static bool IsToradex()
        {
            return IsWindowsCe() && File.Exists("\\Windows\\TdxAllLibrariesDll.dll");
        }

        public static bool IsWindowsNT()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT;
        }
    }
}
