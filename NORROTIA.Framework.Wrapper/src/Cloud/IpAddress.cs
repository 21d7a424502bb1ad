/*
 * Holds an address string and a port number as a mutable pair with plain get and set access;
 * nothing is validated or parsed, so any string and any int are kept as given.
 */
namespace NORROTIA.Framework.Wrapper.Cloud
{
    public class IpAddress
    {
        private string address;
        private int port;

        /// <summary>
        /// Chains to the two-argument constructor with the loopback address and port 80.
        /// </summary>
        public IpAddress()
            : this("127.0.0.1", 80)
        {
        }

        public IpAddress(string address, int port)
        {
            this.address = address;
            this.port = port;
        }


        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }

        public int Port
        {
            get 
            {
                return this.port;
            }
            set 
            {
                this.port = value;
            }
        }
    }
}
