/*
 * Pairs a Credential with an IpAddress. The constructor fills both with fixed defaults, and each
 * property reads or replaces its object as a whole.
 */
namespace NORROTIA.Framework.Wrapper.Cloud
{
    public class ConfigurationFtp
    {
        private Credential login;
        private IpAddress address;

        /// <summary>
        /// Both fields are set here, so a new instance never has a null Login or Address until a
        /// setter assigns one.
        /// </summary>
        public ConfigurationFtp()
        {
            this.login = new Credential("username", "password");
            this.address = new IpAddress("127.0.0.1", 0x15);
        }

        public IpAddress Address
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

        public Credential Login
        {
            get
            {
                return this.login;
            }
            set
            {
                this.login = value;
            }
        }
    }
}
