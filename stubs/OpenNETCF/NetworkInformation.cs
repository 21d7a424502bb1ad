// Stand-in for OpenNETCF.Net.NetworkInformation (OpenNETCF Smart Device Framework, Compact
// Framework only), over the desktop's System.Net.NetworkInformation: the members the Modbus server's
// TCPIP.Server calls.
using System.Net;
using System.Net.Sockets;

namespace OpenNETCF.Net.NetworkInformation
{
    /// <summary>A network adapter: its description and its current IPv4 address.</summary>
    public interface INetworkInterface
    {
        string Description { get; }

        IPAddress CurrentIpAddress { get; }
    }

    public class NetworkInterface : INetworkInterface
    {
        private readonly System.Net.NetworkInformation.NetworkInterface adapter;

        private NetworkInterface(System.Net.NetworkInformation.NetworkInterface adapter)
        {
            this.adapter = adapter;
        }

        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            System.Net.NetworkInformation.NetworkInterface[] adapters =
                System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            INetworkInterface[] result = new INetworkInterface[adapters.Length];
            for (int i = 0; i < adapters.Length; i++)
            {
                result[i] = new NetworkInterface(adapters[i]);
            }
            return result;
        }

        public string Description
        {
            get { return adapter.Description; }
        }

        /// <summary>The adapter's first IPv4 address, or 0.0.0.0 when it has none.</summary>
        public IPAddress CurrentIpAddress
        {
            get
            {
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return address.Address;
                    }
                }
                return IPAddress.Any;
            }
        }
    }
}
