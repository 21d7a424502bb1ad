/*
 * Pairs an APN string with a login Credential. The constructor sets fixed defaults for both, and
 * the setters store any value as given, with no check for null or empty.
 */
namespace NORROTIA.Framework.Wrapper.Cloud
{
    public class ConfigurationGprs
    {
        private string apn;
        private Credential login;

        /// <summary>
        /// Both fields are set here, so a new instance never starts with a null Apn or Login.
        /// </summary>
        public ConfigurationGprs()
        {
            this.login = new Credential("payandgo", "password");
            this.apn = "payandgo.o2.co.uk";
        }

        public string Apn
        {
            get
            {
                return this.apn;
            }
            set
            {
                this.apn = value;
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
