// Stand-in for the Toradex I2C binding (class i2c of TdxAllLibrariesDll.dll) that the wrappers' I2CWrapper
// names but lacks: P/Invoke declarations of the members it calls. The native library is only
// reached on a Toradex module (SPI routes to I2C when Toolbox.IsToradex()).
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Static P/Invoke bindings into TdxAllLibrariesDll.dll. I2c_Init returns the handle the other
    /// calls take; I2c_Read and I2c_Write use unmanaged memory owned by the caller.
    /// </summary>
    public class i2c
    {
        /* I2c_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern IntPtr I2c_Init(string portName);

        /* I2c_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool I2c_Open(IntPtr hPort);

        /* I2c_Close.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool I2c_Close(IntPtr hPort);

        /* I2c_Read.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern UInt32 I2c_Read(IntPtr hPort, IntPtr pBuffer, UInt32 numberOfBytes);

        /* I2c_Write.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern UInt32 I2c_Write(IntPtr hPort, IntPtr pBuffer, UInt32 numberOfBytes);

        /* I2c_SetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool I2c_SetConfigInt(
            IntPtr hPort,
            string paramName,
            UInt32 value,
            TdxCommon.ParamStorageType storageType
        );

        /* I2c_GetVersion.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern void I2c_GetVersion(ref TdxCommon.tVersion ver);
    }
}
