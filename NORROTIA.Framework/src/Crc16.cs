namespace NORROTIA
{
    /// <summary>
    /// The Modbus RTU CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first. Run over a frame
    /// that ends with its own CRC, it gives {0, 0}.
    /// </summary>
    public class Crc16
    {
        public static byte[] CalculateCrc(byte[] data)
        {
            return CalculateCrc(data, data.Length);
        }

        public static byte[] CalculateCrc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }
}
