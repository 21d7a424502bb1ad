/*
 * Serves one TCP connection in a Modbus TCP style. A background thread polls the socket, treats
 * whatever bytes are waiting as one request, and answers reads of coils, discrete inputs, holding
 * registers and input registers (functions 1 to 4) from four static tables that every instance
 * shares. The tables are filled through the Set methods, and a missing address in a requested
 * range yields an exception reply. Requests with protocol bytes 01 00 are not answered here but
 * raised as ExtraCommand, and the handler answers them through SendFiles, SendListMonth or
 * SendAppType. When the peer disconnects or sends the close pattern, the socket is closed and
 * Closing is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;

namespace NORROTIA.Framework.Server.Modbus.TCPIP
{
    public class Client
    {
        /// <summary>
        /// Values sent as the one-byte exception code in error replies; UnknownError is used when a
        /// supported function arrives with fewer than 12 bytes.
        /// </summary>
        enum ModbusErrorState
        {
            OK = 0,
            FunctionNotSupported = 1,
            AddressDoesNotExist = 2,
            TooMuchQuantity = 3,
            UnknownError = 4
        }

        /// <summary>
        /// Static, so every connection reads the same data, keyed by register address and filled
        /// through the Set methods.
        /// </summary>
        internal static Dictionary<Int16, bool> coils = new Dictionary<Int16, bool>();
        internal static Dictionary<Int16, bool> discreteInputs = new Dictionary<Int16, bool>();
        internal static Dictionary<Int16, Int16> holdingRegisters = new Dictionary<Int16, Int16>();
        internal static Dictionary<Int16, Int16> inputRegisters = new Dictionary<Int16, Int16>();

        private Int32 sleep = 50;
        private TcpClient clientSocket;
        private Thread runThread;
        private byte index1;
        /// <summary>
        /// Function codes ProcessRequest accepts; GetData handles exactly these four.
        /// </summary>
        private List<byte> supportedFunction = new List<byte> { 1, 2, 3, 4 };

        /// <summary>
        /// Only stores the socket and logs; Start must be called before any request is served.
        /// </summary>
        public Client(TcpClient clientSocket, byte index)
        {
            index1 = index;
            Debug.Instance.Display("Client " + index1 + " created.");
            this.clientSocket = clientSocket;
        }

        public event EventHandler Closing;

        public byte Index1
        {
            get { return index1; }
        }

        internal static void SetCoil(Int16 address, params bool[] values)
        {
            SetRegisterValue<bool>(coils, address, values);
        }

        internal static void SetDiscreteInputs(Int16 address, params bool[] values)
        {
            SetRegisterValue<bool>(discreteInputs, address, values);
        }

        internal static void SetHoldingRegister(Int16 address, params Int16[] values)
        {
            SetRegisterValue<Int16>(holdingRegisters, address, values);
        }

        internal static void SetInputRegister(Int16 address, params Int16[] values)
        {
            SetRegisterValue<Int16>(inputRegisters, address, values);
        }

        /// <summary>
        /// Runs RunThread on a background thread, so an open connection does not keep the process
        /// alive.
        /// </summary>
        public void Start()
        {
            runThread = new Thread(RunThread);
            runThread.IsBackground = true;
            runThread.Start();
        }

        /// <summary>
        /// Closes the underlying socket and raises Closing; it is reached both from a close request
        /// and from RunThread once the connection is gone.
        /// </summary>
        public void Close()
        {
            clientSocket.Client.Close();
            OnClosing();
        }

        protected virtual void OnClosing()
        {
            if (Closing != null)
            {
                Closing(this, new EventArgs());
            }
        }

        /// <summary>
        /// Writes values to consecutive keys starting at address, adding keys that do not exist;
        /// address 10 with two values sets keys 10 and 11. The key sum is cast to Int16, so it
        /// wraps past 32767 to negative keys.
        /// </summary>
        private static void SetRegisterValue<T>(Dictionary<Int16, T> table, Int16 address, params T[] values)
        {
            for (Int16 offset = 0; offset < values.Length; offset++)
            {
                if (table.ContainsKey((Int16)(address + offset)))
                {
                    table[(Int16)(address + offset)] = values[offset];
                }
                else
                {
                    table.Add((Int16)(address + offset), values[offset]);
                }
            }
        }

        /// <summary>
        /// Poll with SelectRead is true when data is waiting or the peer has closed, so true with
        /// nothing available means the connection is gone. An exception from the socket also counts
        /// as disconnected.
        /// </summary>
        private static bool IsConnected(Socket socket)
        {
            try
            {
                return !(socket.Poll(1, SelectMode.SelectRead) && socket.Available == 0);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static String BytesToString(byte[] array)
        {
            String temp = String.Empty;
            foreach (byte index in array)
            {
                temp += index.ToString("X2") + " ";
            }
            return temp;
        }

        /// <summary>
        /// Bytes 0 to 6 are the header (transaction id, protocol id, length, unit id) and byte 7
        /// the function, so the start address is bytes 8 and 9, most significant first.
        /// </summary>
        private static Int16 ExtractStartAddress(byte[] request)
        {
            return (Int16)((request[8] << 8) | request[9]);
        }

        /// <summary>
        /// Bytes 10 and 11, most significant first; the Int16 cast makes values of 0x8000 and above
        /// negative, which ProcessRequest rejects.
        /// </summary>
        private static Int16 ExtractQuantityRegisters(byte[] request)
        {
            return (Int16)((request[10] << 8) | request[11]);
        }

        /// <summary>
        /// Packs a string of '0' and '1' characters into bytes, padding with leading zeros to a
        /// multiple of 8 and putting the last eight characters into the first byte; "0000000001"
        /// becomes "0000000000000001" and then bytes 01 00, and an empty string gives an empty
        /// array.
        /// </summary>
        private static byte[] BinaryStringToBytes(String input)
        {
            while (input.Length % 8 != 0) { input = "0" + input; }
            int length = input.Length / 8;
            byte[] array = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            { array[length - 1 - i] = Convert.ToByte(input.Substring(8 * i, 8), 2); }

            return array;
        }

        /// <summary>
        /// Each later address is prepended, so the first address ends up as the rightmost character
        /// and, after BinaryStringToBytes, as bit 0 of the first byte: coils 0 to 9 with only coil
        /// 0 set give 01 00. A missing address throws KeyNotFoundException.
        /// </summary>
        private static Byte[] RegistersToBytes(Dictionary<Int16, bool> table, Int16 address, Int16 quantity)
        {
            String binaryString = String.Empty;
            for (Int16 i = address; i < address + quantity; i++)
            {
                if (table.ContainsKey(i)) { binaryString = (table[i] ? "1" : "0") + binaryString; }
                else { throw new KeyNotFoundException("Key " + i + " does not exist"); }
            }

            return BinaryStringToBytes(binaryString);
        }

        /// <summary>
        /// Two bytes per register, high byte first; registers 0x0102 and 0x0304 give 01 02 03 04. A
        /// missing address throws KeyNotFoundException.
        /// </summary>
        private static Byte[] RegistersToBytes(Dictionary<Int16, Int16> table, Int16 address, Int16 quantity)
        {
            Byte[] bytes = new Byte[quantity * 2];
            Int32 current = 0;

            for (Int16 i = address; i < address + quantity; i++)
            {
                if (table.ContainsKey(i))
                {
                    bytes[current++] = (Byte)(table[i] >> 8);
                    bytes[current++] = (Byte)(table[i] & 0x00FF);
                }
                else
                { throw new KeyNotFoundException(); }
            }

            return bytes;
        }

        /// <summary>
        /// Returns a byte count followed by the packed data from the table the function code
        /// selects; any other code throws NotSupportedException. The count is the data length cast
        /// to a byte.
        /// </summary>
        private static Byte[] GetData(byte functionId, Int16 address, Int16 quantity)
        {
            List<Byte> returnValue = new List<Byte>();

            switch (functionId)
            {
                case 1:
                    byte[] coilET = RegistersToBytes(coils, address, quantity);
                    returnValue.Add((Byte)coilET.Length);
                    returnValue.AddRange(coilET);
                    break;
                case 2:
                    byte[] discreteET = RegistersToBytes(discreteInputs, address, quantity);
                    returnValue.Add((Byte)discreteET.Length);
                    returnValue.AddRange(discreteET);
                    break;
                case 3:
                    byte[] holdingET = RegistersToBytes(holdingRegisters, address, quantity);
                    returnValue.Add((Byte)holdingET.Length);
                    returnValue.AddRange(holdingET);
                    break;
                case 4:
                    byte[] inputET = RegistersToBytes(inputRegisters, address, quantity);
                    returnValue.Add((Byte)inputET.Length);
                    returnValue.AddRange(inputET);
                    break;
                default:
                    throw new NotSupportedException();
            }

            return returnValue.ToArray();
        }

        /// <summary>
        /// Loops until IsConnected reports the peer gone, sleeping 50 ms when nothing is waiting;
        /// all bytes available at the moment of a read are handled as a single request.
        /// </summary>
        private void RunThread()
        {
            while (IsConnected(clientSocket.Client))
            {
                if (clientSocket.Client.Available > 0)
                {
                    byte[] request = new byte[clientSocket.Client.Available];
                    clientSocket.GetStream().Read(request, 0, request.Length);
                    ProcessRequest(request);
                }
                else
                {
                    Thread.Sleep(sleep);
                }
            }

            Close();
        }

        /// <summary>
        /// Checks the request in order: close pattern, extra command, minimum length, then
        /// function, length and quantity, and finally reads the data. Requests shorter than 8 bytes
        /// that pass the first two checks get no reply. The reply copies the transaction id and
        /// unit id, sets protocol id 0, and sets the length field to the byte count after it.
        /// </summary>
        private void ProcessRequest(byte[] request)
        {
            ModbusErrorState error = ModbusErrorState.OK;
            List<byte> returnArray = new List<byte>();
            byte[] value = new byte[0];

            // Bytes 2 and 4 both 0xFF close the connection without a reply.
            if (request.Length > 4 && request[2] == 0xFF && request[4] == 0xFF)
            {
                Close();
                return;
            }
            // Protocol id 01 00 marks an extra command; it is passed to ExtraCommand handlers and
            // nothing is sent from here.
            if (request.Length > 3 && request[2] == 0x01 && request[3] == 0x00)
            {
                Debug.Instance.Display("Client " + Index1 + " received Extra: " + BytesToString(request));
                OnExtraCommand(new ExtraCommandEventArgs(index1, request));
                return;
            }

            if (request.Length < 8)
            {
                return;
            }

            if (!supportedFunction.Contains(request[7]))
            {
                Debug.Instance.Display("  FunctionNotSupported A");
                error = ModbusErrorState.FunctionNotSupported;
            }
            else if (request.Length < 12)
            {
                error = ModbusErrorState.UnknownError;
            }
            else if (ExtractQuantityRegisters(request) < 0 || ExtractQuantityRegisters(request) > 250)
            {
                Debug.Instance.Display("  TooMuchQuantity");
                error = ModbusErrorState.TooMuchQuantity;
            }
            else
            {
                try
                {
                    value = GetData(
                        request[7],
                        ExtractStartAddress(request),
                        ExtractQuantityRegisters(request));
                }
                catch (KeyNotFoundException e)
                {
                    Debug.Instance.Display("  AddressDoesNotExist : " + e.Message);
                    error = ModbusErrorState.AddressDoesNotExist;
                }
                catch (NotSupportedException)
                {
                    Debug.Instance.Display("  FunctionNotSupported B");
                    error = ModbusErrorState.FunctionNotSupported;
                }
            }

            returnArray.Add(request[0]);
            returnArray.Add(request[1]);
            returnArray.Add(0);
            returnArray.Add(0);
            int length = 0;
            byte functionNotSupported = request[7];

            // An error reply sets the high bit of the function code and carries the error code as
            // its only data byte, so length is 3 (unit id, function, code); unsupported function 5
            // gives 85 01.
            if (error != ModbusErrorState.OK)
            {
                length = 3;
                functionNotSupported = (byte)(request[7] + 0x80);
                value = new byte[1] { (byte)error };
            }
            else
            {
                // Unit id and function plus data: reading two holding registers gives data 04 plus
                // four bytes, length 7 and a 13-byte reply.
                length = 2 + value.Length;
            }

            returnArray.Add((byte)(length >> 8));
            returnArray.Add((byte)(length & 0x00FF));
            returnArray.Add(request[6]);
            returnArray.Add(functionNotSupported);
            returnArray.AddRange(value);

            try
            {
                // A failed write ends processing without logging the exchange.
                clientSocket.GetStream().Write(returnArray.ToArray(), 0, returnArray.ToArray().Length);
            }
            catch (IOException)
            {
                return;
            }
            Debug.Instance.Display("Client " + Index1 + " received : " + BytesToString(request));
            Debug.Instance.Display("Client " + Index1 + " sent : " + BytesToString(returnArray.ToArray()));
        }

        public event ExtraCommandEventHandler ExtraCommand;

        protected virtual void OnExtraCommand(ExtraCommandEventArgs e)
        {
            if (ExtraCommand != null)
            {
                ExtraCommand(this, e);
            }
        }

        /// <summary>
        /// Replies to an extra command with a header that copies bytes 0, 1, 6 and 7 of the
        /// request, sets protocol id 1 and length 3, and carries the file count as one byte, then
        /// sends each file after it.
        /// </summary>
        public void SendFiles(ExtraCommandEventArgs e, String[] files)
        {
            List<Byte> returnArray = new List<byte>();

            returnArray.Add(e.Request[0]);
            returnArray.Add(e.Request[1]);
            returnArray.Add(1);
            returnArray.Add(0);
            returnArray.Add(0);
            returnArray.Add(3);
            returnArray.Add(e.Request[6]);
            returnArray.Add(e.Request[7]);
            returnArray.Add((byte)files.Length);
            SendPacket(returnArray.ToArray());

            foreach (String file in files)
            {
                SendFile(file);
            }
        }

        /// <summary>
        /// Header as in SendFiles but with length 3 + 10 per entry, then per month one byte of year
        /// minus 2000, one byte of month and the eight bytes of the long in BitConverter order; two
        /// months give length 23.
        /// </summary>
        public void SendListMonth(ExtraCommandEventArgs e, Dictionary<DateTime, long> months)
        {
            List<byte> returnArray = new List<byte>();
            var l = months.Count;
            var length = 3 + 10 * l;
            returnArray.Add(e.Request[0]);
            returnArray.Add(e.Request[1]);
            returnArray.Add(1);
            returnArray.Add(0);
            returnArray.Add((byte)(length >> 8));
            returnArray.Add((byte)(length & 0x00FF));
            returnArray.Add(e.Request[6]);
            returnArray.Add(e.Request[7]);
            returnArray.Add((byte)l);

            foreach (var item in months)
            {
                returnArray.Add((byte)(item.Key.Year - 2000));
                returnArray.Add((byte)item.Key.Month);
                returnArray.AddRange(BitConverter.GetBytes(item.Value));
            }

            SendPacket(returnArray.ToArray());
        }

        /// <summary>
        /// Reads the whole file into memory and sends its length as four bytes in BitConverter
        /// order, followed by its contents as a separate write.
        /// </summary>
        private void SendFile(String path)
        {
            byte[] array = new byte[0];
            long length = new FileInfo(path).Length;
            using (BinaryReader br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                array = br.ReadBytes((Int32)length);
            }

            List<Byte> returnArray = new List<byte>();
            returnArray.AddRange(BitConverter.GetBytes(array.Length));

            SendPacket(returnArray.ToArray());
            SendPacket(array);
        }

        /// <summary>
        /// IOException on write is ignored, so callers are not told when sending fails.
        /// </summary>
        private void SendPacket(Byte[] packet)
        {
            try
            {
                clientSocket.GetStream().Write(packet, 0, packet.Length);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Same header as SendFiles, with the AppType value as the single data byte.
        /// </summary>
        public void SendAppType(ExtraCommandEventArgs e, AppType type)
        {
            List<Byte> returnArray = new List<byte>();

            returnArray.Add(e.Request[0]);
            returnArray.Add(e.Request[1]);
            returnArray.Add(1);
            returnArray.Add(0);
            returnArray.Add(0);
            returnArray.Add(3);
            returnArray.Add(e.Request[6]);
            returnArray.Add(e.Request[7]);
            returnArray.Add((byte)type);
            SendPacket(returnArray.ToArray());
            Debug.Instance.Display("Client " + Index1 + " sent Extra: " + BytesToString(returnArray.ToArray()));
        }
    }
}
