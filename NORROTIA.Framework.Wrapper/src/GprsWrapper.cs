/*
 * Drives a GPRS modem through the native GprsModem.dll. When GPRS is enabled, Initialize creates a
 * modem handle, opens the configured COM port, probes presence, signal and registration, and
 * starts a background thread that runs IsReady once. FtpAppend, HttpAppend and SendSMS add work to
 * three queues, all guarded by the dataFtp lock, and start a single background append thread. That
 * thread drains the queues, removing an item only when its native send returns 0 and sleeping
 * after a failure. Queries and sends wrap their native call in WaitForModem and clear
 * isWritingToModem afterwards; without the DLL, FtpAppend writes to a local file and the other
 * sends only log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace NORROTIA.Framework.Wrapper
{
	/// <summary>
	/// Dispose destroys the native modem handle only when Initialize found the DLL.
	/// </summary>
	public class GprsWrapper : IDisposable
	{
		#region Declarations

		/// <summary>
		/// Resolved by every DllImport below; on Windows CE, Initialize checks for the file under
		/// \Windows instead of this relative name.
		/// </summary>
		private const string DllPath = "GprsModem.dll";

		/// <summary>
		/// Set by FtpModem_Create in Initialize and passed to every native call; it stays
		/// IntPtr.Zero until Initialize finds the DLL.
		/// </summary>
		private IntPtr modemHandle;

		private ConfigurationGprs gprs;

		private ConfigurationFtp ftp;

		private ConfigurationHttp http;

		/// <summary>
		/// Set only in Initialize from File.Exists, so until Initialize runs, every public method
		/// takes its no-DLL branch.
		/// </summary>
		private bool dllExist;

		private int minimumNumberOfDataBeforeSending = 9;

		/// <summary>
		/// One FTP queue entry: the remote file name and the text to append to it.
		/// </summary>
		private struct DataAppend
		{
			private string message;
			private string filename;
			public DataAppend(string filename, string message)
			{
				this.message = message;
				this.filename = filename;
			}
			public string Message { get { return message; } }
			public string Filename { get { return filename; } }
		}

		/// <summary>
		/// One queued text message; SendSMS adds one entry per recipient number.
		/// </summary>
		private struct SMS
		{
			public string message;
			public string number;
			public SMS(string message, string number)
			{
				this.message = message;
				this.number = number;
			}
		}

		/// <summary>
		/// Besides holding FTP entries, this list is the lock object for all three queues and for
		/// isAppendThreadRunning.
		/// </summary>
		private List<DataAppend> dataFtp = new List<DataAppend>();

		private List<String> dataHttp = new List<String>();

		private List<SMS> dataSMS = new List<SMS>();

		private Thread threadAppend;

		/// <summary>
		/// True from StartAppendThread until HasPendingAppend finds every queue empty or
		/// ThreadAppend stops; while true, IsReady returns true without probing.
		/// </summary>
		private bool isAppendThreadRunning;

		/// <summary>
		/// True only when FtpModem_open returned 0.
		/// </summary>
		private bool isOpened;

		private bool isPresent;

		private bool hasSignal;

		private bool isRegistered;

		/// <summary>
		/// Hand-rolled lock around every native modem call: callers spin in 200 ms sleeps until it
		/// clears, and WaitForModem checks and sets it under modemLock.
		/// </summary>
		private bool isWritingToModem;

		/// <summary>
		/// Guards only the test-and-set in WaitForModem; releasing is a plain write of false.
		/// </summary>
		private readonly object modemLock = new object();

		private Thread threadIsReady;

		private bool isThreadIsReadyRunning;
		#endregion

		#region DLL Imports

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_Create")]
		static extern IntPtr FtpModem_Create();

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_Destroy")]
		static extern void FtpModem_Destroy(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_open")]
		static extern int FtpModem_open(IntPtr modemHandle, byte[] serialDevice, int serialDeviceLength);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_setAPN")]
		static extern int FtpModem_setAPN(IntPtr modemHandle, byte[] apn, int apn_Length, byte[] user, int user_Length, byte[] password, int password_Length);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_isPresent")]
		static extern int FtpModem_isPresent(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_hasSignal")]
		static extern int FtpModem_hasSignal(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_getSignal")]
		static extern int FtpModem_getSignal(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_waitFoRegistered")]
		static extern int FtpModem_waitFoRegistered(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_resetModem")]
		static extern int FtpModem_resetModem(IntPtr modemHandle);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_SMS")]
		static extern int FtpModem_SMS(IntPtr modemHandle, byte[] message, int message_Length, byte[] number, int number_Length);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_ftpAppend")]
		static extern int FtpModem_ftpAppend(IntPtr modemHandle, byte[] ftpServer, int ftpServer_Length, int ftpServerPort, byte[] ftpUsername, int ftpUsername_Length, byte[] ftpPassword, int ftpPassword_Length, byte[] ftpFilename, int ftpFilename_Length, byte[] ftpAppendString, int ftpAppendString_Length);

		[System.Runtime.InteropServices.DllImport(DllPath, EntryPoint = "ftpModem_httpAppend")]
		static extern int FtpModem_httpAppend(IntPtr modemHandle, byte[] url, int url_Length, int port, byte[] serialNumber, int serialNumber_Length, byte[] password, int password_Length, byte[] data, int data_Length);
		#endregion

		#region Public properties
		public int MinimumNumberOfDataBeforeSending { get { return minimumNumberOfDataBeforeSending; } set { minimumNumberOfDataBeforeSending = value; } }

		#endregion

		#region Constructor
		/// <summary>Initialize Ftp Modem with the parameters given</summary>
		public GprsWrapper(ConfigurationGprs gprs, ConfigurationFtp ftp, ConfigurationHttp http)
		{
			// Copies the DLL from the application directory into \Windows when missing, so that
			// Initialize's existence check at that path succeeds.
			if (Toolbox.IsWindowsCe() && !File.Exists("\\Windows\\GprsModem.dll"))
			{
				File.Copy(Toolbox.GetCurrentDirectory() + @"\GprsModem.dll", @"\Windows\GprsModem.dll");
			}
			Debug("GprsWrapper()", "");
			this.gprs = gprs;
			// Subscribed before Initialize so that later toggles create or destroy the native
			// modem.
			this.gprs.EnabledChanged += new EventHandler(Gprs_EnabledChanged);
			this.ftp = ftp;
			this.http = http;
			// When GPRS is disabled at construction, no handle is created and dllExist stays false
			// until EnabledChanged fires.
			if (this.gprs.IsEnabled)
			{
				Initialize();
			}
		}

		private void Gprs_EnabledChanged(Object sender, EventArgs e)
		{
			Debug("Gprs_EnabledChanged()", gprs.IsEnabled.ToString());
			if (gprs.IsEnabled)
			{
				Debug("Gprs_EnabledChanged()", "Initialize");
				Initialize();
			}
			else
			{
				Debug("Gprs_EnabledChanged()", "Destroy");
				// Only the native handle is destroyed; dllExist keeps its last value.
				FtpModem_Destroy(modemHandle);
			}
		}

		public void Initialize()
		{
			Debug("Initialize()", "");
			string dllPath = DllPath;
			if (Toolbox.IsWindowsCe())
			{
				dllPath = @"\Windows\GprsModem.dll";
			}
			// The assignment records DLL presence for every later call.
			if (dllExist = File.Exists(dllPath))
			{
				Debug("Initialize()", "Create()");
				modemHandle = FtpModem_Create();

				Debug("Initialize()", "Open(): " + gprs.ComPort);
				Open(gprs.ComPort);

				Debug("Initialize()", "Is opened : " + isOpened.ToString());
				// Each probe runs only if the previous one succeeded; for example, with no signal
				// on a first run, isRegistered stays false.
				if (isOpened)
				{
					Debug("Initialize()", "CheckIfPresent()");
					CheckIfPresent();

					if (isPresent)
					{
						Debug("Initialize()", "CheckHasSignal()");
						CheckHasSignal();

						if (hasSignal)
						{
							Debug("Initialize()", "CheckIsRegistered()");
							CheckIsRegistered();
						}
					}
				}
				// Started even when opening failed, so IsReady repeats the probes in the
				// background.
				StartIsReadyThread();
			}
			else
			{
				Debug("Initialize()", "DLL does not exist");
			}
		}

		public bool IsPresent { get { return isPresent; } set { isPresent = value; } }

		public bool HasSignal { get { return hasSignal; } set { hasSignal = value; } }

		/// <summary>
		/// Written only by CheckSignalPower; it is -113 when the DLL is absent.
		/// </summary>
		private int signalPower;

		public int SignalPower { get { return signalPower; } set { signalPower = value; } }

		public bool IsRegistered { get { return isRegistered; } set { isRegistered = value; } }
		#endregion

		/// <summary>
		/// Static, so one switch controls logging for every instance.
		/// </summary>
		private static bool doDebug;
		public static bool DoDebug { get { return doDebug; } set { doDebug = value; } }

		public ConfigurationGprs Gprs { get { return gprs; } set { gprs = value; } }

		public ConfigurationFtp Ftp { get { return ftp; } set { ftp = value; } }

		public ConfigurationHttp Http { get { return http; } set { http = value; } }
		#region Public methods

		#region General
		/// <summary>Dispose the FTP Modem</summary>
		public void Dispose()
		{
			Debug("Dispose()", "");
			if (dllExist)
			{
				FtpModem_Destroy(modemHandle);
			}
		}

		public bool IsModemEnabled()
		{
			return dllExist;
		}

		/// <summary>Set Networking parameters</summary>
		public void SetAPN()
		{
			Debug("SetAPN()", "");
			if (dllExist)
			{
				// Blocks until no other thread is inside a native call, then claims the modem.
				WaitForModem();
				// The lengths are string character counts, which match the ASCII byte arrays
				// because ASCII encoding yields one byte per character.
				int result = FtpModem_setAPN(modemHandle, Encoding.ASCII.GetBytes(gprs.Apn), gprs.Apn.Length, Encoding.ASCII.GetBytes(gprs.Login.Username), gprs.Login.Username.Length, Encoding.ASCII.GetBytes(gprs.Login.Password), gprs.Login.Password.Length);
				isWritingToModem = false;
				Debug("SetAPN()", result.ToString());
			}
			else
			{
				Debug("SetAPN()", "DLL does not exist");
			}
		}

		/// <summary>Check if the modem is operational</summary>
		public bool CheckIfPresent()
		{
			Debug("CheckIfPresent()", "");
			if (dllExist)
			{
				WaitForModem();
				// Only a native result of 1 counts as present; any other value gives false.
				IsPresent = (FtpModem_isPresent(modemHandle) == 1);
				Debug("CheckIfPresent()", IsPresent.ToString());
				isWritingToModem = false;
			}
			else
			{
				Debug("CheckIfPresent()", "DLL does not exist");
				IsPresent = false;
			}
			return IsPresent;
		}

		/// <summary>Check if the modem has signal</summary>
		public bool CheckHasSignal()
		{
			Debug("CheckHasSignal()", "");
			if (dllExist)
			{
				WaitForModem();
				HasSignal = (FtpModem_hasSignal(modemHandle) == 1);
				isWritingToModem = false;
				Debug("CheckHasSignal()", HasSignal.ToString());
			}
			else
			{
				Debug("CheckHasSignal()", "DLL does not exist");
				HasSignal = false;
			}
			return HasSignal;
		}

		public bool CheckIsRegistered()
		{
			Debug("CheckIsRegistered()", "");
			if (dllExist)
			{
				WaitForModem();
				// The modem claim is held for as long as this native call takes, so other threads
				// spin in WaitForModem until it returns.
				IsRegistered = (FtpModem_waitFoRegistered(modemHandle) == 1);
				Debug("CheckIsRegistered()", IsRegistered.ToString());
				isWritingToModem = false;
			}
			else
			{
				Debug("CheckIsRegistered()", "DLL does not exist");
				// Without the DLL, the modem is reported as registered.
				IsRegistered = true;
			}
			return IsRegistered;
		}

		public void CheckSignalPower()
		{
			Debug("CheckSignalPower()", "");
			// This default is stored when no native call is made.
			int result = -113;
			if (dllExist)
			{
				WaitForModem();
				result = FtpModem_getSignal(modemHandle);
				Debug("CheckSignalPower()", result.ToString());
				isWritingToModem = false;
			}
			else
			{
				Debug("CheckSignalPower()", "DLL does not exist");
			}
			signalPower = result;
		}
		/// <summary>Reset the Ftp Modem</summary>
		public void ResetModem()
		{
			Debug("ResetModem()", "");
			if (dllExist)
			{
				WaitForModem();
				int result = FtpModem_resetModem(modemHandle);
				isWritingToModem = false;
				Debug("ResetModem()", result.ToString());
			}
			else
			{
				Debug("ResetModem()", "DLL does not exist");
			}
		}
		#endregion

		#region Appending/Sending
		/// <summary>Append ftp: For the Message and Filename.</summary>
		/// <param name="filename">File name to append message to</param>
		/// <param name="message">Message to append</param>
		public void FtpAppend(string filename, params string[] message)
		{
			Debug("FtpAppend()", "");
			if (dllExist)
			{
				// Each message becomes its own entry with the same file name; for example,
				// FtpAppend("a.txt", "x", "y") queues two entries, and each is sent by a separate
				// native call.
				foreach (string str in message)
				{
					lock (dataFtp) { dataFtp.Add(new DataAppend(filename, str)); }
				}
				StartAppendThread();
			}
			else
			{
				// Local fallback: creates the directory when the path names one, then appends
				// every message with no separator between them.
				if (!string.IsNullOrEmpty(Path.GetDirectoryName(filename)) && !Directory.Exists(Path.GetDirectoryName(filename)))
				{
					Directory.CreateDirectory(Path.GetDirectoryName(filename));
				}
				using (StreamWriter writer = new StreamWriter(filename, true))
				{
					foreach (string str in message)
					{
						writer.Write(str);
					}
				}
				Debug("FtpAppend()", "DLL does not exist");
			}
		}

		/// <summary>Append http: For the data.</summary>
		/// <param name="data">Data to append</param>
		public void HttpAppend(params string[] data)
		{
			Debug("HttpAppend()", "");
			if (dllExist)
			{
				foreach (string i in data)
				{
					// The dataFtp lock guards this queue as well.
					lock (dataFtp) { dataHttp.Add(i); }
				}
				StartAppendThread();
			}
			else
			{
				// Without the DLL, the data is discarded after logging.
				Debug("FtpAppend()", "DLL does not exist");
			}
		}

		public void SendSMS(string message, params string[] numbers)
		{
			Debug("SendSMS()", "");
			if (dllExist)
			{
				foreach (string number in numbers)
				{
					// One queue entry per number, each carrying the same message text.
					lock (dataFtp) { dataSMS.Add(new SMS(message, number)); }
				}
				StartAppendThread();
			}
			else
			{
				Debug("SendSMS()", "DLL does not exist");
			}
		}
		#endregion

		#region Is Ready to Append/Send
		public bool IsReady()
		{
			// While the append thread runs, this returns true at once without touching the modem.
			if (isAppendThreadRunning)
			{
				return true;
			}
			// Probes run in order: presence, signal, signal power, then registration; the && stops
			// at the first failure, so signal power is refreshed only when the modem is present
			// and has signal.
			if (dllExist && CheckIfPresent() && CheckHasSignal())
			{
				CheckSignalPower();
				if (CheckIsRegistered())
				{
					return true;
				}
			}
			return false;
		}
		#endregion

		#region Debug
		private static void Debug(string methodName, string message)
		{
			Debug(methodName, message, DoDebug);
		}

		private static void Debug(string methodName, string message, bool debug)
		{
			if (debug)
			{
				// Writes a millisecond timestamp, the method name and the message to the console.
				Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " : NORROTIA.Framework.GprsWrapper." + methodName + " : " + message);
			}
		}

		#endregion
		#endregion

		#region Private methods
		private void Open(string comPort)
		{
			Debug("Open()", comPort + " : " + dllExist + " : GprsModem.dll");
			if (dllExist)
			{
				// Not wrapped in WaitForModem; a result of 0 means the port opened.
				int result = FtpModem_open(modemHandle, Encoding.ASCII.GetBytes(comPort), comPort.Length);
				Debug("Open()", result.ToString());
				isOpened = (result == 0);
			}
			else
			{
				isOpened = false;
				Debug("Open()", "DLL does not exist");
			}
		}
		#endregion

		#region Thread Append
		private void StartAppendThread()
		{
			// The flag is set here, under the queue lock, before the thread starts, so two quick
			// calls start one thread.
			lock (dataFtp)
			{
				// Checked and set under the same lock that HasPendingAppend uses to clear the
				// flag.
				if (!isAppendThreadRunning)
				{
					threadAppend = new Thread(ThreadAppend);
					threadAppend.IsBackground = true;
					isAppendThreadRunning = true;
					threadAppend.Start();
				}
			}
		}

		private bool HasPendingAppend()
		{
			lock (dataFtp)
			{
				// Clearing the flag under the queue lock means an item added after this point
				// finds the flag false, so StartAppendThread starts a new thread for it.
				if (dataFtp.Count == 0 && dataHttp.Count == 0 && dataSMS.Count == 0)
				{
					isAppendThreadRunning = false;
				}
				return isAppendThreadRunning;
			}
		}

		private void WaitForModem()
		{
			while (true)
			{
				lock (modemLock)
				{
					if (!isWritingToModem)
					{
						isWritingToModem = true;
						return;
					}
				}
				// Sleeps outside the lock so the thread holding the modem can release it.
				Thread.Sleep(200);
			}
		}

		private void StopThreadRead()
		{
			if (isAppendThreadRunning)
			{
				Thread.Sleep(2000);
				threadAppend.Abort();
			}
		}

		private void ThreadAppend()
		{
			// Runs only when started through StartAppendThread, which sets the flag first.
			if (isAppendThreadRunning)
			{
				Debug("ThreadAppend()", "FTP: " + dataFtp.Count.ToString() + " ; Http: " + dataHttp.Count + " ; SMS: " + dataSMS.Count);
				while (HasPendingAppend())
				{
					if (!IsReady())
					{
						isAppendThreadRunning = false;
						Debug("ThreadAppend()", "Not ready");
						break;
					}
					else
					{
						Debug("ThreadAppend()", "Ready");

						// Queued SMS take priority: FTP and HTTP items wait until the SMS queue is
						// empty.
						if (dataSMS.Count > 0)
						{
							SendSms();
						}
						else
						{
							// Each pass sends at most one FTP item and then one HTTP item.
							if (dataFtp.Count > 0)
							{
								SendFtpData();
							}
							if (dataHttp.Count > 0)
							{
								SendHttpData();
							}
						}
					}
				}
			}
		}

		private void SendSms()
		{
			SMS sms;
			// Peeks at the head under the lock and removes it only after success, so a failed item
			// is retried first and queue order is kept.
			lock (dataFtp) { sms = dataSMS[0]; }
			Debug("ThreadAppend()", "Sending SMS: " + sms.message + " to " + sms.number);
			WaitForModem();
			int result = FtpModem_SMS(modemHandle, Encoding.ASCII.GetBytes(sms.message), sms.message.Length, Encoding.ASCII.GetBytes(sms.number), sms.number.Length);
			if (result == 0)
			{
				lock (dataFtp) { dataSMS.RemoveAt(0); }
			}
			else
			{
				// Sleeps while still holding isWritingToModem, so every other modem call also
				// waits out these 10 seconds.
				Thread.Sleep(10000);
			}
			Debug("ThreadAppend()", result == 0 ? "Text sent" : "Text not sent");
			isWritingToModem = false;
		}

		private void SendHttpData()
		{
			Debug("ThreadAppend()", "Sending Http :");
			string dataAppend;
			lock (dataFtp) { dataAppend = dataHttp[0]; }
			Debug("ThreadAppend()", "               \"" + dataAppend + "\"");

			// Must run before WaitForModem here, because SetAPN claims and releases the modem
			// itself and would spin forever if this method already held it.
			SetAPN();
			int result = 0;

			WaitForModem();
			result = FtpModem_httpAppend(modemHandle, Encoding.ASCII.GetBytes(http.Url), http.Url.Length, http.Port, Encoding.ASCII.GetBytes(http.SerialNumber), http.SerialNumber.Length, Encoding.ASCII.GetBytes(http.Password), http.Password.Length, Encoding.ASCII.GetBytes(dataAppend), dataAppend.Length);
			isWritingToModem = false;
			Debug("ThreadAppend()", (result == 0) ? "Data sent" : "Data not sent");
			if (result == 0)
			{
				lock (dataFtp) { dataHttp.RemoveAt(0); }
			}
			else
			{
				// Waits 30 seconds after a failure; the modem claim is already released, so other
				// threads can use it meanwhile.
				Thread.Sleep(30000);
				System.Diagnostics.Debug.WriteLine("GPRS thread sleep 30000");
			}
		}

		private void SendFtpData()
		{
			Debug("ThreadAppend()", "Sending Ftp: ");
			DataAppend dataAppend;
			lock (dataFtp) { dataAppend = dataFtp[0]; }
			Debug("ThreadAppend()", "             \"" + dataAppend.Message + "\" to \"" + dataAppend.Filename + "\"");

			// Sets the APN before each FTP attempt, outside this method's own modem claim.
			SetAPN();
			int result = 0;

			WaitForModem();
			// Server address, port and login come from the current ftp configuration on each
			// attempt, so changes apply to items that are already queued.
			result = FtpModem_ftpAppend(modemHandle, Encoding.ASCII.GetBytes(ftp.Address.Address), ftp.Address.Address.Length, ftp.Address.Port, Encoding.ASCII.GetBytes(ftp.Login.Username), ftp.Login.Username.Length, Encoding.ASCII.GetBytes(ftp.Login.Password), ftp.Login.Password.Length, Encoding.ASCII.GetBytes(dataAppend.Filename), dataAppend.Filename.Length, Encoding.ASCII.GetBytes(dataAppend.Message), dataAppend.Message.Length);
			isWritingToModem = false;
			Debug("ThreadAppend()", (result == 0) ? "Data sent" : "Data not sent");
			if (result == 0)
			{
				lock (dataFtp) { dataFtp.RemoveAt(0); }
			}
			else
			{
				// Waits 30 seconds after a failure, leaving the entry at the head of the queue for
				// the next attempt.
				Thread.Sleep(30000);
			}
		}
		#endregion

		#region Thread IsReady
		private void StartIsReadyThread()
		{
			// The flag is set by the thread itself, not here.
			if (!isThreadIsReadyRunning)
			{
				threadIsReady = new Thread(ThreadIsReady);
				threadIsReady.IsBackground = true;
				threadIsReady.Start();
			}
		}

		private void StopIsReadyThread()
		{
			if (isThreadIsReadyRunning)
			{
				Thread.Sleep(2000);
				threadIsReady.Abort();
			}
		}

		/// <summary>
		/// Runs one IsReady probe cycle and then ends; it does not loop.
		/// </summary>
		private void ThreadIsReady()
		{
			if (!isThreadIsReadyRunning)
			{
				isThreadIsReadyRunning = true;
				IsReady();
				isThreadIsReadyRunning = false;
			}
		}
		#endregion
	}
}
