/*
 * Exposes the ADC functions of TdxAllLibrariesDll.dll to managed code through P/Invoke and adds no
 * managed logic. Adc_Init turns a port name into a handle, and every other call except
 * Adc_GetVersion takes that handle.
 */
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Adc_Read writes into unmanaged memory that the caller allocates and bounds with maxBytes.
    /// Adc_GetConfigInt and Adc_GetVersion fill their ref arguments. With SetLastError = false,
    /// Marshal.GetLastWin32Error gives no reliable error code after these calls.
    /// </summary>
    public class adc
    {
        /* Adc_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern IntPtr Adc_Init(string portName);

        /* Adc_Deinit.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Adc_Deinit(IntPtr hPort);


        /* Adc_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Adc_Open(IntPtr hPort);

        /* Adc_Close.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Adc_Close(IntPtr hPort);

        /* Adc_Read.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Adc_Read(IntPtr hPort, IntPtr microVolts, UInt32 maxBytes);

        /* Adc_GetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Adc_GetConfigInt(IntPtr hPort, string paramName,ref UInt32 Value);

        /* Adc_SetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool Adc_SetConfigInt(IntPtr hPort, string paramName, UInt32 pValue, TdxCommon.ParamStorageType storageType);

        /* Adc_GetVersion*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void Adc_GetVersion(ref TdxCommon.tVersion ver);
    }
}
