// Stand-in for a Ralvavik probe on a serial line: a Modbus RTU slave (functions 03, 06 and 16)
// with the registers both RalvavikWrappers (wrappers and inputs) use. The probe type follows the serial
// number's prefix (SN-PPHR pH, SN-PODO oxygen, SN-PNEP turbidity, SN-PC4E conductivity).
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace Devices
{
    /// <summary>
    /// Keeps the probe's whole register space as 0x10000 words, fills it in the constructor from
    /// the serial's prefix and the optional medium values, and answers Modbus RTU frames against it
    /// under one lock. A write to the start-measurement register starts a background thread that
    /// later stores the medium's values and each slot's status.
    /// </summary>
    public class Probe
    {
        private const int StartMeasurement = 0x01, FactoryReset = 0x02, PreviousCalibration = 0x03,
            Status = 0x52, Values = 0x53, Id = 0xA3, MeasurementTime = 0xA4, AverageLength = 0xAA,
            Description = 0x0D00, Serial = 0x0D10, Units = 0x0D22, Ranges = 0x0DE5;
        private const int UnderWay = 7, Ok = 0, OkOutOfSpec = 1, ImpossibleOutOfSpec = 4;

        private readonly ushort[] registers = new ushort[0x10000];
        private readonly float[] medium = new float[5];
        private readonly float[] ranges;
        private readonly bool[] used = new bool[5];
        private readonly object sync = new object();
        private byte address;

        public Probe(string serial, byte address, string values)
        {
            this.address = address;
            string[] units;
            string description;
            // Each type: what it measures in slots 0..4, their units and measurement ranges.
            if (serial.StartsWith("SN-PC4E"))
            {
                description = "C4E/Salinity/TDS/Temperature";
                units = new[] { "degC", "uS/cm", "g/kg", "mg/L", "" };
                ranges = new float[] { -10, 60, 0, 200000, 0, 60, 0, 133000, 0, 0 };
                medium[0] = 18.5f; medium[1] = 1250f; medium[2] = 0.6f; medium[3] = 812f;
            }
            else if (serial.StartsWith("SN-PNEP"))
            {
                description = "Nephelo/TU/Temperature";
                units = new[] { "degC", "NTU", "FNU", "mg/L", "" };
                ranges = new float[] { -10, 60, 0, 4000, 0, 4000, 0, 4500, 0, 0 };
                medium[0] = 16f; medium[1] = 12.5f; medium[2] = 12.1f; medium[3] = 30f;
            }
            else if (serial.StartsWith("SN-PODO"))
            {
                description = "OptOD/Temperature";
                units = new[] { "degC", "%Sat", "mg/L", "ppm", "" };
                ranges = new float[] { -10, 60, 0, 200, 0, 20, 0, 20, 0, 0 };
                medium[0] = 15f; medium[1] = 95.2f; medium[2] = 9.6f; medium[3] = 9.6f;
            }
            else
            {
                description = "pH/Redox/Temperature";
                units = new[] { "degC", "pH", "mV", "", "" };
                ranges = new float[] { -10, 60, 0, 14, -1000, 1000, 0, 0, 0, 0 };
                medium[0] = 21.5f; medium[1] = 7.02f; medium[2] = 245f;
            }
            if (values != null)
            {
                string[] parts = values.Split(',');
                for (int i = 0; i < parts.Length && i < 5; i++)
                {
                    medium[i] = float.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            for (int i = 0; i < 5; i++)
            {
                used[i] = units[i] != string.Empty;
                SetStatus(i, used[i] ? Ok : ImpossibleOutOfSpec);
            }
            SetText(Serial, 16, serial);
            SetText(Description, 16, description);
            StringBuilder allUnits = new StringBuilder();
            foreach (string unit in units)
            {
                allUnits.Append(unit.PadRight(6));
            }
            SetText(Units, 15, allUnits.ToString());
            for (int i = 0; i < ranges.Length; i++)
            {
                SetFloat(Ranges + 2 * i, ranges[i]);
            }
            registers[MeasurementTime] = 200;
            registers[AverageLength] = 1;
        }

        public void Run(string tty)
        {
            Program.Serve(tty, Answer);
        }

        /// <summary>One request frame in, the reply out (null: no reply).</summary>
        public byte[] Answer(byte[] request)
        {
            // Too short or a bad CRC: a slave keeps silent, as does one that is not addressed.
            if (request.Length < 8 || !CrcIsValid(request) || (request[0] != address && request[0] != 0))
            {
                Program.Log("ignored " + Program.Hex(request));
                return null;
            }
            bool broadcast = request[0] == 0;
            byte function = request[1];
            int start = (request[2] << 8) | request[3];
            int count = (request[4] << 8) | request[5];
            List<byte> reply = new List<byte> { request[0], function };
            lock (sync)
            {
                if (function == 0x03)
                {
                    if (count < 1 || count > 125)
                    {
                        return Exception(request, 3);
                    }
                    if (start + count > registers.Length)
                    {
                        return Exception(request, 2);
                    }
                    reply.Add((byte)(2 * count));
                    for (int i = start; i < start + count; i++)
                    {
                        reply.Add((byte)(registers[i] >> 8));
                        reply.Add((byte)registers[i]);
                    }
                    Program.Log("read " + start.ToString("X4") + " " + count);
                }
                else if (function == 0x06)
                {
                    Write(start, (ushort)count);
                    for (int i = 2; i < 6; i++)
                    {
                        reply.Add(request[i]);
                    }
                }
                else if (function == 0x10)
                {
                    // The Modbus specification allows a write-multiple quantity of only 1 to 123
                    // registers and answers exception 3 otherwise. This stub accepts any count
                    // whose byte count and frame length agree, including zero.
                    if (request.Length != 9 + 2 * count || request[6] != 2 * count)
                    {
                        return Exception(request, 3);
                    }
                    for (int i = 0; i < count; i++)
                    {
                        Write(start + i, (ushort)((request[7 + 2 * i] << 8) | request[8 + 2 * i]));
                    }
                    for (int i = 2; i < 6; i++)
                    {
                        reply.Add(request[i]);
                    }
                }
                else
                {
                    return Exception(request, 1);
                }
            }
            // Broadcast requests are carried out but get no reply. A broadcast read (function 03)
            // is also run and its reply dropped, whereas the Modbus specification allows broadcast
            // only for writes.
            if (broadcast)
            {
                return null;
            }
            reply.AddRange(Crc(reply.ToArray(), reply.Count));
            return reply.ToArray();
        }

        private void Write(int register, ushort value)
        {
            Program.Log("write " + register.ToString("X4") + " " + value.ToString("X4"));
            if (register == Id)
            {
                if (value >= 1 && value <= 247)
                {
                    address = (byte)value;
                    Program.Log("address " + value);
                }
                return;
            }
            registers[register] = value;
            if (register == StartMeasurement)
            {
                Measure(value);
            }
        }

        /// <summary>
        /// Starts measuring the slots whose bit is set: they read UnderWay for the measurement time,
        /// then the value of the medium (a steady one, so any averaging length gives it) and its
        /// status against the measurement range.
        /// </summary>
        private void Measure(ushort mask)
        {
            List<int> slots = new List<int>();
            for (int i = 0; i < 5; i++)
            {
                if ((mask & (1 << i)) != 0 && used[i])
                {
                    slots.Add(i);
                    SetStatus(i, UnderWay);
                }
            }
            int time = registers[MeasurementTime];
            new Thread(() =>
            {
                Thread.Sleep(time);
                lock (sync)
                {
                    foreach (int i in slots)
                    {
                        float value = medium[i];
                        SetFloat(Values + 2 * i, value);
                        bool inRange = ranges[2 * i] <= value && value <= ranges[2 * i + 1];
                        SetStatus(i, inRange ? Ok : OkOutOfSpec);
                    }
                }
                Program.Log("measured " + mask.ToString("X2"));
            }) { IsBackground = true }.Start();
        }

        private void SetStatus(int slot, int status)
        {
            int shift = 3 * slot;
            registers[Status] = (ushort)((registers[Status] & ~(7 << shift)) | (status << shift));
        }

        private void SetFloat(int register, float value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            registers[register] = (ushort)((bytes[3] << 8) | bytes[2]);
            registers[register + 1] = (ushort)((bytes[1] << 8) | bytes[0]);
        }

        private void SetText(int register, int count, string text)
        {
            string padded = text.PadRight(2 * count).Substring(0, 2 * count);
            for (int i = 0; i < count; i++)
            {
                registers[register + i] = (ushort)((padded[2 * i] << 8) | padded[2 * i + 1]);
            }
        }

        private static byte[] Exception(byte[] request, byte code)
        {
            Program.Log("exception " + code + " " + Program.Hex(request));
            if (request[0] == 0)
            {
                return null;
            }
            byte[] reply = { request[0], (byte)(request[1] | 0x80), code, 0, 0 };
            byte[] crc = Crc(reply, 3);
            reply[3] = crc[0];
            reply[4] = crc[1];
            return reply;
        }

        private static bool CrcIsValid(byte[] frame)
        {
            byte[] crc = Crc(frame, frame.Length - 2);
            return crc[0] == frame[frame.Length - 2] && crc[1] == frame[frame.Length - 1];
        }

        /// <summary>Modbus CRC-16 (polynomial 0xA001, start 0xFFFF), low byte first.</summary>
        private static byte[] Crc(byte[] data, int length)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
