/*
 * Builds and exchanges Modbus frames over one static SerialPort. INIT opens the port. BuildPacket
 * appends a CRC to six header bytes, and Transaction writes a frame and polls for a reply of fixed
 * size. PresetSingleRegister and ReadHoldingRegister send function 0x06 or 0x03 on top of this.
 * Both skip the reply for broadcast address 0 and return an empty array when a reply fails their
 * checks. INIT must succeed before any transaction can read data.
 */
using System;
using System.IO.Ports;
using NORROTIA.Framework;

namespace NORROTIA.Framework.Wrapper
{
    public static class Modbus
    {
        #region Command type
        public const byte CodeReadHoldingRegister = 0x03;
        public const byte CodePresetSingleRegister = 0x06;
        #endregion

        #region Address type
        public const byte AddressBroadcast = 0x0;
        #endregion

        #region Private members
        private static Crc16 crc16 = new Crc16();
        /// <summary>
        /// Reply timeout in milliseconds. With sleep at 10 ms, Transaction polls at most 500 / 10 =
        /// 50 times.
        /// </summary>
        private static int timeout = 500;
        private static int sleep = 10;
        /// <summary>
        /// Pause in milliseconds before every transaction, including on a closed port.
        /// </summary>
        private static int sleepFirst = 10;
        private static string comport = "COM2";
        #endregion

        #region Initialization
        private static SerialPort sp;

        /// <summary>
        /// Closes any open port first. A new port is created only on Windows CE, at 9600 baud with
        /// 8 data bits; on Toradex it is "COM8" with no parity, ignoring com and parity. Elsewhere
        /// the previous port is reopened, or a null port makes Open throw. That exception is caught
        /// like any open failure, and INIT returns false.
        /// </summary>
        public static bool INIT(string com, Parity parity, StopBits stopbits)
        {
            comport = com;
            if (sp != null && sp.IsOpen)
                sp.Close();

            if (Toolbox.IsWindowsCe())
            {
                if (Toolbox.IsToradex())
                    sp = new SerialPort("COM8", 9600, Parity.None, 8, stopbits);
                else
                    sp = new SerialPort(com, 9600, parity, 8, stopbits);
            }

            bool success = false;
            try
            {
                sp.Open();
                success = true;
            }
            catch (Exception) { }

            return success;
        }
        #endregion

        #region Preset One Register
        /// <summary>
        /// Non-broadcast writes expect the slave to echo the request, and the reply counts only if
        /// it matches the sent frame byte for byte. Broadcast returns the sent frame without
        /// reading anything.
        /// </summary>
        public static byte[] PresetSingleRegister(byte address, byte reg1, byte reg2, byte val1, byte val2)
        {
            byte[] pkt = BuildPacket(address, CodePresetSingleRegister, reg1, reg2, val1, val2);

            if (address == AddressBroadcast)
            {
                Transaction(pkt, 0);
                return pkt;
            }
            else
            {
                byte[] recv = Transaction(pkt, pkt.Length);

                // A timed-out reply still has pkt.Length bytes, all zero, so the byte comparison
                // rejects it rather than the length check.
                bool status = true;
                if (pkt.Length == recv.Length)
                {
                    for (int i = 0; i < pkt.Length && status != false; i++)
                        status &= pkt[i] == recv[i];
                }
                else
                    status = false;
                if(!status)
                    recv = new byte[0];
                return recv;
            }
        }

        /// <summary>
        /// Formats bytes as uppercase hex, each followed by a space: { 0x01, 0xA0 } gives "01 A0 ".
        /// </summary>
        private static string BytearrayToString(byte[] ba)
        {
            string hex = string.Empty;
            foreach (byte b in ba)
            {
                hex += b.ToString("X2") + " ";
            }
            return hex;
        }
        #endregion

        #region ReadHoldingRegister
        public static byte[] ReadHoldingRegister(byte address, byte reg1, byte reg2, byte num1, byte num2)
        {
            byte[] pkt = BuildPacket(address, CodeReadHoldingRegister, reg1, reg2, num1, num2);

            // Reply size is the address, function and byte-count bytes, two bytes per register,
            // and two CRC bytes. For 3 registers that is 5 + 6 = 11.
            int returnSize = 5 + 2 * ((num1 << 8) | num2);
            byte[] recv = new byte[0];
            if (address == AddressBroadcast)
            {
                Transaction(pkt, 0);
            }
            else
            {
                recv = Transaction(pkt, returnSize);
                if (recv.Length == returnSize)
                {
                    // Only the header is checked. An unfilled reply has zero in recv[0], so it
                    // fails for any non-zero address.
                    if (recv[0] != address || recv[1] != CodeReadHoldingRegister || recv[2] != 2 * ((num1 << 8) | num2))
                        recv = new byte[0];
                }
                else
                    recv = new byte[0];
            }
            return recv;
        }
        public static byte[] ReadHoldingRegister(byte address, ushort register, ushort number)
        {
            // Splits each value high byte first: register 0x1234 becomes reg1 0x12 and reg2 0x34.
            return ReadHoldingRegister(address, (byte)((register & 0xFF00) >> 8), (byte)(register & 0x00FF), (byte)((number & 0xFF00) >> 8), (byte)(number & 0x00FF));
        }
        #endregion

        #region Core transaction
        /// <summary>
        /// Discards pending input and writes the frame. It then polls every sleep ms until
        /// returnSize bytes are waiting or the timeout passes, and reads only if it did not time
        /// out. The result always has returnSize bytes, and unread ones stay zero, including on a
        /// null or closed port. With returnSize 0 the wait loop ends at once.
        /// </summary>
        public static byte[] Transaction(byte[] packet, int returnSize)
        {
            System.Threading.Thread.Sleep(sleepFirst);
            byte[] recv = new byte[returnSize];
            int j = 0;
            int i = 0;

            if (sp != null && sp.IsOpen)
            {
                sp.ReadExisting();
                sp.Write(packet, 0, packet.Length);
                for (i = 0; sp.BytesToRead < returnSize && i < timeout / sleep; i++)
                    System.Threading.Thread.Sleep(sleep);
                if (i < timeout / sleep)
                    for (; j < returnSize && sp.BytesToRead > 0; j++)
                        recv[j] = (byte)sp.ReadByte();
            }
            return recv;
        }
        public static byte[] Transaction(byte[] packet)
        {
            // Sends only: no reply is awaited or read.
            return Transaction(packet, 0);
        }
        public static byte[] Transaction(byte address, byte fn, byte reg1, byte reg2, byte val1, byte val2)
        {
            return Transaction(BuildPacket(address, fn, reg1, reg2, val1, val2));
        }

        private static byte[] BuildPacket(params byte[] ba)
        {
            byte[] pkt = new byte[ba.Length + 2];
            int i;
            for (i = 0; i < ba.Length; i++)
                pkt[i] = ba[i];
            // The CRC covers the first six bytes, which is the frame size every caller here
            // passes. Its two bytes are appended in the order Crc16 returns them.
            byte[] crc = Crc16.CalculateCrc(ba, 6);
            pkt[ba.Length] = crc[0];
            pkt[ba.Length + 1] = crc[1];
            return pkt;
        }
        #endregion
    }
}
