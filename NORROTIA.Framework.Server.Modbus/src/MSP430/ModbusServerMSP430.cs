/*
 * Drives a serial link to an MSP430 board using a small framed protocol, where each request is a
 * 0x55 start byte, a function or length byte, payload, a one-byte additive checksum and a 0xAA end
 * byte. Start opens the port and sends the Start frame, and only a good reply sets IsRunning.
 * While IsRunning is false, the write and config methods send nothing and return true. Every frame
 * goes through TryTransaction, which calls Transaction to write it, wait for a four-byte reply and
 * classify that reply. Stop sends the Stop frame before closing the port.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using PRIRORA.Controls;

namespace NORROTIA.Framework.Server.Modbus.MSP430
{
    public class ModbusServerMSP430
    {
        /// <summary>
        /// Function codes sent as the second byte of the frames BuildPacket makes; Start is 0 and
        /// Stop is 1, so their frames are 55 00 00 AA and 55 01 01 AA.
        /// </summary>
        enum Function : int
        {
            Start               = 0,
            Stop                = 1,
            WriteHoldingRegister= 2,
            ChangeAddress       = 3,
            Config              = 4,
        }

        /// <summary>
        /// Outcome of one Transaction call; TryTransaction sleeps after the framing, checksum and
        /// timeout cases and stops at once on Succeed, Error or PortClosed.
        /// </summary>
        enum TransactionState : int
        {
            Succeed         = 0,
            PortClosed      = 1,
            Timeout         = 2,
            ChecksumWrong   = 3,
            StartWrong      = 4,
            EndWrong        = 5,
            Error           = 6,
        }
        

        // Frame Definition
        const byte PacketStart      = 0x55;
        const byte PacketEnd        = 0xAA;
        const byte PacketAck        = 0x11;
        const byte PacketNack       = 0x00;

        /// <summary>
        /// Number of attempts TryTransaction makes; at 1 a failed exchange is not resent, though
        /// the failure cases that sleep still add sleepLong before false is returned.
        /// </summary>
        const int  RetryMax         = 1;
        /// <summary>
        /// Milliseconds: sleepShort is the polling step while waiting for a reply, sleepLong the
        /// pause after a bad reply, and timeout divided by sleepShort (200 / 10 = 20) caps the
        /// number of polling steps.
        /// </summary>
        int sleepShort              = 10;
        int sleepLong               = 100;
        int timeout                 = 200;

        bool debug;
        /// <summary>
        /// Opened in Start and closed in Stop or when Start fails; Transaction reports PortClosed
        /// while it is shut.
        /// </summary>
        SerialPort port;
        bool isRunning;

        public ModbusServerMSP430(String com, byte slaveAddress)
        {
            // 9600 baud, even parity, 8 data bits, one stop bit; the port is only configured here
            // and is not opened until Start.
            port = new SerialPort(com, 9600, Parity.Even, 8, StopBits.One);
            isRunning = false;
        }

        #region Variables Access
        /// <summary>
        /// debug Access method
        /// </summary>
        public bool Debug
        {
            set
            {
                debug = value;
            }
            get
            {
                return debug;
            }
        }

        /// <summary>
        /// isRunning Access method
        /// </summary>
        public bool IsRunning
        {
            set
            {
                isRunning = value;
            }
            get
            {
                return isRunning;
            }
        }

        #endregion

        /// <summary>
        /// Sends float values to consecutive holding registers starting at address in one frame
        /// with function byte 2, and returns whether the board gave a valid reply. The frame holds
        /// 4 bytes per value plus start, function, two address bytes, byte count, checksum and end,
        /// so one value gives 11 bytes.
        /// </summary>
        public virtual bool WriteHoldingRegister(UInt16 address, params float[] value)
        {
            if (isRunning)
            {
                int i;
                byte[] request = new byte[4*value.Length + 5 + 1 + 1];
                byte[] bytes_f = new byte[4];
                byte crc = 0;
                request[0] = PacketStart;
                // Each assignment's value is added to crc with byte wrap-around, so the checksum
                // is the sum modulo 256 of every byte after the start byte up to the last data
                // byte.
                crc += request[1] = 2;
                crc += request[2] = (byte)(address >> 8);
                crc += request[3] = (byte)(address & 0x00FF);
                // Payload byte count; the cast wraps for more than 63 values (64 × 4 = 256 becomes
                // 0).
                crc += request[4] = (byte)(4 * value.Length);
                for (i = 0; i < value.Length; i++)
                {
                    // The four bytes are written in reverse of BitConverter order, which is
                    // most-significant byte first on a little-endian machine; 1.0f (0x3F800000)
                    // goes out as 3F 80 00 00.
                    bytes_f = BitConverter.GetBytes(value[i]);

                    crc += request[5 + i * 4 + 0] = bytes_f[3];
                    crc += request[5 + i * 4 + 1] = bytes_f[2];
                    crc += request[5 + i * 4 + 2] = bytes_f[1];
                    crc += request[5 + i * 4 + 3] = bytes_f[0];
                }
                // Checksum 
                request[request.Length - 2] = crc;
                // End Check
                request[request.Length - 1] = PacketEnd;

                return TryTransaction(request);
            }
            else
                return true;
        }

        /// <summary>
        /// Sends mode and four serial settings in a nine-byte frame whose second byte is 4; the
        /// bytes are copied into the frame as given, and the checksum covers bytes 1 to 6.
        /// </summary>
        public virtual bool ConfigServer(byte mode, byte baudrate, byte dataBits, byte parity, byte stopbits)
        {
            if (isRunning)
            {
                byte[] request = new byte[4 + 3 + 1 + 1];
                byte crc = 0;
                request[0] = PacketStart;
                crc += request[1] = 4;          // Length
                crc += request[2] = mode;
                crc += request[3] = baudrate;
                crc += request[4] = dataBits;
                crc += request[5] = parity;
                crc += request[6] = stopbits;
                request[7] = crc;               // CRC
                request[8] = PacketEnd;         // End Tag

                return TryTransaction(request);
            }
            else
                return true;
        }

        /// <summary>
        /// Same frame as the five-argument overload without the mode byte, so it is one byte
        /// shorter (8 bytes) while keeping 4 as the second byte.
        /// </summary>
        public virtual bool ConfigServer(byte baudrate, byte dataBits, byte parity, byte stopbits)
        {
            if (isRunning)
            {
                byte[] request = new byte[4 + 2 + 1 + 1];
                byte crc = 0;
                request[0] = PacketStart;
                crc += request[1] = 4;          // Length
                crc += request[2] = baudrate;
                crc += request[3] = dataBits;
                crc += request[4] = parity;
                crc += request[5] = stopbits;
                request[6] = crc;               // CRC
                request[7] = PacketEnd;         // End Tag

                return TryTransaction(request);
            }
            else
                return true;
        }

        /// <summary>
        /// Sends the new slave address in a five-byte frame 55 03 addr crc AA, where crc is (3 +
        /// addr) modulo 256.
        /// </summary>
        public virtual bool ChangeSlaveID(byte slaveAddress)
        {
            if (isRunning)
            {
                byte[] request = new byte[3 + 1 + 1];
                byte crc = 0;
                request[0] = PacketStart;
                crc += request[1] = 3;          // Length
                crc += request[2] = slaveAddress;
                request[3] = crc;               // CRC
                request[4] = PacketEnd;         // End Tag

                return TryTransaction(request);
            }
            else
                return true;
        }

        /// <summary>
        /// Sends the Stop frame and ignores its outcome, then closes the port and clears IsRunning,
        /// so it returns true even when the board did not answer.
        /// </summary>
        public bool Stop()
        {
            TryTransaction(Function.Stop);
            port.Close();
            isRunning = false;

            return true;
        }

        /// <summary>
        /// Opens the port and sends the Start frame; IsRunning and the return value are true only
        /// when the board answers with a valid reply, otherwise the port is closed again. An
        /// exception, such as the port being unavailable, closes the port, shows a modal message
        /// and returns false.
        /// </summary>
        public bool Start()
        {
            bool result = false;
            try
            {
                string rsp = "";
                rsp += port.PortName + " : ";
                rsp += port.IsOpen.ToString() + " : ";
                rsp += port.BaudRate.ToString() + " : ";
                rsp += port.Parity.ToString() + " : ";
                rsp += port.StopBits.ToString() + " : ";

                port.Open();

                isRunning = result = TryTransaction(Function.Start);
                if (!result)
                    port.Close();
            }
            catch (Exception)
            {
                port.Close();
                MessageForm.ShowDialog("The server can not be started", "Server can not start", ButtonType.Close);
            }

            return result;
        }

        private bool TryTransaction(Function function)
        {
            return TryTransaction(BuildPacket(function));
        }

        /// <summary>
        /// Returns true only when an attempt ends in Succeed; setting i to RetryMax is how the
        /// switch ends the loop early.
        /// </summary>
        private bool TryTransaction(byte[] request)
        {
            bool result = false;
            TransactionState transactionState;

            for (int i = 0; i < RetryMax; i++)
            {
                transactionState = Transaction(request);

                switch (transactionState)
                {
                    case TransactionState.ChecksumWrong:
                        Thread.Sleep(sleepLong);
                        break;
                    case TransactionState.EndWrong:
                        Thread.Sleep(sleepLong);
                        break;
                    case TransactionState.Error:
                        i = RetryMax;
                        break;
                    case TransactionState.PortClosed:
                        i = RetryMax;
                        break;
                    case TransactionState.StartWrong:
                        Thread.Sleep(sleepLong);
                        break;
                    case TransactionState.Timeout:
                        Thread.Sleep(sleepLong);

                        break;
                    case TransactionState.Succeed:
                        result = true;
                        i = RetryMax;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Writes one frame and reads a fixed four-byte reply of start byte, two bytes that must
        /// match, and end byte. Input already waiting is discarded first so an older reply is not
        /// read as this one. After a fixed 30 ms pause it polls every 10 ms until four bytes arrive
        /// or 20 polls pass.
        /// </summary>
        private TransactionState Transaction(byte[] ba)
        {
            TransactionState state = TransactionState.Error;
            byte[] response = new byte[0];

            if (port.IsOpen)
            {
                port.DiscardInBuffer();
                port.Write(ba, 0, ba.Length);
                Thread.Sleep(3 * sleepShort);

                int count = 0;
                // count is incremented even on the check that ends the loop, so when no reply
                // comes it ends at 21 and the test below yields Timeout.
                while (port.BytesToRead < 4 && count ++ < timeout / sleepShort)
                {
                    Thread.Sleep(sleepShort);
                }
                
                if (count < (timeout / sleepShort))
                {
                    response = new byte[4];
                    for (int i = 0; i < 4; i++)
                    {
                        response[i] = (byte)port.ReadByte();
                    }
                    if (response[0] == PacketStart)
                    {
                        if (response[3] == PacketEnd)
                        {
                            // The reply's second and third bytes must be equal, the same layout
                            // BuildPacket uses for a frame without data; any other pair gives
                            // ChecksumWrong.
                            if (response[1] == response[2])
                            {
                                state = TransactionState.Succeed;
                            }
                            else
                            {
                                state = TransactionState.ChecksumWrong;
                            }
                        }
                        else
                        {
                            state = TransactionState.EndWrong;
                        }
                    }
                    else
                    {
                        state = TransactionState.StartWrong;
                    }
                }
                else
                {
                    state = TransactionState.Timeout;
                }
            }
            else
            {
                state = TransactionState.PortClosed;
            }

            // With Debug set, every exchange shows a modal message box with the sent and received
            // bytes in hex and the state, which blocks this thread until it is closed; response is
            // empty when no reply was read.
            if (debug)
            {
                string send = string.Empty;

                foreach (byte index in ba)
                {
                    send += index.ToString("x2") + " ";
                }

                send += "\r\n\r\n";

                foreach (byte index in response)
                {
                    send += index.ToString("x2") + " ";
                }

                MessageBox.Show("Transaction" + "\r\n\r\n:" + send + "\r\n\r\n" + state);
            }

            return state;
        }

        /// <summary>
        /// Builds a frame of start byte, function code, checksum and end byte around data; with no
        /// data, as in every call here, the loop does not run, the checksum equals the function
        /// code and the frame is four bytes.
        /// </summary>
        private byte[] BuildPacket(Function fn, params byte[] data)
        {
            byte[] output = new byte[4 + data.Length];
            output[0] = (byte)PacketStart;
            output[1] = (byte)fn;
            byte checkSum = (byte)fn;

            for (int index = 1; index < data.Length; index++)
            {
                checkSum += data[index];
                output[2 + index] = data[index];
            }
            output[output.Length - 2] = checkSum;
            output[output.Length - 1] = (byte)PacketEnd;

            return output;
        }
    }
}
