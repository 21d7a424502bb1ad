using System;
using System.Runtime.InteropServices;

namespace NORROTIA.Framework.Wrapper
{
    /// <summary>
    /// Bindings for the SPI port, used through the handle from Spi_Init. Read, Write and ReadWrite
    /// count in frames, not bytes, so a buffer's byte size depends on the frame width and not on
    /// numberOfFrames alone. ReadWrite takes separate receive and transmit buffers, each covering
    /// the same number of frames. All buffers are unmanaged memory passed as IntPtr; the caller
    /// owns them and must keep them valid until the call returns.
    /// </summary>
    public class spi
    {
        /// <summary>
        /// Operating mode of the SPI cell.
        /// </summary>
        public enum eSpiMode
        {
            /// <summary>
            /// CPHA = 0, Active High SCLK, Data captured on Rising Edge.
            /// </summary>
            SpiMode0 = 0,
            /// <summary>
            /// CPHA = 1, Active High SCLK, Data captured on Falling Edge.
            /// </summary>
            SpiMode1,
            /// <summary>
            /// CPHA = 0, Active Low SCLK, Data captured on Falling Edge.
            /// </summary>
            SpiMode2,
            /// <summary>
            /// CPHA = 1, Active Low SCLK, Data captured on Rising Edge.
            /// </summary>
            SpiMode3
        };

        /// <summary>
        /// SPi master or slave mode
        /// </summary>
        public enum eSpiMasterSlave
        {
            /// <summary>
            /// Master.
            /// </summary>
            SpiMaster = 0,
            /// <summary>
            /// Spi Slave.
            /// </summary>
            SpiSlave,
        };


        /* Spi_Init.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError=false)]

        public static extern IntPtr Spi_Init(string portName);

        /* Spi_Deinit.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Spi_Deinit(IntPtr hPort);


        /* Spi_Open.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Spi_Open(IntPtr hPort);

        /* Spi_Close.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Spi_Close(IntPtr hPort);

        /* Spi_Read.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Spi_Read(IntPtr hPort, IntPtr pbuf, UInt32 numberOfFrames);

        /* Spi_Write.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Spi_Write(IntPtr hPort, IntPtr pbuf, UInt32 numberOfFrames);

        /* Spi_ReadWrite*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Spi_ReadWrite(IntPtr hPort, IntPtr rxBuffer, IntPtr txBuffer, UInt32 numberOfFrames);


        /* Spi_SetConfigString.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Spi_SetConfigString(
           IntPtr hPort,
           string paramName,
           string value,
           TdxCommon.ParamStorageType storageType
        );


        /* Spi_SetConfigInt*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern bool Spi_SetConfigInt(
            IntPtr hPort,
            string paramName,
            UInt32 pValue,
            TdxCommon.ParamStorageType storageType
        );

        /* Spi_GetConfigString.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Spi_GetConfigString(
           IntPtr hPort,
           string paramName,
           System.Text.StringBuilder pValue,
           UInt32 maxBytes
        );

        /* Spi_GetConfigInt.  */
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern UInt32 Spi_GetConfigInt(
            IntPtr hPort,
            string paramName,
            ref UInt32 Value
        );

        /* Spi_GetVersion*/
        [DllImport("TdxAllLibrariesDll.dll", SetLastError = false)]

        public static extern void Spi_GetVersion(ref TdxCommon.tVersion ver);
    }
}
