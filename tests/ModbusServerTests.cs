using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Framework.Server.Modbus.MSP430;
using NORROTIA.Framework.Server.Modbus.TCPIP;

namespace Tests
{
    [TestClass]
    public class ModbusServerTests
    {
        [TestMethod, Timeout(60000)]
        public void TcpServerAnswersReadsOfWhatWasPublished()
        {
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so the server can take it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            Server server = new Server(port);
            // 1234 is 0x04D2 and -2 is 0xFFFE, the bytes expected in the read reply.
            server.SetHoldingRegister(10, (short)1234, (short)-2);
            server.SetCoil(0, true, false, true);
            server.Start();
            try
            {
                using (TcpClient client = Connect(server.Ipaddress, port))
                {
                    NetworkStream stream = client.GetStream();
                    // The header echoes transaction 1 with length 7: unit, function, byte count
                    // and four data bytes.
                    CollectionAssert.AreEqual(new byte[] { 0, 1, 0, 0, 0, 7, 1, 3, 4, 0x04, 0xD2, 0xFF, 0xFE },
                        Ask(stream, 1, 3, 10, 2));
                    // The coils true, false, true are packed lowest bit first: 0b101 = 0x05.
                    CollectionAssert.AreEqual(new byte[] { 0, 2, 0, 0, 0, 4, 1, 1, 1, 0x05 }, Ask(stream, 2, 1, 0, 3));
                    // A register never published, and a function the server does not offer.
                    CollectionAssert.AreEqual(new byte[] { 0, 3, 0, 0, 0, 3, 1, 0x83, 2 }, Ask(stream, 3, 3, 11, 2));
                    CollectionAssert.AreEqual(new byte[] { 0, 4, 0, 0, 0, 3, 1, 0x85, 1 }, Ask(stream, 4, 5, 0, 1));

                    // An extra command (protocol 01 00) is handed to the server's subscriber.
                    File.WriteAllText("extract.txt", "abc");
                    server.ExtraCommand += (sender, e) => server.SendFiles(e, new[] { "extract.txt" });
                    byte[] extra = { 0, 5, 1, 0, 0, 2, 1, 0x41 };
                    stream.Write(extra, 0, extra.Length);
                    // TCP may split the reply, so reading loops until all 16 bytes have come.
                    byte[] files = new byte[16];
                    for (int read = 0; read < files.Length; )
                    {
                        read += stream.Read(files, read, files.Length - read);
                    }
                    // The reply echoes transaction 5 and protocol 01 00, then carries 1, the
                    // file's length 3 as 3, 0, 0, 0, and its bytes.
                    CollectionAssert.AreEqual(new byte[] { 0, 5, 1, 0, 0, 3, 1, 0x41, 1, 3, 0, 0, 0, (byte)'a', (byte)'b', (byte)'c' }, files);
                }

                // The CSV line gives the address, the value and the value's two bytes in hex.
                server.ExtractHoldingRegister("holding.csv", 10);
                StringAssert.Contains(File.ReadAllText("holding.csv"), "10,1234,04,D2");
            }
            finally
            {
                // Stopping in finally frees the port even when an assertion fails.
                server.Stop();
            }
        }

        [TestMethod, Timeout(60000)]
        public void Msp430StartsAgainAfterAFailedHandshake()
        {
            StandIns.SerialLine("COM2");
            ModbusServerMSP430 bridge = new ModbusServerMSP430("COM2", 1);
            var silent = StandIns.AnswerOnce("COM2", r => null);
            // The silent answerer sends no reply, so the handshake fails; waiting for it frees
            // COM2.dev before the next answerer opens it.
            Assert.IsFalse(bridge.Start());
            silent.Wait();

            // Echoing the request's third byte twice between 0x55 and 0xAA is taken as a good
            // handshake.
            var started = StandIns.AnswerOnce("COM2", r => new byte[] { 0x55, r[2], r[2], 0xAA });
            Assert.IsTrue(bridge.Start());
            started.Wait();
            bridge.Stop();
        }

        private static TcpClient Connect(IPAddress address, int port)
        {
            // Retries every 100 ms, up to 51 attempts, while the server may not yet be listening;
            // the last failure is rethrown.
            for (int i = 0; ; i++)
            {
                try
                {
                    return new TcpClient(address.ToString(), port);
                }
                catch (SocketException)
                {
                    if (i == 50)
                    {
                        throw;
                    }
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>One Modbus/TCP request (unit 1, quantity at [10..11]) and its reply.</summary>
        private static byte[] Ask(NetworkStream stream, byte transaction, byte function, byte address, byte quantity)
        {
            // MBAP header: transaction, protocol 0, and length 6 for the six bytes from the unit
            // on; then unit 1, function, start address and quantity, each big-endian with a high
            // byte of 0.
            byte[] request = { 0, transaction, 0, 0, 0, 6, 1, function, 0, address, 0, quantity };
            stream.Write(request, 0, request.Length);
            stream.ReadTimeout = 5000;
            byte[] buffer = new byte[260];
            // One Read takes the whole reply; 260 bytes is the largest Modbus/TCP frame.
            int count = stream.Read(buffer, 0, buffer.Length);
            Array.Resize(ref buffer, count);
            return buffer;
        }

        [TestMethod, Timeout(60000)]
        public void Msp430BridgeStartsWritesAndStops()
        {
            StandIns.SerialLine("COM2");
            using (StandIns.Device msp430 = StandIns.Start("msp430", "COM2.dev"))
            {
                ModbusServerMSP430 bridge = new ModbusServerMSP430("COM2", 1);
                Assert.IsTrue(bridge.Start());
                Assert.IsTrue(bridge.IsRunning);
                Assert.IsTrue(bridge.WriteHoldingRegister(16, 1.5f, -250.25f));
                Assert.IsTrue(bridge.ChangeSlaveID(5));
                Assert.IsTrue(bridge.ConfigServer(1, 3, 8, 2, 1));
                Assert.IsTrue(bridge.Stop());
                Assert.IsFalse(bridge.IsRunning);

                Assert.IsTrue(msp430.WaitFor("stop"));
                StringAssert.Contains(msp430.Output, "start");
                StringAssert.Contains(msp430.Output, "write 16 1.5 -250.25");
                StringAssert.Contains(msp430.Output, "address 5");
                StringAssert.Contains(msp430.Output, "config 01 03 08 02 01");
            }
        }

        [TestMethod, Timeout(60000)]
        public void Msp430WriteFailsOnAWrongChecksumOrNoAnswer()
        {
            StandIns.SerialLine("COM2");
            ModbusServerMSP430 bridge = new ModbusServerMSP430("COM2", 1);
            var started = StandIns.AnswerOnce("COM2", r => new byte[] { 0x55, r[2], r[2], 0xAA });
            Assert.IsTrue(bridge.Start());
            CollectionAssert.AreEqual(new byte[] { 0x55, 0, 0, 0xAA }, started.Result);

            var written = StandIns.AnswerOnce("COM2", r => new byte[] { 0x55, r[r.Length - 2], 0, 0xAA });
            // The reply carries the request's checksum and then 0 instead of one byte twice, so
            // the write is refused.
            Assert.IsFalse(bridge.WriteHoldingRegister(4, 2f));
            // 55, command 2, address 00 04, 4 bytes, 2.0 big-endian, sum, AA.
            CollectionAssert.AreEqual(new byte[] { 0x55, 2, 0, 4, 4, 0x40, 0, 0, 0, 0x4A, 0xAA }, written.Result);

            var silent = StandIns.AnswerOnce("COM2", r => null);
            // With no answer the command fails; waiting lets the answerer close the port before
            // Stop.
            Assert.IsFalse(bridge.ChangeSlaveID(3));
            silent.Wait();
            bridge.Stop();
        }
    }
}
