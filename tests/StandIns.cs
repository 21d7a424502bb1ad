using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace Tests
{
    /// <summary>
    /// Test helper: serial lines (socat pseudo-terminal pairs linked as NAME and NAME.dev in the
    /// working folder) and the device stand-ins of stubs/Devices, each started with a timeout and
    /// stopped by the test that started it.
    /// </summary>
    [TestClass]
    public class StandIns
    {
        private static readonly Dictionary<string, Process> lines = new Dictionary<string, Process>();

        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        /// <summary>
        /// A pseudo-terminal has no modem lines and no line settings: Mono 6.8's SerialPort sets
        /// both on Open and fails there (TIOCMGET: ENOTTY; parity: EINVAL), so those two calls are
        /// answered by isatty. Done before any test, as Mono binds each call once.
        /// </summary>
        [AssemblyInitialize]
        public static void AllowPseudoTerminals(TestContext context)
        {
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_signal", "libMonoPosixHelper.so", "isatty");
            mono_dllmap_insert(IntPtr.Zero, "MonoPosixHelper", "set_attributes", "libMonoPosixHelper.so", "isatty");
        }

        /// <summary>
        /// Opens a serial line NAME (the code's side) / NAME.dev (the device's side). A line stays
        /// for the whole run: the code keeps its ports open in static fields.
        /// </summary>
        public static void SerialLine(string name)
        {
            if (lines.ContainsKey(name) && !lines[name].HasExited && File.Exists(name) && File.Exists(name + ".dev"))
            {
                return;
            }
            if (lines.ContainsKey(name))
            {
                Stop(lines[name]);
            }
            File.Delete(name);
            File.Delete(name + ".dev");
            lines[name] = Process.Start(new ProcessStartInfo("timeout",
                "600 socat pty,raw,echo=0,link=" + name + " pty,raw,echo=0,link=" + name + ".dev") { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(name) && File.Exists(name + ".dev")); i++)
            {
                Thread.Sleep(50);
            }
            Assert.IsTrue(File.Exists(name + ".dev"), "socat made no " + name);
        }

        [AssemblyCleanup]
        public static void StopLines()
        {
            foreach (Process line in lines.Values)
            {
                Stop(line);
            }
            lines.Clear();
        }

        /// <summary>
        /// Ends a process started under timeout(1): TERM, which timeout hands on to its command.
        /// </summary>
        private static void Stop(Process process)
        {
            if (!process.HasExited)
            {
                Process.Start(new ProcessStartInfo("kill", process.Id.ToString()) { UseShellExecute = false }).WaitForExit();
                if (!process.WaitForExit(5000))
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Answers one request on the device side of a line with what <paramref name="answer"/>
        /// makes of it (null: no answer); the task ends with the request.
        /// </summary>
        public static Task<byte[]> AnswerOnce(string name, Func<byte[], byte[]> answer)
        {
            SerialPort port = new SerialPort(name + ".dev", 9600);
            port.Open();
            port.DiscardInBuffer();
            return Task.Run(() =>
            {
                using (port)
                {
                    // The request: what comes within 2 s, up to a 20 ms silence.
                    List<byte> request = new List<byte>();
                    for (int quiet = 0, wait = 0; wait < 400 && (request.Count == 0 || quiet < 4); wait++)
                    {
                        Thread.Sleep(5);
                        quiet++;
                        while (port.BytesToRead > 0)
                        {
                            request.Add((byte)port.ReadByte());
                            quiet = 0;
                        }
                    }
                    byte[] reply = answer(request.ToArray());
                    if (reply != null)
                    {
                        port.Write(reply, 0, reply.Length);
                        Thread.Sleep(100);
                    }
                    return request.ToArray();
                }
            });
        }

        /// <summary>A Modbus RTU frame: the bytes and their CRC.</summary>
        public static byte[] Frame(params byte[] bytes)
        {
            byte[] frame = new byte[bytes.Length + 2];
            bytes.CopyTo(frame, 0);
            NORROTIA.Crc16.CalculateCrc(bytes).CopyTo(frame, bytes.Length);
            return frame;
        }

        /// <summary>Starts stubs/Devices with these arguments and waits for it to be ready.</summary>
        public static Device Start(params string[] args)
        {
            return new Device(args);
        }

        public class Device : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder output = new StringBuilder();

            public Device(string[] args)
            {
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Devices.exe");
                process = Process.Start(new ProcessStartInfo("timeout", "120 mono " + exe + " " + string.Join(" ", args))
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true
                });
                process.OutputDataReceived += (sender, e) =>
                {
                    lock (output)
                    {
                        output.AppendLine(e.Data);
                    }
                };
                process.BeginOutputReadLine();
                Assert.IsTrue(WaitFor("ready"), "the stand-in did not start: " + Output);
            }

            public string Output
            {
                get
                {
                    lock (output)
                    {
                        return output.ToString();
                    }
                }
            }

            /// <summary>Waits up to 5 s for a line holding <paramref name="text"/>.</summary>
            public bool WaitFor(string text)
            {
                for (int i = 0; i < 100 && !Output.Contains(text); i++)
                {
                    Thread.Sleep(50);
                }
                return Output.Contains(text);
            }

            public void Dispose()
            {
                Stop(process);
            }
        }
    }
}
