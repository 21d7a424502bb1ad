/*
 * Reads a temperature from a 12-bit ADC count fetched over SPI port 6 and converts between counts
 * and degrees through a table covering -40 to 85 degrees. The same table turns the cooler's on and
 * off temperatures into counts sent on port 3, which also takes the mode command. TemperatureMode
 * only returns the last value given to SetTemperatureMode, true at start, and is not read from the
 * device.
 */
using System;

namespace NORROTIA.Framework.Wrapper
{
    public static class WrapperTemperature
    {
        private static bool temperatureModeAuto = true;

        // ADC values from -40 up to 85 degrees, one entry per degree
        private static short[] lookuptableTemperature = new short[] {
            118, 126, 134, 143, 152, 162, 172, 183, 194, 206,
            219, 232, 246, 260, 275, 292, 308, 326, 344, 362,
            382, 403, 424, 446, 469, 494, 519, 544, 571, 598,
            627, 656, 687, 718, 751, 783, 817, 851, 887, 923,
            960, 998, 1037, 1076, 1116, 1157, 1199, 1241, 1284, 1328,
            1370, 1414, 1458, 1502, 1547, 1593, 1639, 1685, 1730, 1776,
            1821, 1866, 1912, 1957, 2002, 2048, 2092, 2137, 2181, 2225,
            2268, 2311, 2354, 2396, 2438, 2477, 2517, 2556, 2595, 2633,
            2672, 2709, 2745, 2780, 2815, 2850, 2883, 2916, 2948, 2979,
            3010, 3040, 3070, 3098, 3126, 3153, 3180, 3206, 3231, 3255,
            3279, 3302, 3325, 3347, 3368, 3389, 3409, 3429, 3448, 3466,
            3485, 3502, 3519, 3535, 3551, 3567, 3582, 3596, 3610, 3624,
            3637, 3650, 3663, 3675, 3686, 3699 };

        public static float Temperature1
        {
            get { return GetTempFromAdc(Adc); }
        }

        public static short Adc
        {
            get
            {
                // Keeps the low four bits of byte 0 and all of byte 1: {0x17, 0xD2} gives 0x7D2,
                // 2002. Off Windows CE, and on Toradex, where this zero command matches nothing in
                // DecodeFunction, the reply is two zero bytes, so Adc is 0 and Temperature1 is
                // -40.
                byte[] result = SPI.Send(6, new byte[2]);
                return Convert.ToInt16(((result[0] & 0x0F) << 8) | result[1]);
            }
        }

        public static string TemperatureSPI
        {
            get
            {
                byte[] result = SPI.Send(6, new byte[2]);
                return result[0].ToString("X2") + " " + result[1].ToString("X2");
            }
        }

        public static bool TemperatureMode
        {
            get { return temperatureModeAuto; }
        }

        /// <summary>
        /// Finds the first entry at or above adc and interpolates down from it. Counts above the
        /// last entry take the last entry and go on along its segment, above 85 degrees.
        /// </summary>
        public static float GetTempFromAdc(short adc)
        {
            int index = lookuptableTemperature.Length - 1;
            for (int i = 0; i < lookuptableTemperature.Length; i++)
            {
                if (lookuptableTemperature[i] >= adc)
                {
                    index = i;
                    break;
                }
            }

            // Counts at or below the first entry, 118, return -40 with no interpolation.
            if (index == 0)
                return Convert.ToSingle(index - 40);

            // For example, adc 2000 gives index 64 (2002). (2000-2002)/(2048-2002) + 64 - 40 is
            // about 23.96 degrees.
            // The last entry has no segment above it, so it takes the one below.
            int next = Math.Min(index + 1, lookuptableTemperature.Length - 1);
            return Convert.ToSingle((adc - lookuptableTemperature[index]) * (1f / (lookuptableTemperature[next] - lookuptableTemperature[next - 1])) + index - 40f);
        }

        public static short GetAdcFromTemp(short temperature)
        {
            // temperature must be -40 to 85, or the index falls outside the table; 25 degrees
            // reads entry 65, 2048.
            return lookuptableTemperature[temperature + 40];
        }

        public static void SetTemperatureMode(bool auto)
        {
            temperatureModeAuto = auto;
            if (temperatureModeAuto)
                SPI.Send(3, new byte[2] { 0xA0, 0x21 });
            else
                SPI.Send(3, new byte[2] { 0xA0, 0x20 });
        }

        public static void SetCoolerOnOff(short on, short off)
        {
            on = GetAdcFromTemp(on);
            off = GetAdcFromTemp(off);

            // The count's high part sits in the low nibble under a 0x70 prefix for on and 0x80 for
            // off: 25 degrees (2048, 0x800) sends 0x78, 0x00, and 20 degrees (1821, 0x71D) sends
            // 0x87, 0x1D. The largest count, 3699 (0xE73), keeps that part at most 0x0E.
            byte MSB = Convert.ToByte(0x70 + (on >> 8));
            byte LSB = Convert.ToByte(on & 0xff);
            SPI.Send(3, new byte[2] { MSB, LSB });

            MSB = Convert.ToByte(0x80 + (off >> 8));
            LSB = Convert.ToByte(off & 0xff);
            SPI.Send(3, new byte[2] { MSB, LSB });
        }
    }
}
