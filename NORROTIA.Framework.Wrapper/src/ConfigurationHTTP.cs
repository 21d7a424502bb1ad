/*
 * Mutable settings holder for HTTP upload that SetupHttp edits in place. It starts disabled, with
 * an empty serial number and password, a built-in default host and port 81.
 */
namespace NORROTIA.Framework.Wrapper
{
    public class ConfigurationHttp
    {
        bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set { isEnabled = value; }
        }
        string serialNumber = string.Empty;
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        string password = string.Empty;
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        string url = "cloud.example";
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        /// <summary>
        /// The setter does not range-check; any int it receives is kept.
        /// </summary>
        int port = 81;
        public int Port
        {
            get { return port; }
            set { port = value; }
        }


	}
}
