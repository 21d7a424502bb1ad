/*
 * Sends 16-bit values to two I2C DACs at addresses 0x60 and 0x61 through I2CWrapper, either as raw
 * bytes or as a milliamp figure scaled to a count. InitializeLine zeroes both calibration offsets
 * and sets portStatus only when I2CWrapper reports it is initialized; no write method checks
 * portStatus.
 */
using NORROTIA.Framework.Wrapper.I2C;

namespace NORROTIA.Framework.Wrapper.DAC
{
    public class DACControler
    {
        public bool portStatus;
        public byte DAC1 = 0x60;      //Modular DAC I2C Address   01100000
        public byte DAC2 = 0x61;      //Modular DAC I2C Address   01100001

        public int calibrationOffsetDAC1;
        public int calibrationOffsetDAC2;

        public void InitializeLine()
        {
            calibrationOffsetDAC1 = 0;
            calibrationOffsetDAC2 = 0;
            if (I2CWrapper.CheckInitialization())
                portStatus = true;
        }

        public void DAC_WriteData(byte DACAddress, short DACValue)
        {
            byte MSB = (byte)(DACValue >> 8);
            byte LSB = (byte)(DACValue & 0xff);
            byte[] cmdData = new byte[2] { MSB, LSB };
            I2CWrapper.WriteData(DACAddress, cmdData);
        }

        public void DAC_WriteData(byte DACAddress, byte[] DACValue)
        {
            I2CWrapper.WriteData(DACAddress, DACValue);
        }

        /// <summary>
        /// Sets only the DAC1 offset; the DAC2 offset changes only through its public field.
        /// </summary>
        public void DAC_Calibration(int value)
        {
            calibrationOffsetDAC1 = value;
        }

        public void DAC1outmA(int mAOutput)
        {
            // Each milliamp is 101.48 counts, truncated, plus the offset: 20 mA with zero offset
            // gives (int)2029.6 = 2029. Only the top is capped, at 4095, the 12-bit maximum.
            int DACValue = (int)(mAOutput * 101.48) + calibrationOffsetDAC1;
            if (DACValue >= 4095)
            {
                DACValue = 4095;
            }
            // Sent high byte first: 2029 (0x07ED) goes out as 0x07, 0xED.
            byte MSB = (byte)(DACValue >> 8);
            byte LSB = (byte)(DACValue & 0xff);
            byte[] cmdData = new byte[2] { MSB, LSB };
            I2CWrapper.WriteData(DAC1, cmdData);
        }

        public void DAC2outmA(int mAOutput)
        {
            int DACValue = (int)(mAOutput * 101.48) + calibrationOffsetDAC2;
            if (DACValue >= 4095)
            {
                DACValue = 4095;
            }
            byte MSB = (byte)(DACValue >> 8);
            byte LSB = (byte)(DACValue & 0xff);
            byte[] cmdData = new byte[2] { MSB, LSB };
            I2CWrapper.WriteData(DAC2, cmdData);
        }

        public DACControler()
        {

        }
    }
}
