/*
 * Talks Modbus to a device at a given slave id. The constructors set up the serial line through
 * Modbus.INIT. ReadNew runs a full cycle: it starts a measurement, polls status register 0x52
 * until no channel field reads 7, then reads a float for each channel whose status is below 4. The
 * private helpers share the status decoding and the float extraction, reading data from byte 3 of
 * each reply.
 */
using System;
using System.IO.Ports;

namespace NORROTIA.Framework.Wrapper
{
    public class Ralvavik
    {
        public Ralvavik(string comport, Parity parity, StopBits stopbits)
        {
            Modbus.INIT(comport, parity, stopbits);
        }

        /// <summary>
        /// On Toradex the comport argument is ignored and COM8 with no parity is used; elsewhere
        /// the given port runs with even parity. Both use two stop bits.
        /// </summary>
        public Ralvavik(string comport)
        {
            if (Toolbox.IsToradex())
                Modbus.INIT("COM8", Parity.None, StopBits.Two);
            else
                Modbus.INIT(comport, Parity.Even, StopBits.Two);
        }

        public bool ReadTemperature(byte id, out float result)
        {
            return ReadParamN(id, 0, out result);
        }

        public bool ReadParamN(byte id, int n, out float result)
        {
            bool status = false;
            result = 0;
            StartMeasurement(id);
            return status;
        }

        public float ReadTemperature(byte id)
        {
            return ReadParamN(id, 0);
        }

        public float ReadParamN(byte id, int n)
        {
            float result = 0;
            StartMeasurement(id);
            return result;
        }

        public bool ReadAll(byte id, out float[] result)
        {
            return ReadAll(id, 4, out result);
        }

        public bool ReadAll(byte id, byte numberParam, out float[] result)
        {
            result = new float[4];
            bool status = false;

            StartMeasurement(id);
            return status;
        }

        #region STARCOM SPECIFIC FUNCTION
        /// <summary>
        /// param picks one of the five 3-bit fields and must be 0 to 4, since any other value
        /// leaves result at 7 and the loop polls again. An empty reply sets 6, which makes the
        /// method return false.
        /// </summary>
        private static bool ReadStatus(byte id, int param)
        {
            byte[] temp;
            int result = 7;

            while (result == 7)
            {
                temp = Modbus.ReadHoldingRegister(id, 0, 0x52, 0, 1);
                if (temp.Length == 0)
                {
                    result = 6;
                    break;
                }
                // Field k sits at bits 3k to 3k+2 of the register, with byte 3 its high byte and
                // byte 4 its low; field 2 straddles the two bytes. With bytes 0x12, 0x08 (0x1208),
                // fields 0 to 4 are 0, 1, 0, 1, 1.
                switch (param)
                {
                    case 0:
                        result = temp[4] & 0x07;
                        break;
                    case 1:
                        result = (temp[4] & 0x38) >> 3;
                        break;
                    case 2:
                        result = (((temp[3] & 0x01) << 2) | ((temp[4] & 0xC0) >> 6));
                        break;
                    case 3:
                        result = (temp[3] & 0x0E) >> 1;
                        break;
                    case 4:
                        result = (temp[3] & 0x70) >> 4;
                        break;
                }
            }
            return result < 4;
        }

        private static float ReadParam(byte id, int param)
        {
            // Each parameter is a float in two registers, so param n starts at 0x53 + 2n: param 3
            // reads 0x59. Values outside 1 to 4 fall back to 0x53.
            byte inputChannel = 0x53;
            byte registersNumber = 2;
            byte[] temp;

            switch (param)
            {
                case 1:
                    inputChannel = 0x55;
                    break;
                case 2:
                    inputChannel = 0x57;
                    break;
                case 3:
                    inputChannel = 0x59;
                    break;
                case 4:
                    inputChannel = 0x5B;
                    break;
            }

            temp = Modbus.ReadHoldingRegister(id, 0, inputChannel, 0, registersNumber);
            // An empty reply gives 0, which looks the same as a measured 0.
            if (temp.Length == 0)
                return 0;

            return BitConverter.ToSingle(ExtractReadings(temp, 3), 0);
        }

        /// <summary>
        /// Reverses four bytes from start, turning the register order, high byte first, into the
        /// low-byte-first order BitConverter reads on a little-endian machine.
        /// </summary>
        private static byte[] ExtractReadings(byte[] ba, int start)
        {
            byte[] result = new byte[4];
            result[0] = ba[start + 3];
            result[1] = ba[start + 2];
            result[2] = ba[start + 1];
            result[3] = ba[start + 0];
            return result;
        }

        private static string BytearrayToString(byte[] ba)
        {
            string result = string.Empty;

            foreach (byte b in ba)
                result += b.ToString("X2") + " ";

            return result;
        }

        /// <summary>
        /// Decodes the same fields as ReadStatus, but all five at once: it polls while any field is
        /// 7, then is true only if every field is below 4. An empty reply returns false.
        /// </summary>
        private static bool ReadStatusAll(byte id)
        {
            byte[] temp = new byte[8];

            do
            {
                temp = Modbus.ReadHoldingRegister(id, 0, 0x52, 0, 1);
                if (temp.Length == 0)
                    break;
            } while (((temp[4] & 0x07) == 7)
                    || (((temp[4] & 0x38) >> 3) == 7)
                    || (((((temp[3] & 0x01) << 2) | ((temp[4] & 0xC0) >> 6)) == 7))
                    || ((temp[3] & 0x0E) >> 1) == 7
                    || ((temp[3] & 0x70) >> 4) == 7);

            if (temp.Length == 0)
                return false;

            return (temp[4] & 0x07) < 4
                    && (temp[4] & 0x38) >> 3 < 4
                    && (((temp[3] & 0x01) << 2) | ((temp[4] & 0xC0) >> 6)) < 4
                    && (temp[3] & 0x0E) >> 1 < 4
                    && (temp[3] & 0x70) >> 4 < 4;
        }

        private static float[] ReadParamAll(byte id)
        {
            return ReadParamAll(id, 4);
        }

        /// <summary>
        /// Reads numberParam floats in one request of twice that many registers from 0x53, float i
        /// starting at byte 3 + 4i; the default 4 reads 8 registers, with floats at bytes 3, 7, 11
        /// and 15.
        /// </summary>
        private static float[] ReadParamAll(byte id, byte numberParam)
        {
            float[] result = new float[numberParam];
            byte inputChannel = 0x53;
            byte registersNumber = (byte)(numberParam * 2);
            byte[] temp;

            temp = Modbus.ReadHoldingRegister(id, 0, inputChannel, 0, registersNumber);
            if (temp.Length == 0)
                return result;

            for (int i = 0; i < numberParam; i++)
                result[i] = BitConverter.ToSingle(ExtractReadings(temp, 3 + i * 4), 0);

            return result;
        }

        /// <summary>
        /// Writes to slave 0, the Modbus broadcast address, so every device on the line receives
        /// the new id, not just one.
        /// </summary>
        public void ChangeSlaveID(byte newId)
        {
            Modbus.PresetSingleRegister(0, 0, 0xA3, 0, newId);
        }

        /// <summary>
        /// Reads 0x10 registers from 0xD10 and keeps bytes 3 up to the last two, one character per
        /// byte; an empty reply gives an empty string.
        /// </summary>
        public string GetSerialNumber(byte id)
        {
            byte[] temp = Modbus.ReadHoldingRegister(id, 0xD10, 0x10);

            string result = string.Empty;

            for (int i = 3; i < temp.Length - 2; i++)
                result += (char)temp[i];

            return result;
        }

        public string GetDescription(byte id)
        {
            byte[] temp = Modbus.ReadHoldingRegister(id, 0xD00, 0x10);

            string result = string.Empty;

            for (int i = 3; i < temp.Length - 2; i++)
                result += (char)temp[i];

            return result;
        }

        /// <summary>
        /// Returns null with all values 0 when the start command is not acknowledged. Otherwise
        /// status[0] says whether the poll got a reply and status[1] to status[5] whether each
        /// field was below 4; value[i] is read only where status[i + 1] is true.
        /// </summary>
        public bool[] ReadNew(byte id, out float[] value)
        {
            value = new float[5];
            value[0] = 0;    // ambient temperature
            value[1] = 0;    // mcs/flow cell temp 1
            value[2] = 0;    // mcs/flow cell temp 2
            value[3] = 0;    // mcs/flow cell temp 3
            value[4] = 0;    // mcs/flow cell temp 4

            bool[] status = null;
            if (StartMeasurement(id))
            {
                status = CheckStatus(id);
                if (status[0])
                {
                    for (int i = 0; i < 5; i++)
                    {
                        if (status[i + 1])
                        {
                            value[i] = ReadParam(id, i);
                        }
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Writes 0x1F through PresetSingleRegister and counts the measurement as started only when
        /// the reply echoes the slave id in byte 0 and function code 6, write single register, in
        /// byte 1.
        /// </summary>
        private static bool StartMeasurement(byte id)
        {
            byte[] result = Modbus.PresetSingleRegister(id, 0, 1, 0, 0x1F);

            if (result.Length == 0)
                return false;

            return result.Length > 0 && result[0] == id && result[1] == 6;
        }

        private static byte[] ExtractStatus(byte[] ba)
        {
            byte[] result = new byte[5];
            result[0] = (byte)((ba[4] & 0x07));
            result[1] = (byte)((ba[4] & 0x38) >> 3);
            result[2] = (byte)(((ba[3] & 0x01) << 2) | ((ba[4] & 0xC0) >> 6));
            result[3] = (byte)((ba[3] & 0x0E) >> 1);
            result[4] = (byte)((ba[3] & 0x70) >> 4);

            return result;
        }

        /// <summary>
        /// Polls with no delay or limit until no field is 7. An empty last reply makes every entry
        /// false; otherwise entry 0 is true and entries 1 to 5 tell whether fields 0 to 4 are below
        /// 4.
        /// </summary>
        private static bool[] CheckStatus(byte id)
        {
            byte[] temp = new byte[8];
            bool finished = true;

            bool[] result = new bool[6];
            byte[] status = new byte[5];

            while (finished)
            {
                temp = Modbus.ReadHoldingRegister(id, 0, 0x52, 0, 1);
                if (temp.Length == 0)
                    break;
                status = ExtractStatus(temp);
                finished = (status[0] == 7)
                            || (status[1] == 7)
                            || (status[2] == 7)
                            || (status[3] == 7)
                            || (status[4] == 7);
            }

            if (temp.Length == 0)
            {
                result[0] = false;
                result[1] = false;
                result[2] = false;
                result[3] = false;
                result[4] = false;
                result[5] = false;
            }
            else
            {
                result[0] = true;
                result[1] = status[0] < 4;
                result[2] = status[1] < 4;
                result[3] = status[2] < 4;
                result[4] = status[3] < 4;
                result[5] = status[4] < 4;
            }

            return result;
        }
        #endregion
    }
}
