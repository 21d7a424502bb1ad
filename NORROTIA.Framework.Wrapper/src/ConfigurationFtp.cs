namespace NORROTIA.Framework.Wrapper
{
	/// <summary>Configuration structure to connect to a FTP Server via GPRS</summary>
	public class ConfigurationFtp
	{
		/// <summary>Default Constructor</summary>
		public ConfigurationFtp()
		{
			// Default login and server, port 21, used until the configuration sets its own.
			login = new Credential("FTP_USERNAME", "FTP_PASSWORD");
			address = new IpAddress("data-upload.example", 21);
		}
		/// <summary>Credential to login in FTP Server</summary>
		public Credential Login { get { return login; } set { login = value; } }

		/// <summary>IP Address of FTP Server</summary>
		public IpAddress Address { get { return address; } set { address = value; } }

		/// <summary>Indicate if the FTP GPRS is enabled</summary>
		public bool IsEnabled { get { return isEnabled; } set { isEnabled = value; } }
		private Credential login;
		private IpAddress address;
		private bool isEnabled;
		/// <summary>
		/// Defaults to 1024 bytes; nothing in this class uses it.
		/// </summary>
		private int billingIncrementInBytes = 1024;

		/// <summary>Gets or sets the billing increment in bytes.</summary>
		public int BillingIncrementInBytes
		{
			get { return billingIncrementInBytes; }
			set { billingIncrementInBytes = value; }
		}
	}
}
