/*
 * Talks Modbus to devices over one static serial port at 9600 baud with 8 data bits, for reading
 * holding registers (0x03), writing a single register (0x06) and writing multiple registers
 * (0x10). Public calls build a request frame with BuildPacket or BuildMultiplePacket. They hand it
 * to Broadcast when the device address is 0 and to Send otherwise. Send writes the frame, reads
 * the reply one byte at a time through a state machine and replaces the caller's array with the
 * bytes it received. Send and Broadcast both hold sendLock, so one frame is on the bus at a time,
 * and both open the port on demand through OpenComPort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;


namespace NORROTIA.USI.IO.Modbus
{
    public class ModbusWrapper
    {
        /// <summary>
        /// Created on the first OpenComPort call that finds it null, with that call's name, parity
        /// and stop bits; later calls with other settings reopen this same object and leave its
        /// settings unchanged.
        /// </summary>
        private static SerialPort port;
        /// <summary>
        /// With sleep at 10, WaitForBytes polls up to timeout / sleep = 50 times, so each awaited
        /// byte may take roughly 500 ms or more before a timeout is reported.
        /// </summary>
        private static int timeout = 500;
        private static int sleep = 10;

        // preventing 2 threads from writing on the bus
        private static bool isSending = false;
        /// <summary>
        /// Send takes it with Monitor.Enter and Broadcast with a lock statement, so a broadcast and
        /// a request-reply exchange never overlap on the wire.
        /// </summary>
        private static readonly object sendLock = new object();

        public static bool OpenComPort()
        {

            // default
            string port = "COM2";

            // Picks the default name: COM8 on Windows CE when IsToradex is true, COM2 on other
            // Windows CE systems, and COM24 everywhere else.
            if (Framework.Toolbox.IsWindowsCe())
            {
                if (Framework.Toolbox.IsToradex())
                {
                    port = "COM8";
                }
            }
            else
            {
                port = "COM24";
            }

            // Since port is created once, the name chosen here only matters when no port object
            // exists yet; otherwise the existing port is reopened under its old name.
            return OpenComPort(port);
        }

        public static bool OpenComPort(string comPort)
        {
            return OpenComPort(comPort, Parity.None, StopBits.One);
        }

        public static string GetPortSettings()
        {
           // Needs a prior OpenComPort call, because port stays null until then.
           return "Port: " + port.PortName + "  Parity: " + port.Parity + "  Stopbits: " + port.StopBits;        
        }

        public static bool OpenComPort(string comPort, Parity parity, StopBits stopbits)
        {

            // Default is 8 data bits at 9600 baud; only parity and stop bits can be chosen by the
            // caller.
            if (port == null)
            {
                port = new SerialPort(comPort, 9600, parity, 8, stopbits);
            }

            if (!port.IsOpen)
            {
                try
                {
                    // Open failures are swallowed, so the caller learns of them only through the
                    // false return value.
                    port.Open();
                }
                catch (Exception)
                {
                    // If the port is open in another app, or currently active Windows SW-DEP this could fails opening - just ignore though
                }
            }

            return port.IsOpen;

        }

        /* read holding registers */
        public static TransactionStatus ReadHoldingRegister(byte address, ushort dataAddress, ushort number, out byte[] reply)
        {

            // build the packet
            reply = BuildPacket(address, Function.ReadHoldingRegister, dataAddress, number);

            TransactionStatus retVal = TransactionStatus.Other;

            // Address 0 is a broadcast, so no reply is read and reply keeps the request frame;
            // otherwise Send swaps reply for the bytes the device sent back.
            if (address == 0)
            {
                retVal = Broadcast(reply);
            } 
            else
            {
                retVal = Send(ref reply);
            }

            return retVal;
        }

        /* write a value in a reg */
        public static TransactionStatus WriteSingleRegister(byte address, ushort dataAddress, ushort value, out byte[] reply)
        {

            // build the packet
            reply = BuildPacket(address, Function.WriteSingleRegister, dataAddress, value);

            TransactionStatus retVal = TransactionStatus.Other;

            // The register value goes in the second 16-bit field of the frame, where a read places
            // its register count, and the device answer parsed by Send has the same length.
            if (address == 0)
            {
                retVal = Broadcast(reply);
            }
            else
            {
                retVal = Send(ref reply);
            }

            return retVal;
        }

        /// <summary>
        /// For experimental usage. Call ReadHoldingRegister and return the reply as a hex string.
        /// </summary>
        /// <param name="address">address of the module</param>
        /// <param name="start">start register to read</param>
        /// <param name="number">amount of registerd to be read</param>
        /// <returns></returns>
        public static String GetCustom(byte address, ushort start, ushort number)
        {
            byte[] reply = new byte[0];
            // The transaction status is dropped, so the hex text shows whatever ended up in reply:
            // the full answer, a partial answer on timeout, or the request frame itself when the
            // port stays closed.
            ReadHoldingRegister(address, start, number, out reply);
            string retVal = BytesToString(reply);

            return retVal;
        }

        /// <summary>
        /// For experimental usage. Call WriteSingleRegister and return the reply as a hex string.
        /// </summary>
        /// <param name="address">address of the module</param>
        /// <param name="register">register to be set</param>
        /// <param name="value">value to be set on the register</param>
        /// <returns></returns>
        public static String SetCustom(byte address, ushort register, ushort value)
        {
            byte[] reply = new byte[0];
            WriteSingleRegister(address, register, value, out reply);
            string retVal = BytesToString(reply);

            return retVal;
        }

        /// <summary>
        /// For experimental usage. Call WriteMultipleRegisters and return the reply as a hex string.
        /// </summary>
        /// <param name="address">address of the module</param>
        /// <param name="register">register to be set</param>
        /// <param name="values">variable length array of values</param>
        /// <returns></returns>
        public static String SetMultipleCustom(byte address, ushort register, params ushort[] values)
        {
            byte[] reply = new byte[0];
            WriteMultipleRegisters(address, register, out reply, values);
            string retVal = BytesToString(reply);

            return retVal;
        }

        /// <summary>
        /// Writes multiple registers highly inefficient function used for experimental porpuses only.
        /// </summary>
        /// <param name="address">module address</param>
        /// <param name="dataAddress">starting register to be set</param>
        /// <param name="reply">reply of the module</param>
        /// <param name="value">variable length array of values</param>
        /// <returns></returns>
        protected static TransactionStatus WriteMultipleRegisters(byte address, ushort dataAddress, out byte[] reply, params ushort[] value)
        {
            // build the packet
            reply = BuildMultiplePacket(address, Function.WriteMultipleRegisters, dataAddress, value);

            TransactionStatus retVal = TransactionStatus.Other;

            // Same split as the single-register calls; the reply to 0x10 is parsed in Send as four
            // bytes after the function code, like a single-register write.
            if (address == 0)
            {
                retVal = Broadcast(reply);
            }
            else
            {
                retVal = Send(ref reply);
            }
            return retVal;
        }

        protected static TransactionStatus Send(ref byte[] packet)
        {

           TransactionStatus status = TransactionStatus.None;

            // sendLock keeps a second Send or a Broadcast off the bus until this one is done.
            Monitor.Enter(sendLock);
            while (isSending)
            {
                Thread.Sleep(10);
            }

            // Cleared in the finally below, also when Write or ReadByte throws.
            isSending = true;

            try
            {
            // Opens the platform default port if none exists yet, so Send works without an
            // explicit OpenComPort call.
            if (OpenComPort())
            {

                // Drops stale bytes first so a late answer to an earlier request is not parsed as
                // this reply.
                port.DiscardInBuffer();
                port.DiscardOutBuffer();

                port.Write(packet, 0, packet.Length);

                byte received;
                bool finished = false;

                // Stages run Address, Function, then ReadHoldingRegisters, WriteSingleRegister or
                // Error, then CRC1 and CRC2; each accepted byte is added to response.
                StateMachine currentState = StateMachine.Address;

                List<byte> response = new List<byte>();

                int numberOfBytesToReceive = 0;

                // Every pass consumes one byte. When the loop ends, packet is replaced by response
                // whatever the status: a wrong address leaves an empty array, and a timeout leaves
                // the bytes received so far.
                while (!finished)
                {

                    if (!ReadByte(port, out received))
                    {
                        // we have a problem, time out
                        status = TransactionStatus.TimeOut;
                        finished = true;
                        break;
                    }

                    switch (currentState)
                    {

                        case StateMachine.Address:
                            {
                                // The reply must start with the address byte of the request; that
                                // byte is not kept when it differs.
                                if (received != packet[0])
                                {
                                    // wrong address
                                    status = TransactionStatus.WrongAddress;
                                    finished = true;
                                }
                                else
                                {
                                    response.Add(received);
                                    currentState = StateMachine.Function;
                                }
                                break;
                            }

                        case StateMachine.Function:
                            {
                                // A normal reply echoes the request's function code, which picks
                                // how many bytes follow.
                                if (received == packet[1])
                                {
                                    response.Add(received);

                                    switch (received)
                                    {
                                        case (int)Function.ReadHoldingRegister:
                                            currentState = StateMachine.ReadHoldingRegisters;
                                            break;
                                        case (int)Function.WriteSingleRegister:
                                            currentState = StateMachine.WriteSingleRegister;
                                            break;
                                        case (int)Function.WriteMultipleRegisters:
                                            // Uses the single-register state because both replies
                                            // carry exactly four bytes after the function code:
                                            // register address plus value, or register address
                                            // plus quantity.
                                            currentState = StateMachine.WriteSingleRegister;
                                            break;
                                        default:
                                            // Any other echoed function code ends the exchange
                                            // with TimeOut as its status.
                                            status = TransactionStatus.TimeOut;
                                            finished = true;
                                            break;
                                    }

                                }
                                else if (received == packet[1] + 128)
                                {
                                    // An exception reply sets the high bit of the function code,
                                    // e.g. 0x03 becomes 0x83, and carries one exception code byte
                                    // before the CRC.
                                    response.Add(received);
                                    currentState = StateMachine.Error;
                                }
                                else
                                {
                                    status = TransactionStatus.WrongFunction;
                                    finished = true;
                                }
                                break;
                            }

                        case StateMachine.Error:
                            {
                                // Codes 1, 2 and 3 map to their own statuses, and any other code
                                // maps to Other; the status is set before the CRC is read, so a
                                // valid CRC later keeps it.
                                response.Add(received);

                                switch (received)
                                {
                                    case (byte)1:
                                        status = TransactionStatus.InvalidFunction;
                                        break;
                                    case (byte)2:
                                        status = TransactionStatus.InvalidDataAddress;
                                        break;
                                    case (byte)3:
                                        status = TransactionStatus.InvalidDataValue;
                                        break;
                                    default:
                                        status = TransactionStatus.Other;
                                        break;
                                }

                                currentState = StateMachine.CRC1;
                                break;
                            }

                        case StateMachine.WriteSingleRegister:
                            {
                                response.Add(received);

                                // The counter starts at 0, so the first byte drives it to -1 and
                                // resets it to 3; bytes two to four count 2, 1, 0, and after the
                                // fourth byte the CRC follows.
                                numberOfBytesToReceive--;

                                if (numberOfBytesToReceive == -1)
                                {
                                    numberOfBytesToReceive = 3;
                                }
                                else if (numberOfBytesToReceive == 0)
                                {
                                    currentState = StateMachine.CRC1;
                                }
                                break;
                            }
                        case StateMachine.ReadHoldingRegisters:
                            {

                                response.Add(received);

                                numberOfBytesToReceive--;

                                // The first byte after the function code is the byte count N; the
                                // counter takes that value and the next N data bytes bring it to
                                // 0. For N = 4, data bytes count 3, 2, 1, 0.
                                if (numberOfBytesToReceive == -1)
                                {
                                    numberOfBytesToReceive = received;
                                }
                                else if (numberOfBytesToReceive == 0)
                                {
                                    currentState = StateMachine.CRC1;
                                }
                                break;

                            }
                        case StateMachine.CRC1:
                            {
                                response.Add(received);
                                currentState = StateMachine.CRC2;
                                break;
                            }
                        case StateMachine.CRC2:
                            {
                                response.Add(received);

                                // The CRC is computed over the whole reply including its two
                                // received CRC bytes; a two-zero result means the reply checks
                                // out.
                                byte[] crc = Crc16.CalculateCrc(response.ToArray());

                                if (crc[0] == 0x00 && crc[1] == 0x00)
                                {
                                    // Success only replaces None, so an exception status from the
                                    // Error stage survives a valid CRC.
                                    if (status == TransactionStatus.None)
                                    {
                                        status = TransactionStatus.Success;
                                    }
                                }
                                else
                                {
                                    status = TransactionStatus.WrongCRC;
                                }
                                finished = true;
                                break;
                            }
                    }

                }

                // copying back response to packet
                packet = response.ToArray();

            }
            else
            {
                // Here packet is not replaced and still holds the request frame.
                status = TransactionStatus.PortClosed;
            }
            }
            finally
            {
                // Runs even when Write or ReadByte throws, so the lock is always released and the
                // next Send is not blocked.
                isSending = false;
                Monitor.Exit(sendLock);
            }

            return status;

        }


        private static bool WaitForBytes(SerialPort port, int numberOfBytesToRead)
        {

            // this function return true is the specific number is received

            int countMiliseconds = 0;

            // Counts polls, not milliseconds; each poll sleeps sleep ms while fewer than
            // numberOfBytesToRead bytes are waiting.
            while (port.BytesToRead < numberOfBytesToRead && countMiliseconds < timeout / sleep)
            {
                Thread.Sleep(sleep);
                countMiliseconds++;
            }

            // True only when the bytes arrived before the poll limit was reached.
            return countMiliseconds < timeout / sleep;
        }

        private static bool ReadByte(SerialPort port, out byte byteRead)
        {
            // On timeout the out value is 0 and false is returned, and Send turns that into
            // TimeOut.
            if (WaitForBytes(port, 1))
            {
                byteRead = (byte)port.ReadByte();
                return true;
            }
            else
            {
                byteRead = 0x00;
                return false;
            }
        }

        private static TransactionStatus Broadcast(byte[] packet)
        {
            // Address 0 frames get no reply, so Success here only means the frame was written to
            // an open port.
            lock (sendLock)
            {
            if (OpenComPort())
            {

                port.DiscardInBuffer();
                port.DiscardOutBuffer();

                port.Write(packet, 0, packet.Length);

                // Keeps the lock for 100 ms after writing, so no other frame follows the broadcast
                // immediately.
                Thread.Sleep(100);

                // no reply from the server
                return TransactionStatus.Success;
            }
            else
            {
                return TransactionStatus.PortClosed;
            }
            }
        }

        private static byte[] BuildPacket(byte address, Function function, ushort dataAddress, ushort dataNumber)
        {

            // Eight-byte frame: address, function, two big-endian 16-bit fields and two CRC bytes.
            // Address 1, function 3, register 0x0010, count 2 gives 01 03 00 10 00 02 plus CRC.
            List<byte> retVal = new List<byte>();
            retVal.Add(address);
            retVal.Add((byte)function);

            retVal.Add((byte)(dataAddress >> 8));
            retVal.Add((byte)(dataAddress & 0x00FF));

            retVal.Add((byte)(dataNumber >> 8));
            retVal.Add((byte)(dataNumber & 0x00FF));

            // adding crc
            retVal.AddRange(Crc16.CalculateCrc(retVal.ToArray(), retVal.Count));

            return retVal.ToArray();

        }

        private static byte[] BuildMultiplePacket(byte address, Function function, ushort dataAddress, params ushort[] values)
        {

            // Frame for 0x10 with values 0x1234 and 0x0005 at register 0x0010 of device 1: 01 10
            // 00 10 00 02 04 12 34 00 05 plus CRC.
            List<byte> retVal = new List<byte>();
            retVal.Add(address);
            retVal.Add((byte)function);

            retVal.Add((byte)(dataAddress >> 8));
            retVal.Add((byte)(dataAddress & 0x00FF));

            // Register quantity is the value count, written as a big-endian 16-bit field.
            retVal.Add((byte)(values.Length >> 8)); //blank data register
            retVal.Add((byte)(values.Length & 0x00FF));

            // The byte count is a single byte, so for more than 127 values the product wraps, e.g.
            // 128 values give 0.
            retVal.Add((byte)(values.Length * 2)); //byte count

            foreach (ushort write in values)
            {
                retVal.Add((byte)(write >> 8)); //hiword
                retVal.Add((byte)(write & 0x00FF)); //loword
            }

            // adding crc
            retVal.AddRange(Crc16.CalculateCrc(retVal.ToArray(), retVal.Count));

            return retVal.ToArray();

        }

        private static string BytesToString(byte[] bytes)
        {

            // Each byte becomes two uppercase hex digits and a space, trailing space included; an
            // empty array gives an empty string.
            string retVal = String.Empty;

            foreach (byte b in bytes)
            {
                retVal += b.ToString("X2") + " ";
            }

            return retVal;

        }



        public enum TransactionStatus
        {

            /// <summary>
            /// Send starts at None and sets Success only after a CRC check passes with no other
            /// status set.
            /// </summary>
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


        private enum Function
        {
            /// <summary>
            /// Standard Modbus function codes, sent as the second frame byte and compared against
            /// the echo in replies.
            /// </summary>
            ReadHoldingRegister = 0x03,
            WriteSingleRegister = 0x06,
            WriteMultipleRegisters = 0x10,
        }


        private enum StateMachine
        {
            /// <summary>
            /// Stages of the reply parser in Send, one byte consumed per stage step.
            /// </summary>
            Address,
            Function,
            ReadHoldingRegisters,
            WriteSingleRegister,
            Error,
            CRC1,
            CRC2
        }

    }
}
