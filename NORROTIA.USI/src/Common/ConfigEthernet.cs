/*
 * Wraps a Modbus TCP server whose running state is the Enabled setting, stores a password
 * alongside it, and persists both to a binary stream. The constructor creates the server on the
 * given port, 5680 by default, and preloads input registers 0 to 49 with the values 100 to 149.
 * Load restores Enabled, which starts or stops the server, then restores the password and raises
 * Changed.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using NORROTIA.Framework.Server.Modbus.TCPIP;
using System.Xml.Serialization;

namespace NORROTIA.USI.Common
{
    public class ConfigEthernet
    {
        private string password;
        private Server server;

        public ConfigEthernet()
            : this(5680)
        {
        }

        public ConfigEthernet(int port)
        {
            this.server = new Server(port);
            for (short i = 0; i < 50; i++)
            {
                // Each register gets its index plus 100; for example, register 7 holds 107.
                this.server.SetInputRegister(i, new short[] { (short)(i + 100) });
            }
            password = string.Empty;
        }

        public event EventHandler Changed;

        #region Access

        [XmlIgnore]
        public Server Server
        {
            get
            {
                return this.server;
            }
        }

        [XmlIgnore]
        public IPAddress Ipaddress
        {
            get
            {
                return server.Ipaddress;
            }
        }

        /// <summary>
        /// This property is public and writable, so XmlSerializer includes it. Setting it to true
        /// during deserialization starts the server and blocks for two seconds.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return this.server.IsRunning;
            }
            set
            {
                if (value)
                {
                    this.server.Start();
                    // to give time to interface to start
                    Thread.Sleep(2000);
                }
                else
                {
                    this.server.Stop();
                }
            }
        }

        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        public int Port
        {
            get
            {
                return this.server.Port;
            }
        }

        #endregion

        public void Save(BinaryWriter writer)
        {
            writer.Write(this.Enabled);
            writer.Write(this.password);
        }

        public void Load(BinaryReader reader, float version)
        {
            bool enabled = reader.ReadBoolean();
            this.Enabled = enabled;
            this.Password = reader.ReadString();
            this.OnChanged();
        }


        protected virtual void OnChanged()
        {
            if (this.Changed != null)
            {
                this.Changed(this, new EventArgs());
            }
        }
    }
}
