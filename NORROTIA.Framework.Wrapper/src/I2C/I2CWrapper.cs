/*
 * Drives one I2C port through the native i2c binding. I2CInitialized creates the handle, sets 400
 * kHz, 7-bit slave addresses and no register address, then opens it, and stores the handle and
 * flag that every other method shares. OpenPort is the entry point and repeats the initialization
 * only while the flag is false. ReadData and WriteData set the target slave address on each call.
 * The two DAC methods scale a value and send it as two bytes to addresses 0x60 and 0x61.
 */
using System;
using System.Runtime.InteropServices;
using static NORROTIA.Framework.Wrapper.TdxCommon;

namespace NORROTIA.Framework.Wrapper.I2C
{
    public static class I2CWrapper
    {
        private static string I2CPortName = "I2C1";
        /// <summary>
        /// Native handle from I2c_Init. ReadData and WriteData use it as-is, so OpenPort must have
        /// succeeded before they are called.
        /// </summary>
        private static IntPtr hI2c;
        /// <summary>
        /// True only after I2c_Open reports success. A failed open leaves it false, so the next
        /// OpenPort runs the whole initialization again.
        /// </summary>
        private static bool isInitialized = false;

        /// <summary>
        /// Each call creates a new handle with I2c_Init and overwrites hI2c. The configuration is
        /// applied between creating the handle and opening it.
        /// </summary>
        public static void I2CInitialized()
        {
            // 1.  Init I2C
            hI2c = i2c.I2c_Init(I2CWrapper.I2CPortName);

            // 2.  Set desirable config
            i2c.I2c_SetConfigInt(hI2c, "BitRateHz", 400000, ParamStorageType.StoreVolatile);
            i2c.I2c_SetConfigInt(hI2c, "SlaveAddrSize", 7, ParamStorageType.StoreVolatile);
            i2c.I2c_SetConfigInt(hI2c, "RegisterAddrSize", 0, ParamStorageType.StoreVolatile);

            // 3.  Open I2C
            isInitialized = i2c.I2c_Open(hI2c);
        }

        /// <summary>
        /// Returns the flag, so repeated calls after a successful open do no bus work.
        /// </summary>
        public static bool OpenPort()
        {
            if (!isInitialized)
                I2CInitialized();
            return isInitialized;
        }
        public static void ClosePort()
        {
            // The handle is closed and isInitialized is cleared, so a later OpenPort reopens it.
            if (isInitialized)
            {
                i2c.I2c_Close(hI2c);
                isInitialized = false;
            }
        }

        /// <summary>
        /// Fills a tVersion struct passed by ref from the driver and returns its ToString text.
        /// </summary>
        public static string GetVersion()
        {
            TdxCommon.tVersion I2CVer = new tVersion();
            i2c.I2c_GetVersion(ref I2CVer);
            return I2CVer.ToString();
        }

        public static bool CheckInitialization()
        {
            return isInitialized;
        }

        /// <summary>
        /// The slave address lives in the shared handle configuration, so it is set on every call;
        /// otherwise the address from the previous read or write would stay in place.
        /// </summary>
        public static byte[] ReadData(byte address, int numBytes)
        {
            i2c.I2c_SetConfigInt(hI2c, "SlaveAddr", address, ParamStorageType.StoreVolatile);
            byte[] receiveData = new byte[numBytes];
            // The zero-filled managed array is first copied into this unmanaged buffer. Whatever
            // I2c_Read leaves in the buffer is copied back before it is freed.
            IntPtr ptr = Marshal.AllocHGlobal(numBytes);
            Marshal.Copy(receiveData, 0, ptr, numBytes);

            i2c.I2c_Read(hI2c, ptr, (uint)numBytes);

            Marshal.Copy(ptr, receiveData, 0, numBytes);
            Marshal.FreeHGlobal(ptr);
            ptr = IntPtr.Zero;

            return receiveData;
        }

        /// <summary>
        /// Reapplies the bit rate and address sizes before setting the slave address. It then
        /// copies values into an unmanaged buffer for I2c_Write and frees it. An empty array calls
        /// I2c_Write with length 0.
        /// </summary>
        public static void WriteData(byte address, byte[] values)
        {
            i2c.I2c_SetConfigInt(hI2c, "BitRateHz", 400000, ParamStorageType.StoreVolatile);
            i2c.I2c_SetConfigInt(hI2c, "SlaveAddrSize", 7, ParamStorageType.StoreVolatile);
            i2c.I2c_SetConfigInt(hI2c, "RegisterAddrSize", 0, ParamStorageType.StoreVolatile);

            i2c.I2c_SetConfigInt(hI2c, "SlaveAddr", address, ParamStorageType.StoreVolatile);
            IntPtr ptr = Marshal.AllocHGlobal(values.Length);
            Marshal.Copy(values, 0, ptr, values.Length);
            i2c.I2c_Write(hI2c, ptr, (uint)values.Length);
            Marshal.FreeHGlobal(ptr);
            ptr = IntPtr.Zero;
        }

        /// <summary>
        /// Test the DAC with I2C bus to control signal
        /// </summary>
        /// <param name="DACValue"></param>
        public static void DAC1Test(int DACValue)
        {
            // Scales by 124.45 and truncates. For DACValue 10 the product is 1244.5, which gives
            // 1244 (0x04DC).
            DACValue = (int)((float)DACValue * 124.45);
            
            byte byte1, byte2, byteAddress;
            // High byte first, so 1244 becomes { 0x04, 0xDC }. The byte casts keep only the low 16
            // bits, so larger products wrap.
            byte1 = (byte)(DACValue >> 8); 
            byte2 = (byte)(DACValue & 0x00ff);            
            byte[] values = new byte[2] { byte1, byte2 };
            byteAddress = 0x60;
            WriteData(byteAddress, values);
        }

        /// <summary>
        /// Test the DAC with I2C bus to control signal
        /// </summary>
        /// <param name="DACValue"></param>
        public static void DAC2Test(int DACValue)
        {
            // Same scaling and byte order as DAC1Test; only the slave address differs.
            DACValue = (int)((float)DACValue * 124.45);
            
            byte byte1, byte2, byteAddress;

            byte1 = (byte)(DACValue >> 8);
            byte2 = (byte)(DACValue & 0x00ff);

            byte[] values = new byte[2] { byte1, byte2 };
            byteAddress = 0x61;
            WriteData(byteAddress, values);
        }


    }
}
