// Stand-ins for the devices and hosts that the Modbus server, the wrappers and the inputs talk to, in one console program:
//   Devices.exe probe <tty> [serial] [address] [v0,v1,...]  a Ralvavik probe, Modbus RTU slave
//   Devices.exe msp430 <tty>                                the MSP430 co-processor (55 cmd ... sum AA)
//   Devices.exe smtp [port]                                 an SMTP peer on 127.0.0.1 (default 25)
// Each prints what it receives on standard output, one line an event, and runs until killed.
using System;
using System.Globalization;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;

namespace Devices
{
    public static class Program
    {
        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        public static int Main(string[] args)
        {
            // A pseudo-terminal has no modem lines and no line settings: Mono 6.8's SerialPort
            // sets both on Open and fails there (TIOCMGET: ENOTTY; parity: EINVAL), so those two
            // calls are answered by isatty.
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libMonoPosixHelper.so", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_attributes", "libMonoPosixHelper.so", "isatty");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            if (args.Length >= 2 && args[0] == "probe")
            {
                new Probe(args.Length > 2 ? args[2] : "SN-PPHR-0001",
                          args.Length > 3 ? byte.Parse(args[3]) : (byte)1,
                          args.Length > 4 ? args[4] : null).Run(args[1]);
            }
            else if (args.Length >= 2 && args[0] == "msp430")
            {
                new Msp430().Run(args[1]);
            }
            else if (args.Length >= 1 && args[0] == "smtp")
            {
                new SmtpPeer().Run(args.Length > 1 ? int.Parse(args[1]) : 25);
            }
            else
            {
                Console.Error.WriteLine("usage: Devices.exe probe <tty> [serial] [address] [v0,v1,...] | msp430 <tty> | smtp [port]");
                return 2;
            }
            return 0;
        }

        public static void Log(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }

        /// <summary>
        /// Opens the device end of a serial line and hands each frame to <paramref name="frame"/>:
        /// a frame is the bytes that arrive without a pause of 15 ms (a silent line ends it, as in
        /// Modbus RTU). The reply returned, if any, is written back at once.
        /// </summary>
        public static void Serve(string tty, Func<byte[], byte[]> frame)
        {
            using (SerialPort port = new SerialPort(tty, 9600, Parity.None, 8, StopBits.One))
            {
                port.Open();
                // Bytes left on the line from before this start are no request to this device.
                port.DiscardInBuffer();
                Log("ready " + tty);
                while (true)
                {
                    if (port.BytesToRead == 0)
                    {
                        Thread.Sleep(5);
                        continue;
                    }
                    System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
                    int quiet = 0;
                    while (quiet < 3)
                    {
                        if (port.BytesToRead > 0)
                        {
                            byte[] chunk = new byte[port.BytesToRead];
                            int n = port.Read(chunk, 0, chunk.Length);
                            for (int i = 0; i < n; i++)
                            {
                                bytes.Add(chunk[i]);
                            }
                            quiet = 0;
                        }
                        else
                        {
                            Thread.Sleep(5);
                            quiet++;
                        }
                    }
                    byte[] reply = frame(bytes.ToArray());
                    if (reply != null)
                    {
                        port.Write(reply, 0, reply.Length);
                    }
                }
            }
        }

        public static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", " ");
        }
    }
}
