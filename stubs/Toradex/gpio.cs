// Stand-in for the Toradex GPIO binding (class gpio of TdxAllLibrariesDll.dll) that the wrappers name but
// lacks: P/Invoke declarations of the members its callers use. The native library is only reached
// on a Windows CE / Toradex module (GpioWrapper checks Toolbox.IsWindowsCe()).
using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Static P/Invoke bindings into TdxAllLibrariesDll.dll. Gpio_Init returns the handle every
    /// other call takes.
    /// </summary>
    public class gpio
    {
        /// <summary>One pin: its number and the numbering it is given in (type).</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct uIo
        {
            public UInt16 number;
            public UInt16 type;
        }

        public enum tIoDirection
        {
            ioInput,
            ioOutput
        }

        public enum tIoLevel
        {
            ioLow,
            ioHigh
        }

        /* Gpio_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern IntPtr Gpio_Init(string registryPath);

        /* Gpio_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern bool Gpio_Open(IntPtr hGpio);

        /* Gpio_GetDir.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern tIoDirection Gpio_GetDir(IntPtr hGpio, uIo io);

        /* Gpio_SetDir.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern void Gpio_SetDir(IntPtr hGpio, uIo io, tIoDirection dirOut);

        /* Gpio_GetLevel.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern tIoLevel Gpio_GetLevel(IntPtr hGpio, uIo io);

        /* Gpio_SetLevel.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern void Gpio_SetLevel(IntPtr hGpio, uIo io, tIoLevel val);

        /* Gpio_ConfigureAsGpio.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]
        public static extern void Gpio_ConfigureAsGpio(IntPtr hGpio, uIo io);
    }
}
