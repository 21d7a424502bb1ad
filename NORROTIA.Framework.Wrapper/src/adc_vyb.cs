/*
 * Binds the VybAdc functions of TdxAllLibrariesDll.dll through P/Invoke, with the same signatures
 * as the adc class but a Vyb prefix. VybAdc_Init returns the handle that each later call except
 * VybAdc_GetVersion expects.
 */
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Callers own the buffer passed to VybAdc_Read and must size it for maxBytes. Configuration
    /// writes choose registry or volatile storage through TdxCommon.ParamStorageType, and
    /// GetConfigInt returns its value through the ref argument.
    /// </summary>
    public class adc_vyb
    {
        /* VybAdc_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern IntPtr VybAdc_Init(string portName);

        /* VybAdc_Deinit.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybAdc_Deinit(IntPtr hPort);


        /* VybAdc_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybAdc_Open(IntPtr hPort);

        /* VybAdc_Close.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybAdc_Close(IntPtr hPort);

        /* VybAdc_Read.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 VybAdc_Read(IntPtr hPort, IntPtr microVolts, UInt32 maxBytes);

        /* VybAdc_GetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 VybAdc_GetConfigInt(IntPtr hPort, string paramName,ref UInt32 Value);

        /* VybAdc_SetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool VybAdc_SetConfigInt(IntPtr hPort, string paramName, UInt32 pValue, TdxCommon.ParamStorageType storageType);

        /* VybAdc_GetVersion*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybAdc_GetVersion(ref TdxCommon.tVersion ver);
    }
}
