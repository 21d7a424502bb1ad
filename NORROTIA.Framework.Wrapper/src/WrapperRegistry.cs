/*
 * Stores settings as strings under subkeys of HKEY_USERS, only on Windows CE; elsewhere Save and
 * Flush do nothing and every typed Load returns its default. Each typed Save turns its value into
 * a string with ToString, and the matching Load reads it back with Convert, so both depend on the
 * current culture. Load opens keys writable and creates a missing key, so reading a setting can
 * add an empty key.
 */
using System;
using Microsoft.Win32;

namespace NORROTIA.Framework.Wrapper
{
    public static class WrapperRegistry
    {
        /// <summary>
        /// The key must exist: OpenSubKey returns null for a missing key, and Flush is then called
        /// on null.
        /// </summary>
        public static void Flush(string keyName)
        {
            if (Environment.OSVersion.ToString().IndexOf("CE") > -1)
            {
                RegistryKey keyNew = Registry.Users.OpenSubKey(keyName, true);
                keyNew.Flush();
            }
        }
        public static void Save(string keyName, string title, string value)
        {
            if (Environment.OSVersion.ToString().IndexOf("CE") > -1)
            {
                // A null value is stored as an empty string, so the string overload of Load later
                // returns "" for it rather than its default.
                if (value == null)
                {
                    value = string.Empty;
                }
                RegistryKey key = Registry.Users.OpenSubKey(keyName, true);
                if (key == null)
                {
                    // CreateSubKey also creates any missing parent keys along keyName.
                    key = Registry.Users.CreateSubKey(keyName);
                }
                key.SetValue(title, value);
                key.Close();
            }
        }
        public static void Save(string keyName, string title, int value)
        {
            Save(keyName, title, value.ToString());
        }
        public static void Save(string keyName, string title, DateTime value)
        {
            // DateTime.ToString uses the general format, which drops fractions of a second, so a
            // loaded DateTime can be up to a second earlier than the saved one.
            Save(keyName, title, value.ToString());
        }
        public static void Save(string keyName, string title, bool value)
        {
            Save(keyName, title, value.ToString());
        }
        public static void Save(string keyName, string title, float value)
        {
            // On a culture with a comma decimal separator, 1.5 is stored as "1,5"; reading it
            // under another culture can give a different number or the default.
            Save(keyName, title, value.ToString());
        }
        public static void Save(string keyName, string title, double value)
        {
            Save(keyName, title, value.ToString());
        }
        public static void Save(string keyName, string title, long value)
        {
            Save(keyName, title, value.ToString());
        }
        /// <summary>
        /// Returns def when the value is missing or when not on Windows CE. Any exception from
        /// Convert, such as a format or overflow error, also yields def.
        /// </summary>
        public static double Load(string keyName, string title, double def)
        {
            double result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    result = Convert.ToDouble(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        public static float Load(string keyName, string title, float def)
        {
            float result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    result = Convert.ToSingle(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        public static bool Load(string keyName, string title, bool def)
        {
            bool result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    // Convert.ToBoolean accepts "True" or "False" in any case, the forms
                    // bool.ToString writes.
                    result = Convert.ToBoolean(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        public static DateTime Load(string keyName, string title, DateTime def)
        {
            DateTime result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    result = Convert.ToDateTime(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the stored string without parsing; def only replaces a missing value.
        /// </summary>
        public static string Load(string keyName, string title, string def)
        {
            string result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                result = value;
            }
            return result;
        }
        public static byte Load(string keyName, string title, byte def)
        {
            byte result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    // "300" overflows a byte, so Convert throws and def is returned.
                    result = Convert.ToByte(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        public static int Load(string keyName, string title, int def)
        {
            int result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    result = Convert.ToInt32(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        public static long Load(string keyName, string title, long def)
        {
            long result = def;
            string value = Load(keyName, title);
            if (value != null)
            {
                try
                {
                    result = Convert.ToInt64(value);
                }
                catch (Exception e)
                {
                    result = def;
                }
            }
            return result;
        }
        /// <summary>
        /// Returns null off Windows CE or when the value is missing. The cast throws
        /// InvalidCastException for a value of a non-string type such as a DWORD, and the typed
        /// Loads do not catch it, since this call runs outside their try.
        /// </summary>
        private static string Load(string keyName, string title)
        {
            if (Environment.OSVersion.ToString().IndexOf("CE") > -1)
            {
                RegistryKey key = Registry.Users.OpenSubKey(keyName, true);
                if (key == null)
                {
                    key = Registry.Users.CreateSubKey(keyName);
                }
                return (string)key.GetValue(title);
            }
            return null;
        }
    }
}
