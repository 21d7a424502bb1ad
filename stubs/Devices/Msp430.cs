// Stand-in for the MSP430 co-processor behind ModbusServerMSP430: it takes the frames
// 55 cmd payload sum AA (sum: 8-bit sum of cmd and payload) and answers 55 sent-sum own-sum AA,
// so equal sums mean the frame came through whole. Commands: 0 start, 1 stop, 2 write holding
// registers (address, byte count, big-endian floats), 3 change slave address, 4 config.
using System;
using System.Collections.Generic;

namespace Devices
{
    public class Msp430
    {
        private readonly Dictionary<int, float> holdingRegisters = new Dictionary<int, float>();
        private bool running;
        private byte slaveAddress = 1;

        public void Run(string tty)
        {
            Program.Serve(tty, Answer);
        }

        public byte[] Answer(byte[] frame)
        {
            if (frame.Length < 4 || frame[0] != 0x55 || frame[frame.Length - 1] != 0xAA)
            {
                Program.Log("ignored " + Program.Hex(frame));
                return null;
            }
            byte sum = 0;
            for (int i = 1; i < frame.Length - 2; i++)
            {
                sum += frame[i];
            }
            byte sent = frame[frame.Length - 2];
            if (sent == sum)
            {
                Execute(frame[1], frame, frame.Length - 4);
            }
            else
            {
                Program.Log("checksum " + sent.ToString("X2") + " != " + sum.ToString("X2"));
            }
            return new byte[] { 0x55, sent, sum, 0xAA };
        }

        /// <summary>Runs one command; its payload is frame[2 .. 2 + length - 1].</summary>
        private void Execute(byte command, byte[] frame, int payload)
        {
            switch (command)
            {
                case 0:
                    running = true;
                    Program.Log("start");
                    break;
                case 1:
                    running = false;
                    Program.Log("stop");
                    break;
                case 2:
                    int address = (frame[2] << 8) | frame[3];
                    int count = frame[4] / 4;
                    string line = "write " + address;
                    for (int i = 0; i < count && 5 + 4 * i + 3 < frame.Length - 2; i++)
                    {
                        int at = 5 + 4 * i;
                        float value = BitConverter.ToSingle(new byte[] { frame[at + 3], frame[at + 2], frame[at + 1], frame[at] }, 0);
                        holdingRegisters[address + 2 * i] = value;
                        line += " " + value.ToString("R");
                    }
                    Program.Log(line + (running ? string.Empty : " (stopped)"));
                    break;
                case 3:
                    slaveAddress = frame[2];
                    Program.Log("address " + slaveAddress);
                    break;
                case 4:
                    byte[] settings = new byte[payload];
                    Array.Copy(frame, 2, settings, 0, payload);
                    Program.Log("config " + Program.Hex(settings));
                    break;
                default:
                    Program.Log("unknown " + command);
                    break;
            }
        }
    }
}
