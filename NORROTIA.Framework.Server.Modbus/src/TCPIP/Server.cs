/*
 * Runs a Modbus TCP listener on a background thread, registers each accepted connection as a
 * Client under a byte index, and relays its extra-command events to this server's subscribers, who
 * reply through the Send methods using that index. The constructor finds a local IPv4 address and
 * records whether one was found. Start finds it again and launches RunThread, and Stop ends the
 * accept loop. The Set and Extract methods work on coil and register tables held statically by
 * Client, so values set here are shared by every connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;

namespace NORROTIA.Framework.Server.Modbus.TCPIP
{
    public class Server
    {
        private int port;
        private IPAddress ipaddress;
        private Thread serverThread;
        private bool isRunning;
        /// <summary>
        /// Next key for an accepted client; as a byte it wraps from 255 back to 0.
        /// </summary>
        private byte clientIndex;
        /// <summary>
        /// Set only by the constructor; when false, Start and Stop do nothing but log.
        /// </summary>
        private bool isConnected;
        private TcpListener serverSocket;
        /// <summary>
        /// Live clients keyed by their index, filled by RunThread and emptied by Client_Terminate;
        /// the Send methods look up reply targets here.
        /// </summary>
        private Dictionary<int, Client> clients1 = new Dictionary<int, Client>();
        public Server(int port)
        {
            this.port = port;
            // A SocketException from LocalIPAddress means no usable address, so the server is
            // marked unusable rather than the constructor failing.
            try
            {
                this.ipaddress = LocalIPAddress();
                Debug.Instance.Display("Server started : IP:" + this.ipaddress.ToString() + " - Port:" + this.port);
                this.isConnected = true;
            }
            catch (SocketException)
            {
                this.isConnected = false;
                this.ipaddress = new IPAddress(0);
                Debug.Instance.Display("Server not started : The ethernet chip can not be found.");
            }
        }
        public int Port
        {
            get { return this.port; }
        }
        public IPAddress Ipaddress
        {
            get { return this.ipaddress; }
            set { this.ipaddress = value; }
        }
        public bool IsRunning
        {
            get { return this.isRunning; }
            set { this.isRunning = value; }
        }

        /// <summary>
        /// Picks the address to bind: on Windows CE the current address of the interface whose
        /// description equals the literal below, otherwise the first IPv4 entry for this host's
        /// name. Throws SocketException when neither search finds a match.
        /// </summary>
        private IPAddress LocalIPAddress()
        {
            IPAddress localIp = new IPAddress(0);
            bool hasChanged = false;
            if (Toolbox.IsWindowsCe())
            {

                foreach (OpenNETCF.Net.NetworkInformation.INetworkInterface NetworkInterface in OpenNETCF.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (NetworkInterface.Description == "AX887721")
                    {
                        localIp = NetworkInterface.CurrentIpAddress;
                        hasChanged = true;
                        break;
                    }
                }
            }
            else
            {
                IPHostEntry host;
                host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        localIp = ip;
                        hasChanged = true;
                        break;
                    }
                }
            }
            if (!hasChanged)
            {
                throw new SocketException(0);
            }
            return localIp;
        }

        public void Start()
        {
            Debug.Instance.Display("Start server:");
            // isConnected is fixed by the constructor, so a server built without an address never
            // starts.
            if (this.isConnected && !IsRunning)
            {
                try
                {

                    this.ipaddress = this.LocalIPAddress();

                    serverThread = new Thread(this.RunThread);
                    serverThread.IsBackground = true;
                    // The success message only means the thread was launched; a bind failure is
                    // logged later from RunThread, which leaves IsRunning false.
                    serverThread.Start();
                    Debug.Instance.Display("   Start server: Server started");
                }
                catch (SocketException)
                {
                    Debug.Instance.Display("   Start server: Failed to start server");
                }
            }
            else
            {
                Debug.Instance.Display("   Start server: Problem:");
                if (!isConnected)
                {
                    Debug.Instance.Display("   Start server: Not connected");
                }
                if (IsRunning)
                {
                    Debug.Instance.Display("   Start server: Already running");
                }
            }
        }
        public void Stop()
        {
            if (this.isConnected && IsRunning)
            {
                // Clearing the flag before stopping the listener makes the blocked AcceptTcpClient
                // throw. The catch in RunThread swallows that, and the loop test then sees
                // IsRunning false and exits.
                this.IsRunning = false;
                this.serverSocket.Stop();
            }
        }
        private void RunThread()
        {
            TcpListener listener = new TcpListener(this.Ipaddress, this.port);
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                Debug.Instance.Display("   Start server: Failed to start server");
                return;
            }
            this.serverSocket = listener;
            // IsRunning becomes true only once the listener has bound, and Start checks this flag
            // to refuse a second start.
            this.IsRunning = true;
            while (this.isConnected && this.IsRunning)
            {
                TcpClient client = null;
                try
                {
                    client = this.serverSocket.AcceptTcpClient();
                    if (this.isRunning)
                    {
                        // The Add below comes before the increment. If the index has wrapped onto
                        // a key still held by a live client, Add throws, the catch closes the new
                        // connection, and the index stays put until that client closes.
                        Client NewClient = new Client(client, clientIndex);
                        NewClient.ExtraCommand += new ExtraCommandEventHandler(client_ExtraCommand);
                        this.clients1.Add((int)clientIndex, NewClient);
                        clientIndex++;
                        NewClient.Closing += new EventHandler(this.Client_Terminate);
                        NewClient.Start();
                        Debug.Instance.Display("Number of clients : " + this.clients1.Count);
                    }
                }
                catch (Exception)
                {
                    // client is null when the accept itself failed, for example after Stop, so
                    // there is nothing to close.
                    if (client != null)
                    {
                        client.Close();
                    }
                }
            }
            this.serverSocket.Stop();
            this.serverThread = null;
        }

        /// <summary>
        /// Forwards a client's event unchanged except that the Server becomes the sender. e.Index
        /// still names the originating client for the Send methods.
        /// </summary>
        private void client_ExtraCommand(object sender, ExtraCommandEventArgs e)
        {
            OnExtraCommand(e);
        }

        public event ExtraCommandEventHandler ExtraCommand;

        protected virtual void OnExtraCommand(ExtraCommandEventArgs e)
        {
            if (this.ExtraCommand != null)
            {
                this.ExtraCommand(this, e);
            }
        }
        
        /// <summary>
        /// Raised by a Client as it closes. It frees that client's key so the index can be reused
        /// after wrapping.
        /// </summary>
        private void Client_Terminate(object sender, EventArgs e)
        {
            Debug.Instance.Display("Client : Terminate " + ((Client)sender).Index1);
            if (this.clients1.ContainsKey((int)((Client)sender).Index1))
            {
                Debug.Instance.Display("Client : " + ((Client)sender).Index1 + " terminated");
                this.clients1.Remove((int)((Client)sender).Index1);
            }
        }

        public void SetCoil(Int16 address, params bool[] values)
        {
            // Client here is the type, so these values land in shared static tables seen by all
            // connections.
            Client.SetCoil(address, values);
        }

        public void SetDiscreteInputs(Int16 address, params bool[] values)
        {
            Client.SetDiscreteInputs(address, values);
        }

        public void SetHoldingRegister(Int16 address, params Int16[] values)
        {
            Client.SetHoldingRegister(address, values);
        }

        /// <summary>
        /// Packs bytes big-endian in pairs. For example {0x12, 0x34, 0xAB} gives one register
        /// 0x1234, and the odd trailing byte is dropped.
        /// </summary>
        public void SetHoldingRegister(Int16 address, params byte[] values)
        {
            Int16[] Int16Values = new Int16[values.Length / 2];
            for (int i = 0; i < Int16Values.Length; i++)
            {
                Int16Values[i] = (Int16)(values[i * 2] << 8 | values[i * 2 + 1]);
            }
            SetHoldingRegister(address, Int16Values);
        }

        /// <summary>
        /// Each float fills two registers in the byte order BitConverter returns, which follows the
        /// machine. On a little-endian machine, 1.0f gives bytes {00, 00, 80, 3F} and registers
        /// 0x0000 and 0x803F.
        /// </summary>
        public void SetHoldingRegister(Int16 address, params float[] values)
        {
            List<short> Int16Values = new List<short>();
            byte[] byteValues = new byte[4];
            foreach (float value in values)
            {
                float SingleValue = (float)value;
                byteValues = BitConverter.GetBytes(SingleValue);
                Int16Values.Add((Int16)(byteValues[0] << 8 | byteValues[1]));
                Int16Values.Add((Int16)(byteValues[2] << 8 | byteValues[3]));
            }
            SetHoldingRegister(address, Int16Values.ToArray());
        }

        public void SetInputRegister(Int16 address, params Int16[] values)
        {
            Client.SetInputRegister(address, values);
        }

        /// <summary>
        /// Same big-endian pairing as the byte overload of SetHoldingRegister.
        /// </summary>
        public void SetInputRegister(Int16 address, params byte[] values)
        {
            Int16[] Int16Values = new Int16[values.Length / 2];
            for (int i = 0; i < Int16Values.Length; i++)
            {
                Int16Values[i] = (Int16)(values[i * 2] << 8 | values[i * 2 + 1]);
            }
            SetInputRegister(address, Int16Values);
        }

        /// <summary>
        /// Same float splitting as the float overload of SetHoldingRegister.
        /// </summary>
        public void SetInputRegister(Int16 address, params float[] values)
        {
            List<short> Int16Values = new List<short>();
            byte[] byteValues = new byte[4];
            foreach (float value in values)
            {
                float SingleValue = (float)value;
                byteValues = BitConverter.GetBytes(SingleValue);
                Int16Values.Add((Int16)(byteValues[0] << 8 | byteValues[1]));
                Int16Values.Add((Int16)(byteValues[2] << 8 | byteValues[3]));
            }
            SetInputRegister(address, Int16Values.ToArray());
        }

        public void ExtractHoldingRegister(string path)
        {
            ExtractHoldingRegister(path, 0);
        }
        /// <summary>
        /// Overwrites path with one CSV line per register at or above start, in the table's
        /// enumeration order. A value of 0xABCD is written as "key,-21555,AB,CD": the signed value,
        /// then the high and low bytes in hex. The default start of 0 skips addresses held as
        /// negative Int16 keys.
        /// </summary>
        public void ExtractHoldingRegister(string path, Int16 start)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                foreach (KeyValuePair<Int16, Int16> entry in Client.holdingRegisters)
                {
                    if (entry.Key >= start)
                    {
                        sw.WriteLine(entry.Key + "," + entry.Value + "," + ((byte)(entry.Value >> 8)).ToString("X2") + "," + ((byte)(entry.Value & 0xff)).ToString("X2"));
                    }
                }
            }
        }

        public void ExtractCoils(string path)
        {
            ExtractCoils(path, 0);
        }
        /// <summary>
        /// Writes "key,TRUE" or "key,FALSE" lines for coils at or above start, overwriting the
        /// file.
        /// </summary>
        public void ExtractCoils(string path, Int16 start)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                foreach (KeyValuePair<Int16, bool> entry in Client.coils)
                {
                    if (entry.Key >= start)
                    {
                        sw.WriteLine(entry.Key + "," + (entry.Value ? "TRUE" : "FALSE"));
                    }
                }
            }
        }



        /// <summary>
        /// Routes a reply to the client that raised e. The indexer throws KeyNotFoundException if
        /// that client has already closed.
        /// </summary>
        public void SendFiles(ExtraCommandEventArgs e, string[] files)
        {
            this.clients1[e.Index].SendFiles(e, files);
        }
        public void SendListMonth(ExtraCommandEventArgs e, Dictionary<DateTime, long> values)
        {
            this.clients1[e.Index].SendListMonth(e, values);
        }

        public void SendAppType(ExtraCommandEventArgs e, AppType type)
        {
            this.clients1[e.Index].SendAppType(e, type);
        }
    }


    public delegate void ExtraCommandEventHandler(object sender, ExtraCommandEventArgs e);
    public class ExtraCommandEventArgs : EventArgs
    {
        /// <summary>
        /// Bytes received by the client and passed through unchanged.
        /// </summary>
        public readonly byte[] Request;
        /// <summary>
        /// Key of the originating client in the server's table, used to route replies.
        /// </summary>
        public readonly byte Index;
        public ExtraCommandEventArgs(byte Index, byte[] Request)
        {
            this.Index = Index;
            this.Request = Request;
        }
        
    }
    /// <summary>
    /// Value passed to SendAppType for the client to send back.
    /// </summary>
    public enum AppType { Flow, Level, AvFlow };

}
