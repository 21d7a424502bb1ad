/*
 * Mutable pair of a host string and a port. The parameterless constructor chains to the
 * two-argument one with the loopback address and port 80; neither value is validated.
 */
namespace NORROTIA.Framework.Wrapper
{
    public class IpAddress
    {
        string address;
        int port;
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
            get { return address; }
            set { address = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }
    }
}
