/*
 * Declares shared types for the native library wrappers: where a configuration write is stored,
 * and a three-field version record.
 */
using System;

namespace NORROTIA.Framework.Wrapper
{
    public class TdxCommon
    {
        #region Version

        public enum ParamStorageType
        {
            StoreToRegistry,
            StoreVolatile
        }

        public struct tVersion
        {
            UInt32 Major;
            UInt32 Minor;
            UInt32 Build;
        }

        #endregion 
    }
}
