/*
 * Binds the VybGpio functions of TdxAllLibrariesDll.dll through P/Invoke and adds one managed
 * helper. VybGpio_Init takes a registry path and returns the handle that the other calls, apart
 * from VybGpio_GetVersion, take. Pins are named by gpio.uIo values, and directions and levels use
 * the matching gpio types. Config strings are read into a caller-supplied StringBuilder bounded by
 * maxBytes, and writes choose their storage through TdxCommon.ParamStorageType.
 */
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Keeps no state, and every member is static, so the caller must hold the handle from
    /// VybGpio_Init and pass it back on each call.
    /// </summary>
    public class gpio_vyb
    {
        /* VybGpio_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern IntPtr VybGpio_Init(string registryPath);

        /* VybGpio_Deinit.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybGpio_Deinit(IntPtr hGpio);


        /* VybGpio_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybGpio_Open(IntPtr hGpio);

        /* VybGpio_Close.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybGpio_Close(IntPtr hGpio);

        /* VybGpio_GetDir.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern gpio.tIoDirection VybGpio_GetDir(IntPtr hGpio, gpio.uIo io);

        /* VybGpio_SetDir.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybGpio_SetDir(IntPtr hGpio, gpio.uIo io, gpio.tIoDirection dirOut);

        /* VybGpio_GetLevel.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern gpio.tIoLevel VybGpio_GetLevel(IntPtr hGpio,gpio.uIo io);

        /* VybGpio_SetLevel.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybGpio_SetLevel(IntPtr hGpio, gpio.uIo io, gpio.tIoLevel val);

        /* VybGpio_ConfigureAsGpio.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybGpio_ConfigureAsGpio(IntPtr hGpio, gpio.uIo io);

        /* VybGpio_NormalizeIo.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybGpio_NormalizeIo(ref gpio.uIo ioNormalized, IntPtr hGpio, gpio.uIo io);

        /// <summary>
        /// Adds an overload for the extern VybGpio_NormalizeIo, which returns its result through a
        /// ref parameter; this form returns the normalized uIo instead. The two overloads differ
        /// only by that leading ref argument.
        /// </summary>
        public static gpio.uIo VybGpio_NormalizeIo(IntPtr hGpio, gpio.uIo io)
        {
            // Starts from a fresh uIo for the native call to fill.
            gpio.uIo ioNormalized = new gpio.uIo();
            // Argument order follows the native signature: the output comes first, then the handle
            // and the input pin.
            gpio_vyb.VybGpio_NormalizeIo(ref ioNormalized, hGpio, io);
            return ioNormalized;
        }

        /* VybGpio_SetConfigString.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool VybGpio_SetConfigString(
           IntPtr hGpio,
           gpio.uIo io,
           string paramName2,
           string value,
           TdxCommon.ParamStorageType storageType
        );

        /* VybGpio_GetConfigString.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern uint VybGpio_GetConfigString(
           IntPtr hGpio,
           gpio.uIo io,
           string paramName2,
           System.Text.StringBuilder pValue,
           uint maxBytes
        );

        /* VybGpio_GetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern uint VybGpio_GetConfigInt(
            IntPtr hGpio,
            gpio.uIo io,
            string paramName2,
            ref uint value
        );

        /* VybGpio_GetVersion*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void VybGpio_GetVersion(ref TdxCommon.tVersion ver);
    }
}
