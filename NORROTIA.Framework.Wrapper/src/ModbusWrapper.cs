/*
 * Talks Modbus RTU over one shared serial port. The public read and write methods build a request
 * frame ending in a CRC. A frame for address 0 is broadcast without reading a reply; any other
 * frame goes to Send, which writes it and parses the reply byte by byte with a state machine. The
 * port object is created once and reused by every call, and sendLock serializes broadcasts and
 * exchanges across threads. The out array hands back the reply frame, or the request itself after
 * a broadcast or when the port is closed; the Custom helpers turn it into hex text.
 */
namespace NORROTIA.Framework.Wrapper
{
    using NORROTIA.Framework;
    using System;
    using System.Collections.Generic;
    using System.IO.Ports;
    using System.Threading;

    public class ModbusWrapper
    {
        /// <summary>
        /// Shared by every call. It is created on the first open and never replaced, so later opens
        /// with another name, parity or stop bits keep the first settings.
        /// </summary>
        private static SerialPort port;
        /// <summary>
        /// How long, in milliseconds, to wait for each reply byte. With the 10 ms poll interval,
        /// WaitForBytes checks up to 500 / 10 = 50 times.
        /// </summary>
        private static int timeout = 500;
        private static int sleep = 10;
        /// <summary>
        /// Set and cleared only inside Send, while sendLock is held.
        /// </summary>
        private static bool isSending;
        /// <summary>
        /// Taken by both Broadcast and Send, so a broadcast cannot interleave with a request/reply
        /// exchange.
        /// </summary>
        private static readonly object sendLock = new object();
        private static bool debug;

        /// <summary>
        /// When true, Send prints each sent frame and each received frame as hex to the console.
        /// </summary>
        public static bool Debug
        {
            get
            {
                return debug;
            }
            set
            {
                debug = value;
            }
        }

        /// <summary>
        /// Reads number registers starting at start and returns the frame left in the out array as
        /// hex. The status is discarded, so after a timeout this returns whatever partial reply
        /// arrived.
        /// </summary>
        public static string GetCustom(byte address, ushort start, ushort number)
        {
            byte[] numArray;
            ReadHoldingRegister(address, start, number, out numArray);
            return BytesToString(numArray);
        }

        /// <summary>
        /// Gives the port name, parity and stop bits, or "NULL" before any open has created the
        /// port.
        /// </summary>
        public static string GetPortParam()
        {
            if (port != null)
            {
                return (port.PortName + " : " + port.Parity + " : " + port.StopBits.ToString());
            }
            return "NULL";
        }

        /// <summary>
        /// Picks the port name by platform: on Windows CE, COM8 when Toolbox.IsToradex() is true
        /// and COM2 otherwise; on other platforms, COM24. The name only matters if the port has not
        /// been created yet.
        /// </summary>
        public static bool OpenComPort()
        {
            string comPort = "COM2";
            if (Toolbox.IsWindowsCe())
            {
                if (Toolbox.IsToradex())
                {
                    comPort = "COM8";
                }
                else
                {
                    comPort = "COM2";
                }
            }
            else
            {
                comPort = "COM24";
            }
            return OpenComPort(comPort);
        }

        public static bool OpenComPort(string comPort)
        {
            return OpenComPort(comPort, Parity.Even, StopBits.One);
        }

        /// <summary>
        /// Opens at 9600 baud (0x2580) with 8 data bits. Any exception from Open is swallowed, so a
        /// false return is the only sign that opening failed.
        /// </summary>
        public static bool OpenComPort(string comPort, Parity parity, StopBits stopbits)
        {
            // Creation happens once. Later calls with other arguments only retry Open on the
            // existing port.
            if (port == null)
            {
                port = new SerialPort(comPort, 0x2580, parity, 8, stopbits);
            }
            if (!port.IsOpen)
            {
                try
                {
                    port.Open();
                }
                catch (Exception)
                {
                }
            }
            return port.IsOpen;
        }

        /// <summary>
        /// The frame is address, function 3, start register and register count. Send replaces reply
        /// with the response; Broadcast leaves it holding the request.
        /// </summary>
        public static TransactionStatus ReadHoldingRegister(byte address, ushort dataAddress, ushort number, out byte[] reply)
        {
            reply = BuildPacket(address, Function.ReadHoldingRegister, dataAddress, number);
            // Address 0 is the Modbus broadcast address, to which slaves send no reply, so nothing
            // is read back.
            if (address == 0)
            {
                return Broadcast(reply);
            }
            return Send(ref reply);
        }

        /// <summary>
        /// Writes one register and returns the frame left in the out array as hex. The status is
        /// discarded here too.
        /// </summary>
        public static string SetCustom(byte address, ushort register, ushort value)
        {
            byte[] numArray;
            WriteSingleRegister(address, register, value, out numArray);
            return BytesToString(numArray);
        }

        /// <summary>
        /// Writes consecutive registers starting at register and returns the resulting frame as
        /// hex, ignoring the status.
        /// </summary>
        public static string SetMultipleCustom(byte address, ushort register, params ushort[] values)
        {
            byte[] numArray;
            WriteMultipleRegisters(address, register, out numArray, values);
            return BytesToString(numArray);
        }

        /// <summary>
        /// Builds a function 0x10 frame from the values and routes it the same way as the other
        /// writes: broadcast for address 0, Send for any other address.
        /// </summary>
        protected static TransactionStatus WriteMultipleRegisters(byte address, ushort dataAddress, out byte[] reply, params ushort[] value)
        {
            reply = BuildMultiplePacket(address, Function.WriteMultipleRegisters, dataAddress, value);
            if (address == 0)
            {
                return Broadcast(reply);
            }
            return Send(ref reply);
        }

        /// <summary>
        /// BuildPacket's count slot carries the register value here. A function 6 frame has the
        /// same layout as a read request: two bytes of register address, then two bytes of data.
        /// </summary>
        public static TransactionStatus WriteSingleRegister(byte address, ushort dataAddress, ushort value, out byte[] reply)
        {
            reply = BuildPacket(address, Function.WriteSingleRegister, dataAddress, value);
            if (address == 0)
            {
                return Broadcast(reply);
            }
            return Send(ref reply);
        }

        /// <summary>
        /// Writes the frame and reads nothing back, so Success only means the write completed. The
        /// 100 ms sleep runs inside the lock, which holds back the next transmission for that long.
        /// </summary>
        private static TransactionStatus Broadcast(byte[] packet)
        {
            lock (sendLock)
            {
                if (OpenComPort())
                {
                    // Clears stale bytes in both directions before the frame goes out.
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    port.Write(packet, 0, packet.Length);
                    Thread.Sleep(100);
                    return TransactionStatus.Success;
                }
                return TransactionStatus.PortClosed;
            }
        }

        /// <summary>
        /// Layout: address, function, start register (high byte first), register count as two
        /// bytes, a byte count, then each value high byte first, then the CRC. Example: address 1,
        /// start 0x0010, values {0x1234, 0x0005} gives 01 10 00 10 00 02 04 12 34 00 05 followed by
        /// two CRC bytes.
        /// </summary>
        private static byte[] BuildMultiplePacket(byte address, Function function, ushort dataAddress, params ushort[] values)
        {
            List<byte> list = new List<byte>();
            list.Add(address);
            list.Add((byte)function);
            list.Add((byte)(((int)dataAddress) >> 8));
            list.Add((byte)(dataAddress & 0xff));
            list.Add((byte)(values.Length >> 8));
            list.Add((byte)(values.Length & 0xff));
            // The cast keeps only the low 8 bits, so 128 values would put 0 in this byte.
            list.Add((byte)(values.Length * 2));
            foreach (ushort num in values)
            {
                list.Add((byte)(num >> 8));
                list.Add((byte)(num & 0xff));
            }
            // The CRC covers every byte before it and is appended in the byte order
            // Crc16.CalculateCrc returns.
            list.AddRange(Crc16.CalculateCrc(list.ToArray(), list.Count));
            return list.ToArray();
        }

        /// <summary>
        /// Builds six header bytes plus the CRC. Example: address 1, function 3, dataAddress
        /// 0x0102, dataNumber 2 gives 01 03 01 02 00 02 and two CRC bytes, 8 bytes in all.
        /// </summary>
        private static byte[] BuildPacket(byte address, Function function, ushort dataAddress, ushort dataNumber)
        {
            List<byte> list = new List<byte>();
            list.Add(address);
            list.Add((byte)function);
            list.Add((byte)(((int)dataAddress) >> 8));
            list.Add((byte)(dataAddress & 0xff));
            list.Add((byte)(((int)dataNumber) >> 8));
            list.Add((byte)(dataNumber & 0xff));
            list.AddRange(Crc16.CalculateCrc(list.ToArray(), list.Count));
            return list.ToArray();
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits followed by a space, trailing space
        /// included. For example, {0x01, 0xAB} becomes "01 AB ", and an empty array gives an empty
        /// string.
        /// </summary>
        private static string BytesToString(byte[] bytes)
        {
            string text = string.Empty;
            foreach (byte b in bytes)
            {
                text = text + b.ToString("X2") + " ";
            }
            return text;
        }

        /// <summary>
        /// Waits up to the timeout for one byte. If none arrives, it sets byteRead to 0 and returns
        /// false, so Send can stop with TimeOut.
        /// </summary>
        private static bool ReadByte(SerialPort port, out byte byteRead)
        {
            if (WaitForBytes(port, 1))
            {
                byteRead = (byte)port.ReadByte();
                return true;
            }
            byteRead = 0;
            return false;
        }

        /// <summary>
        /// Writes the request, then feeds reply bytes one at a time to a state machine. The address
        /// must match the request's, and the function must match or be its exception form. Then
        /// comes a body whose length depends on the function, and finally two CRC bytes. On return,
        /// packet holds every reply byte collected, even a partial reply after a timeout or
        /// mismatch; if the port could not be opened, it keeps the request.
        /// </summary>
        protected static TransactionStatus Send(ref byte[] packet)
        {
            // None means no outcome is known yet. CRC2 only turns None into Success, so an
            // exception status set in Error survives a valid CRC.
            TransactionStatus status = TransactionStatus.None;
            // Same lock as Broadcast. The finally block clears isSending and releases the lock
            // even if a port call throws.
            Monitor.Enter(sendLock);
            while (isSending)
            {
                Thread.Sleep(10);
            }
            isSending = true;
            try
            {
            if (OpenComPort())
            {
                // Drops stale input so the first byte read belongs to this reply.
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
                if (Debug)
                {
                    Console.WriteLine("Send: " + BytesToString(packet));
                }
                port.Write(packet, 0, packet.Length);
                bool done = false;
                StateMachine state = StateMachine.Address;
                List<byte> reply = new List<byte>();
                int remaining = 0;
                while (!done)
                {
                    byte received;
                    // Each byte gets its own wait of up to the timeout, so a whole reply can take
                    // longer than 500 ms as long as no single gap does.
                    if (!ReadByte(port, out received))
                    {
                        status = TransactionStatus.TimeOut;
                        done = true;
                        break;
                    }
                    switch (state)
                    {
                        case StateMachine.Address:
                            // A reply from another address ends the exchange with WrongAddress,
                            // and that byte is not kept in reply.
                            if (received != packet[0])
                            {
                                status = TransactionStatus.WrongAddress;
                                done = true;
                            }
                            else
                            {
                                reply.Add(received);
                                state = StateMachine.Function;
                            }
                            break;

                        case StateMachine.Function:
                            if (received != packet[1])
                            {
                                // Modbus reports an exception by returning the function code with
                                // its high bit set, for example 0x83 for a failed read. That byte
                                // leads to the Error state, which reads the exception code.
                                if (received != (packet[1] + 0x80))
                                {
                                    status = TransactionStatus.WrongFunction;
                                    done = true;
                                }
                                else
                                {
                                    reply.Add(received);
                                    state = StateMachine.Error;
                                }
                                break;
                            }
                            reply.Add(received);
                            // A function 3 reply carries a byte count followed by that many data
                            // bytes. Functions 6 and 0x10 both return four fixed bytes, so they
                            // share the WriteSingleRegister state. Any other code ends with
                            // TimeOut.
                            if (received != 3)
                            {
                                if (received != 6)
                                {
                                    if (received != 0x10)
                                    {
                                        status = TransactionStatus.TimeOut;
                                        done = true;
                                        break;
                                    }
                                    state = StateMachine.WriteSingleRegister;
                                }
                                else
                                {
                                    state = StateMachine.WriteSingleRegister;
                                }
                                break;
                            }
                            state = StateMachine.ReadHoldingRegisters;
                            break;

                        // remaining starts at 0, so the first byte here, the byte count, drives it
                        // to -1 and is loaded as the new count. Each data byte then counts down.
                        // Example: a count of 4 makes the data bytes take remaining to 3, 2, 1 and
                        // 0, and the fourth one moves to CRC1.
                        case StateMachine.ReadHoldingRegisters:
                            reply.Add(received);
                            remaining--;
                            if (remaining == -1)
                            {
                                remaining = received;
                            }
                            else if (remaining == 0)
                            {
                                state = StateMachine.CRC1;
                            }
                            break;

                        // Same countdown with a fixed length. The first byte sets remaining to 3,
                        // so four bytes in all are collected before CRC1.
                        case StateMachine.WriteSingleRegister:
                            reply.Add(received);
                            remaining--;
                            if (remaining == -1)
                            {
                                remaining = 3;
                            }
                            else if (remaining == 0)
                            {
                                state = StateMachine.CRC1;
                            }
                            break;

                        case StateMachine.CRC1:
                            reply.Add(received);
                            state = StateMachine.CRC2;
                            break;

                        // The CRC is computed over the whole frame, including its own two CRC
                        // bytes, and the check passes when both result bytes are zero.
                        case StateMachine.CRC2:
                            reply.Add(received);
                            byte[] buffer = Crc16.CalculateCrc(reply.ToArray());
                            if ((buffer[0] == 0) && (buffer[1] == 0))
                            {
                                if (status == TransactionStatus.None)
                                {
                                    status = TransactionStatus.Success;
                                }
                            }
                            else
                            {
                                status = TransactionStatus.WrongCRC;
                            }
                            done = true;
                            break;

                        // The exception code is a single byte followed directly by the CRC. Codes
                        // 1, 2 and 3 map to named statuses; any other code maps to Other.
                        case StateMachine.Error:
                            reply.Add(received);
                            switch (received)
                            {
                                case 1:
                                    status = TransactionStatus.InvalidFunction;
                                    break;

                                case 2:
                                    status = TransactionStatus.InvalidDataAddress;
                                    break;

                                case 3:
                                    status = TransactionStatus.InvalidDataValue;
                                    break;

                                default:
                                    status = TransactionStatus.Other;
                                    break;
                            }
                            state = StateMachine.CRC1;
                            break;
                    }
                }
                if (Debug)
                {
                    Console.WriteLine("Read: " + BytesToString(reply.ToArray()));
                }
                // Hands the collected reply back through the caller's array.
                packet = reply.ToArray();
            }
            else
            {
                status = TransactionStatus.PortClosed;
            }
            }
            finally
            {
                isSending = false;
                Monitor.Exit(sendLock);
            }
            return status;
        }

        /// <summary>
        /// Polls BytesToRead every sleep milliseconds, up to timeout / sleep times (50 with the
        /// defaults, about 500 ms). Returns true if enough bytes arrived before the last poll.
        /// </summary>
        private static bool WaitForBytes(SerialPort port, int numberOfBytesToRead)
        {
            int i;
            for (i = 0; (port.BytesToRead < numberOfBytesToRead) && (i < (timeout / sleep)); i++)
            {
                Thread.Sleep(sleep);
            }
            return (i < (timeout / sleep));
        }

        /// <summary>
        /// Function codes written as the second byte of each frame and checked against the reply in
        /// Send.
        /// </summary>
        private enum Function
        {
            ReadHoldingRegister = 3,
            WriteSingleRegister = 6,
            WriteMultipleRegisters = 0x10
        }

        /// <summary>
        /// The reply parser's states in Send, in the order a reply is read. Error takes the place
        /// of the body states for exception replies.
        /// </summary>
        private enum StateMachine
        {
            Address,
            Function,
            ReadHoldingRegisters,
            WriteSingleRegister,
            Error,
            CRC1,
            CRC2
        }

        public enum TransactionStatus
        {
            Success,
            PortClosed,
            TimeOut,
            WrongAddress,
            WrongCRC,
            WrongFunction,
            InvalidFunction,
            InvalidDataAddress,
            InvalidDataValue,
            Other,
            None
        }
    }
}
