/*
 * Sends byte packets over SPI and returns the reply, choosing a back end by platform. On Windows
 * CE it calls the native SPI library through P/Invoke, copying the library into \Windows once
 * before opening the port. On a Toradex board it bypasses SPI and maps each command onto I2C DAC
 * writes and ADC reads in DecodeFunction. Off Windows CE, Initialize and Close report success and
 * Send returns two zero bytes. DAC1 stays null until Initialize runs on Toradex.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Diagnostics;
using NORROTIA.Framework.Wrapper.DAC;
using NORROTIA.Framework.Wrapper.I2C;
using System.IO;

namespace NORROTIA.Framework.Wrapper
{
    public class SPI
    {
        private const string SpiDllPath = "NORROTIA.USI.SPI.dll";

        private static bool spiDllCopied;

        [DllImport(SpiDllPath)]
        private static extern bool ConfigureSPI(byte port);

        [DllImport(SpiDllPath)]
        private static extern bool OpenSPI(byte port);

        [DllImport(SpiDllPath)]
        private static extern bool CloseSPI();

        [DllImport(SpiDllPath)]
        private static extern uint SpiTransaction(IntPtr pointerToBuffer, int numberOfBytes);

        /// <summary>
        /// SPI initialization.
        /// </summary>
        public static bool Initialize(byte port)
        {
            if (IsCe())
            {
                if (Toolbox.IsToradex())
                {
                    I2CWrapper.I2CInitialized();
                    DAC1 = new DACControler();
                    return true;
                }
                else
                {
                    if (!spiDllCopied)
                    {
                        // Overwrites any existing copy; the flag keeps later Initialize calls,
                        // such as from Reset, from copying again in the same process.
                        File.Copy(Toolbox.GetCurrentDirectory() + "\\NORROTIA.USI.SPI.dll", "\\Windows\\NORROTIA.USI.SPI.dll", true);
                        spiDllCopied = true;
                    }

                    return OpenSPI(port) && ConfigureSPI(port);
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// SPI buffer should be flushed first.
        /// </summary>
        public static bool Close(byte port)
        {
            if (IsCe())
                return CloseSPI();
            else
                return true;
        }

        public static DACControler DAC1;
        public static DACControler DAC2 = new DACControler();

        public static byte[] Send(byte port, byte[] packet)
        {
            Debug.WriteLine("Send SPI command... " + port.ToString() + " " + BitConverter.ToString(packet));
            if (IsCe())
            {
                if (Toolbox.IsToradex())
                {
                    return DecodeFunction(port, packet);
                }
                else
                {
                    int packetLength = packet.Length;
                    byte[] readbuf = new byte[packetLength];
                    bool continueLoop = false;
                    int n = 0;
                    // The body runs once, as continueLoop is set at its end; the counter would
                    // stop it after ten passes.
                    while (!continueLoop && n++ < 10)
                    {
                        // The same unmanaged buffer carries the packet out and is copied back as
                        // the reply, so readbuf has the packet's length.
                        IntPtr pointerToBuffer = Marshal.AllocHGlobal(packetLength);

                        Marshal.Copy(packet, 0, pointerToBuffer, packetLength);
                        SpiTransaction(pointerToBuffer, packetLength);
                        Marshal.Copy(pointerToBuffer, readbuf, 0, packetLength);

                        Marshal.FreeHGlobal(pointerToBuffer);
                        continueLoop = true;
                    }
                    return readbuf;
                }
            }
            else
            {
                return new byte[2];
            }
        }

        /// <summary>
        /// Closes, waits 10 ms, reopens and waits another 10 ms. On Toradex, Close still calls
        /// CloseSPI, while Initialize takes the I2C path and creates a new DAC1.
        /// </summary>
        public static void Reset(byte port)
        {
            Close(port);
            Thread.Sleep(10);
            Initialize(port);
            Thread.Sleep(10);
            Debug.WriteLine("Reset SPI command");
        }

        /// <summary>
        /// Sends 0xF0 0x00 on port 3 and expects the reply 1, 35; off Windows CE the zero reply
        /// makes this false.
        /// </summary>
        public bool IsWorking()
        {
            byte[] result = Send(3, new byte[2] { 0xF0, 0x00 });
            return result[0] == 1 && result[1] == 35;
        }

        /// <summary>
        /// Counts as Windows CE only when "CE" appears after the first character of the OS version
        /// string.
        /// </summary>
        private static bool IsCe()
        {
            return Environment.OSVersion.ToString().IndexOf("CE") > 0;
        }

        /// <summary>
        /// port is not used. command[1] picks the action and command[2] is the DAC low byte, so DAC
        /// commands need three bytes. DAC writes and unknown codes return two zero bytes.
        /// </summary>
        public static byte[] DecodeFunction(byte port, byte[] command)
        {
            Debug.WriteLine("Toradex:");
            byte dac1write = 0x55;
            byte dac2write = 0x65;
            byte adc1read = 0x15;
            byte adc2read = 0x25;
            byte adc3read = 0x35;
            byte adc4read = 0x45;
            byte temp;

            byte[] DACValue = new byte[2];
            byte[] adcValue = new byte[2];

            if ((command[1] ^ dac1write) == 0)
            {
                temp = DAC1.DAC1;
                // XOR with the address gives the high byte: 0x55 XOR 0x60 is 0x35, and for DAC2
                // below, 0x65 XOR 0x61 is 0x04.
                DACValue[0] = (byte)(command[1] ^ temp);
                DACValue[1] = command[2];
                Debug.WriteLine("DAC write {0}", temp.ToString());
                DAC1.DAC_WriteData(temp, DACValue);
            }
            if ((command[1] ^ dac2write) == 0)
            {
                temp = DAC2.DAC2;
                DACValue[0] = (byte)(command[1] ^ temp);
                DACValue[1] = command[2];
                Debug.WriteLine("DAC write {0}", BitConverter.ToString(DACValue));
                // Goes through the DAC1 instance but to address 0x61; DAC_WriteData uses only the
                // address passed, though DAC1 must already exist.
                DAC1.DAC_WriteData(temp, DACValue);
            }
            if ((command[1] ^ adc1read) == 0)
            {
                temp = 0;
                Debug.WriteLine("ADC1 write {0}", temp.ToString());
                // The value is packed MSB-first, like the SPI reply.
                adcValue = ToMsbFirst((int)ADCWrapper.ADCReadData(temp));
            }
            if ((command[1] ^ adc2read) == 0)
            {
                temp = 1;
                Debug.WriteLine("ADC2 write {0}", temp.ToString());
                adcValue = ToMsbFirst((int)ADCWrapper.ADCReadData(temp));
            }
            if ((command[1] ^ adc3read) == 0)
            {
                temp = 2;
                adcValue = ToMsbFirst((int)ADCWrapper.ADCReadData(temp));
            }
            if ((command[1] ^ adc4read) == 0)
            {
                temp = 3;
                adcValue = ToMsbFirst((int)ADCWrapper.ADCReadData(temp));
            }
            return adcValue;
        }

        /// <summary>
        /// Keeps the low 16 bits, high byte first: 0x0ABC becomes 0x0A, 0xBC.
        /// </summary>
        private static byte[] ToMsbFirst(int value)
        {
            return new byte[2] { (byte)(value >> 8), (byte)value };
        }
    }
}
