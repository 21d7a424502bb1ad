/*
 * Drives a GPRS modem through a native library to append text to files on an FTP server. Where
 * Toolbox.IsWindowsCe() is false, it writes the same text to local files instead. The constructor
 * creates the native handle, opens the serial port, runs the presence, signal and registration
 * checks in turn, and starts a background thread that repeats IsReady every five seconds.
 * FtpAppend queues messages, and a second background thread sends them one at a time, retrying
 * failures. Every native call except create, open and destroy sits between WaitForModem and a
 * reset of isWritingToModem, so both threads and public callers take turns on the handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

namespace NORROTIA.Framework.Wrapper.Cloud
{
    public class ModemCloudWrapper : IDisposable
    {
        const string DllPath = "GprsModem.dll";
        
        /// <summary>
        /// Opaque handle returned by FtpModem_Create; it is passed to every native call and
        /// released only in Dispose.
        /// </summary>
        IntPtr modemHandle;

        ConfigurationGprs gprs;
        ConfigurationFtp ftp;

        /// <summary>
        /// Set once in the constructor from Toolbox.IsWindowsCe(). Every public operation branches
        /// on it, taking the native path when it is true and a fallback when it is false.
        /// </summary>
        bool dllExist = false;

        #region Dll import

        [DllImport(DllPath, EntryPoint = "ftpModem_Create")]
        private static extern IntPtr FtpModem_Create();

        [DllImport(DllPath, EntryPoint = "ftpModem_Destroy")]
        private static extern void FtpModem_Destroy(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_open")]
        private static extern int FtpModem_open(IntPtr modemHandle, String serialDevice);

        [DllImport(DllPath, EntryPoint = "ftpModem_setAPN")]
        private static extern int FtpModem_setAPN(IntPtr modemHandle, byte[] apn, int apn_Length, byte[] user, int user_Length, byte[] password, int password_Length);

        [DllImport(DllPath, EntryPoint = "ftpModem_isPresent")]
        private static extern int FtpModem_isPresent(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_hasSignal")]
        private static extern int FtpModem_hasSignal(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_getSignal")]
        private static extern int FtpModem_getSignal(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_waitFoRegistered")]
        private static extern int FtpModem_waitFoRegistered(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_resetModem")]
        private static extern int FtpModem_resetModem(IntPtr modemHandle);

        [DllImport(DllPath, EntryPoint = "ftpModem_ftpAppend")]
        private static extern int FtpModem_ftpAppend(IntPtr modemHandle,
            byte[] ftpServer, int ftpServer_Length,
            int ftpServerPort,
            byte[] ftpUsername, int ftpUsername_Length,
            byte[] ftpPassword, int ftpPassword_Length,
            byte[] ftpFilename, int ftpFilename_Length,
            byte[] ftpAppendString, int ftpAppendString_Length);
        #endregion

        /// <summary>
        /// Read and written under the dataAppends lock in StartAppendThread and HasPendingAppend.
        /// It stays true from thread start until the queue is found empty or the modem is not
        /// ready, so StartAppendThread starts a new sender only after the previous one has cleared
        /// it.
        /// </summary>
        bool isAppendThreadRunning;

        Thread threadAppend;

        bool isOpened;
        bool isPresent;
        bool hasSignal;
        bool isRegistered;
        /// <summary>
        /// Busy flag that WaitForModem claims under modemLock; the caller clears it right after its
        /// native call returns. If a caller never cleared it, every later WaitForModem would spin
        /// forever.
        /// </summary>
        bool isWritingToModem;
        readonly object modemLock = new object();
        //Simple mutex to prevent any writing operations to be called while Modem DLL is writing data or busy
        Thread threadIsReady;
        bool isThreadIsReadyRunning;

        /// <summary>
        /// Queue of pending appends in arrival order. The sender reads index 0 and removes it only
        /// after a successful send; additions and removals take lock(dataAppends).
        /// </summary>
        List<DataAppend> dataAppends = new List<DataAppend>();

        int signalPower;

        /// <summary>
        /// comport becomes the device name "COM" + comport + ":", so 3 gives "COM3:". Each check
        /// runs only when the previous one succeeded, so a port that fails to open leaves
        /// isPresent, hasSignal and isRegistered false. The IsReady thread is started even then.
        /// </summary>
        public ModemCloudWrapper(int comport,ConfigurationGprs gprs,ConfigurationFtp ftp)
        {
            this.gprs = gprs;
            this.ftp = ftp;

            Debug("ModemCloudWrapper()");
            if(Toolbox.IsWindowsCe())
            {
                // On Windows CE, the native library is copied from the application directory into
                // \Windows when it is not already there, before the first native call.
                if (!System.IO.File.Exists("\\Windows\\GprsModem.dll"))
                {
                    System.IO.File.Copy(Toolbox.GetCurrentDirectory() + "\\GprsModem.dll", "\\Windows\\GprsModem.dll");
                }
            }
            // This is an assignment inside the condition: dllExist takes the result of
            // IsWindowsCe(), and the branch follows it.
            if(dllExist = Toolbox.IsWindowsCe())
            {
                modemHandle = FtpModem_Create();
                Debug("Open()");
                Open("COM" + comport + ":");
                Debug(isOpened.ToString());

                if (isOpened)
                {
                    Debug("CheckIfPresent()");
                    CheckIfPresent();
                    Debug(isPresent.ToString());
                    if (isPresent)
                    {
                        Debug("CheckHasSignal()");
                        CheckHasSignal();
                        Debug(hasSignal.ToString());

                        if (hasSignal)
                        {
                            Debug("CheckIsRegistered()");
                            CheckIsRegistered();
                            Debug(isRegistered.ToString());
                        }
                    }
                }
                StartIsReadyThread();
            }
            else
            {
                Debug("DLL does not exist");
            }
            
            
        }



        private static void Debug(string message)
        {
            Console.WriteLine(System.DateTime.Now.ToString("HH:mm:ss.fff") + " : " + message);
        }

        /// <summary>
        /// Polls every 200 ms, outside the lock, until it can claim isWritingToModem. It returns
        /// holding the claim, so the caller owns the modem until it sets the flag back to false.
        /// </summary>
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
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Not wrapped in WaitForModem; it is private and called only from the constructor, before
        /// either background thread exists. Only a native result of 0 counts as opened.
        /// </summary>
        private void Open(string comPort)
        {
            Debug("Open(" + comPort + ")");

            if (dllExist)
            {
                int result = FtpModem_open(modemHandle, comPort);
                Debug(result.ToString());
                isOpened = (result == 0);
            }
            else
            {
                isOpened = false;
                Debug("DLL does not exist");
            }
        }

        /// <summary>
        /// The Check methods write these through the public setters, so a value set from outside
        /// lasts only until the next check.
        /// </summary>
        public bool IsPresent
        {
            get { return isPresent; }
            set {  isPresent = value; }
        }
        public bool HasSignal
        {
            get { return hasSignal; }
            set {  hasSignal = value; }
        }
        public int SignalPower
        {
            get { return signalPower; }
            set {  signalPower = value; }
        }


        public bool IsRegistered
        {
            get { return isRegistered; }
            set { isRegistered = value; }
        }

        #region Thread Append

        /// <summary>
        /// Starts a sender only when none is flagged as running. The check and the flag update
        /// share the queue lock with HasPendingAppend, so a message queued while the sender is
        /// finding the queue empty is either seen by that sender or starts a new thread.
        /// </summary>
        private void StartAppendThread()
        {
            lock (dataAppends)
            {
                if (!isAppendThreadRunning)
                {
                    threadAppend = new Thread(ThreadAppend);
                    threadAppend.IsBackground = true;
                    isAppendThreadRunning = true;
                    threadAppend.Start();
                }
            }
        }

        /// <summary>
        /// Called only from Dispose: waits two seconds, then aborts the sender and joins it.
        /// </summary>
        private void StopThreadRead()
        {
            if (isAppendThreadRunning)
            {
                Thread.Sleep(2000);
                threadAppend.Abort();
                threadAppend.Join();
            }
        }

        /// <summary>
        /// Clears isAppendThreadRunning in the same locked step that sees an empty queue, which
        /// lets StartAppendThread start a fresh sender afterwards.
        /// </summary>
        private bool HasPendingAppend()
        {
            lock (dataAppends)
            {
                if (dataAppends.Count == 0)
                {
                    isAppendThreadRunning = false;
                }
                return dataAppends.Count > 0;
            }
        }

        /// <summary>
        /// Runs on the sender thread. Each pass re-runs IsReady, reapplies the APN and sends the
        /// head of the queue; on failure it waits five seconds and retries the same message, so
        /// messages go out in queue order. When IsReady is false the thread ends, and the remaining
        /// entries stay queued until the next FtpAppend starts a new sender.
        /// </summary>
        private void ThreadAppend()
        {
            if (isAppendThreadRunning)
            {
                Debug("ThreadAppend() : " + dataAppends.Count);
                while (HasPendingAppend())
                {
				

                    if (!IsReady())
                    {
                        isAppendThreadRunning = false;
                        Debug("Not ready");
                        break;
                    }
                    else
                    {
                        Debug("Ready");
                    }
                    
                    DataAppend dataAppend;
                    // Peeks rather than dequeues: the message stays queued until the send returns
                    // 0.
                    lock (dataAppends) { dataAppend = dataAppends[0]; }

                    SetAPN();
                    Debug("Sending " + dataAppend.Message);
                    int result = 0;
                    
                    WaitForModem();
                    // Encoding.ASCII yields one byte per character, so each string's Length equals
                    // the length of its byte array.
                    result = FtpModem_ftpAppend(modemHandle,
                               System.Text.Encoding.ASCII.GetBytes(ftp.Address.Address), ftp.Address.Address.Length,
                               ftp.Address.Port,
                               System.Text.Encoding.ASCII.GetBytes(ftp.Login.Username), ftp.Login.Username.Length,
                               System.Text.Encoding.ASCII.GetBytes(ftp.Login.Password), ftp.Login.Password.Length,
                               System.Text.Encoding.ASCII.GetBytes(dataAppend.Filename), dataAppend.Filename.Length,
                               System.Text.Encoding.ASCII.GetBytes(dataAppend.Message), dataAppend.Message.Length);
                    isWritingToModem = false;
                    
                    Debug(result==0?"Data sent":"Data not sent");
                    if (result == 0)
                    {
                        lock (dataAppends) { dataAppends.RemoveAt(0); }
                    }
                    else
                    {
                        // Back-off before retrying the same message; it keeps retrying until a
                        // send succeeds or IsReady turns false.
                        Thread.Sleep(5000);
                    }
                    
                }

            }
        }
        #endregion

        public bool IsModemEnabled()
        {
            return dllExist;
        }
        /// <summary>
        /// Stops both threads, and joins them, before FtpModem_Destroy, so neither is still running
        /// when the handle is freed. Without the DLL nothing was created, so nothing is released.
        /// </summary>
        public void Dispose()
        {
            Debug("Dispose()");
            if (dllExist)
            {
                StopIsReadyThread();
                StopThreadRead();
                FtpModem_Destroy(modemHandle);
            }
        }
        /// <summary>
        /// Pushes the APN and its credentials from gprs. The result is only logged, so a failure
        /// here does not stop the append that follows it.
        /// </summary>
        public void SetAPN()
        {
            Debug("setAPN()");
            if (dllExist)
            {
                WaitForModem();

                    int result = FtpModem_setAPN(modemHandle,
                               System.Text.Encoding.ASCII.GetBytes(gprs.Apn), gprs.Apn.Length,
                               System.Text.Encoding.ASCII.GetBytes(gprs.Login.Username), gprs.Login.Username.Length,
                               System.Text.Encoding.ASCII.GetBytes(gprs.Login.Password), gprs.Login.Password.Length);
                    isWritingToModem = false;
                    
                    Debug(result.ToString());
                
            }
            else
            {
                Debug("DLL does not exist");
            }

        }

        #region Check

        /// <summary>
        /// Only a native return of 1 counts as present; any other value gives false.
        /// </summary>
        public bool CheckIfPresent()
        {
            Debug("isPresent()");
            if (dllExist)
            {
                WaitForModem();

                IsPresent = FtpModem_isPresent(modemHandle) == 1;
                isWritingToModem = false;
            }
            else
            {
                Debug("DLL does not exist");
                IsPresent = false;
            }
            return IsPresent;
        }
        /// <summary>
        /// Only a native return of 1 counts as having signal; any other value gives false.
        /// </summary>
        public bool CheckHasSignal()
        {
            Debug("hasSignal()");
            if (dllExist)
            {
                WaitForModem();

                HasSignal = FtpModem_hasSignal(modemHandle) == 1;
                isWritingToModem = false;
            }
            else
            {
                Debug("DLL does not exist");
                HasSignal = false;
            }
            return HasSignal;
        }
        /// <summary>
        /// Only a native return of 1 counts as registered. Without the DLL this reports true,
        /// whereas the presence and signal checks report false.
        /// </summary>
        public bool CheckIsRegistered()
        {
            Debug("waitForRegistered()");
            if (dllExist)
            {
                WaitForModem();

                IsRegistered = FtpModem_waitFoRegistered(modemHandle) == 1;
                isWritingToModem = false;
            }
            else
            {
                Debug("DLL does not exist");
                IsRegistered = true;
            }
            return IsRegistered;
        }
        /// <summary>
        /// Stores the raw native value in signalPower; without the DLL it stores -113.
        /// </summary>
        public void CheckSignalPower()
        {
            Debug("GetSignalPower()");
            int result = -113;
            if (dllExist)
            {
                WaitForModem();

                result = FtpModem_getSignal(modemHandle);
                isWritingToModem = false;
            }
            else
            {
                Debug("DLL does not exist");
            }
            signalPower = result;
        }
        #endregion

        /// <summary>
        /// The result is only logged. The cached state flags are left as they are until the next
        /// check refreshes them.
        /// </summary>
        public void ResetModem()
        {
            Debug("resetModem()");
            if (dllExist)
            {
                WaitForModem();

                int result = FtpModem_resetModem(modemHandle);
                isWritingToModem = false;
                Debug(result.ToString());
            }
            else
            {
                Debug("DLL does not exist");
            }
            
        }



        /// <summary>
        /// With the DLL, each element of message becomes its own queue entry for filename, and the
        /// method returns before anything is sent. Without it, the elements are appended in order
        /// with no separator to the local file filename, creating its directory first if needed;
        /// for example, ("a.txt", "x", "y") adds "xy".
        /// </summary>
        public void FtpAppend(string filename, params string[] message)
        {
            Debug("ftpAppend()");
            if (dllExist)
            {
                foreach (string item in message)
                {
                    lock (dataAppends) { dataAppends.Add(new DataAppend(filename, item)); }
                }
                StartAppendThread();
            }
            else
            {
                string directory = System.IO.Path.GetDirectoryName(filename);
                if(!string.IsNullOrEmpty(directory) && !System.IO.Directory.Exists(directory))
                {
                    System.IO.Directory.CreateDirectory(directory);
                }
                    
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename, true))
                {
                    foreach (string item in message)
                    {
                        sw.Write(item);
                    }
                }
                Debug("DLL does not exist");
            }
        }

        /// <summary>
        /// Is Present, IsRegistered, Has Signal
        /// </summary>
        public bool IsReady()
        {
            // The checks run in the order present, signal, signal power, registered, and stop at
            // the first false, so the later properties keep their previous values. Without the DLL
            // this returns false, even though CheckIsRegistered would report true there.
            if (dllExist)
            {
                if (CheckIfPresent() && CheckHasSignal())
                {
                    CheckSignalPower();
                    if (CheckIsRegistered())
                    {
                        return true;
                    }
                }
                return false;
            }
            return false;
            
        }

        #region Thread IsReady
        /// <summary>
        /// Guarded only by isThreadIsReadyRunning, which the thread itself sets once it begins
        /// running.
        /// </summary>
        private void StartIsReadyThread()
        {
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
                threadIsReady.Join();
            }
        }

        /// <summary>
        /// Polls IsReady every five seconds to keep the cached properties current. Nothing in this
        /// class sets the flag to false while the loop runs, so it ends only when StopIsReadyThread
        /// aborts it.
        /// </summary>
        private void ThreadIsReady()
        {
            if (!isThreadIsReadyRunning)
            {
                isThreadIsReadyRunning = true;
                while (isThreadIsReadyRunning)
                {
                    IsReady();
                    Thread.Sleep(5000);
                }
                isThreadIsReadyRunning = false;
            }
        }
        #endregion

        /// <summary>
        /// Immutable pair of target file name and text for one queued append.
        /// </summary>
        private struct DataAppend
        {
            string message;
            string filename;
            public DataAppend(string filename, string message)
            {
                this.message = message;
                this.filename = filename;
            }

            public string Message
            {
                get
                {
                    return message;
                }
            }
            public string Filename
            {
                get
                {
                    return filename;
                }
            }
        }
    }
}
