/*
 * Tests cover the wrapper layer and its forms: byte exchange shown in a label, a temperature table
 * converting ADC counts, probe detection and reading over a serial line, the Modbus master's reply
 * checks, FTP appends to a local file, the persisted SMS count, email sending, and three display
 * controls. StandIns provides the other ends: SerialLine prepares COM24, Start runs a process that
 * answers as a probe or an SMTP server, and AnswerOnce answers one request with bytes built by
 * Frame. Tests that touch static state, such as the relay LEDs and the simcard file, reset it
 * first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Framework.Wrapper;

namespace Tests
{
    [TestClass]
    public class WrapperTests
    {
        [TestMethod]
        public void TestFormSendsToSpiAndShowsTheReply()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Control label = form.Controls["label1"];
                ((Button)form.Controls["button1"]).PerformClick();
                Assert.AreEqual("00 : 00", label.Text);

                // Clearing the label first makes the next assertion depend on the send, not on
                // text left by the first click.
                label.Text = string.Empty;
                form.Controls["textBox1"].Text = "A021";
                ((Button)form.Controls["btSend"]).PerformClick();
                Assert.AreEqual("00 : 00", label.Text);
            }
        }

        [TestMethod]
        public void TemperatureTableConvertsBothWaysUpToItsLastEntry()
        {
            Assert.AreEqual(-40f, WrapperTemperature.GetTempFromAdc(100));
            Assert.AreEqual(24f, WrapperTemperature.GetTempFromAdc(2002), 1e-4);
            Assert.AreEqual(23.957f, WrapperTemperature.GetTempFromAdc(2000), 1e-3);
            // The last entries give 13 counts per degree (3699 is 85, 3712 is 86), so 3690, nine
            // counts below 3699, reads 85 - 9/13.
            Assert.AreEqual(85f - 9f / 13f, WrapperTemperature.GetTempFromAdc(3690), 1e-4);
            Assert.AreEqual(85f, WrapperTemperature.GetTempFromAdc(3699), 1e-4);
            // Above the table the last segment goes on.
            Assert.AreEqual(86f, WrapperTemperature.GetTempFromAdc(3712), 1e-4);
            // Near 24 degrees the slope is about 46 counts per degree (2002 for 24, 2048 for 25),
            // which is why 2000 reads about 0.043 below 24.
            Assert.AreEqual(2048, WrapperTemperature.GetAdcFromTemp(25));
        }

        [TestMethod, Timeout(90000)]
        public void ProbeIsDetectedConnectedAndRead()
        {
            StandIns.SerialLine("COM24");
            // The StandIns device answers as a probe at address 3 on COM24 with the four
            // comma-separated readings; the asserts expect them by position, 1500 at index 1 and
            // 800 at index 3.
            using (StandIns.Device probe = StandIns.Start("probe", "COM24.dev", "SN-PC4E-0100", "3", "17.25,1500,0.75,800"))
            {
                // Exactly one probe must be found, carrying the address the device was started
                // with.
                var found = RalvavikWrapper.DetectProbes(2, 4);
                Assert.AreEqual(1, found.Count);
                RalvavikWrapper wrapper = found[0];
                Assert.AreEqual(3, wrapper.UnitAddress);
                Assert.AreEqual(RalvavikWrapper.ProbeType.Cond, wrapper.GetProbeType());

                Assert.AreEqual(ModbusWrapper.TransactionStatus.Success, wrapper.Read());
                Assert.AreEqual("Conductivity", wrapper.Parameters[1].GetName());
                Assert.AreEqual("uS/cm", wrapper.Parameters[1].GetUnit());
                Assert.AreEqual(1500f, wrapper.Parameters[1].GetValue());
                Assert.AreEqual(800f, wrapper.Parameters[3].GetValue());
                Assert.AreEqual(MeasurementStatus.OK, wrapper.Parameters[3].GetMeasurementStatus());
                wrapper.SetAverageLength(12);
                Assert.AreEqual(12, wrapper.GetAverageLength());

                // This variant gets its address by hand rather than by detection and reads the
                // same device, yet reports 750 where the detected wrapper read 800, so it derives
                // parameter 3 differently.
                RalvavikWrapperConductivityMexico mexico = new RalvavikWrapperConductivityMexico();
                mexico.UnitAddress = 3;
                Assert.AreEqual(ModbusWrapper.TransactionStatus.Success, mexico.Read());
                Assert.AreEqual(750f, mexico.Parameters[3].GetValue());
                Assert.AreEqual(0f, mexico.Parameters[2].GetMeasurementRange().Minimum);
            }
        }

        [TestMethod, Timeout(60000)]
        public void ModbusMasterChecksAddressFunctionCrcAndTime()
        {
            StandIns.SerialLine("COM24");
            Assert.AreEqual(ModbusWrapper.TransactionStatus.Success,
                Exchange(r => StandIns.Frame(r[0], 6, 0, 0xAA, 0, 4)));
            Assert.AreEqual(ModbusWrapper.TransactionStatus.WrongFunction,
                Exchange(r => StandIns.Frame(r[0], 3, 0, 0xAA, 0, 4)));
            Assert.AreEqual(ModbusWrapper.TransactionStatus.InvalidDataValue,
                Exchange(r => StandIns.Frame(r[0], 0x86, 3)));
            // The frame has six bytes before its check bytes, so index 6 is the first CRC byte;
            // flipping one bit there must be reported as a CRC error.
            Assert.AreEqual(ModbusWrapper.TransactionStatus.WrongCRC,
                Exchange(r => { byte[] f = StandIns.Frame(r[0], 6, 0, 0xAA, 0, 4); f[6] ^= 1; return f; }));
            // A null reply means nothing comes back, so the status must be a timeout.
            Assert.AreEqual(ModbusWrapper.TransactionStatus.TimeOut, Exchange(r => null));
        }

        /// <summary>
        /// Arms COM24 to answer one request with whatever the device function builds from it, runs
        /// a write of value 4 to register 0xAA at address 2, and checks the request bytes that
        /// arrived in every case, even when the reply is bad or missing.
        /// </summary>
        private static ModbusWrapper.TransactionStatus Exchange(Func<byte[], byte[]> device)
        {
            var answered = StandIns.AnswerOnce("COM24", device);
            byte[] reply;
            ModbusWrapper.TransactionStatus status = ModbusWrapper.WriteSingleRegister(2, 0xAA, 4, out reply);
            CollectionAssert.AreEqual(StandIns.Frame(2, 6, 0, 0xAA, 0, 4), answered.Result);
            return status;
        }

        [TestMethod]
        public void OlderModbusMasterSendsWithoutAwaitingAReply()
        {
            // An empty result means the call returns without reading any reply bytes.
            Assert.AreEqual(0, Modbus.Transaction(1, Modbus.CodePresetSingleRegister, 0, 1, 0, 0x1F).Length);
        }

        [TestMethod]
        public void FtpAppendsGoToALocalFileWithoutTheModemLibrary()
        {
            // The path is relative to the working directory; deleting it first makes the content
            // check start from an empty history.
            string file = Path.Combine("ftp", "site.csv");
            File.Delete(file);
            using (GprsWrapper modem = new GprsWrapper(new ConfigurationGprs(), new ConfigurationFtp(), new ConfigurationHttp()))
            {
                modem.FtpAppend(file, "1;2.5\r\n", "2;2.75\r\n");
                modem.FtpAppend(file, "3;3.0\r\n");

                // Three lines from two calls arrive in call order with nothing between them, so
                // each call appends rather than overwrites.
                Assert.AreEqual("1;2.5\r\n2;2.75\r\n3;3.0\r\n", File.ReadAllText(file));
                Assert.IsFalse(modem.IsModemEnabled());
                Assert.IsFalse(modem.IsReady());
                modem.CheckSignalPower();
                Assert.AreEqual(-113, modem.SignalPower);
            }
            // A second wrapper type with its own configuration classes appends to the same local
            // file, so its line must follow the earlier three.
            using (var cloud = new NORROTIA.Framework.Wrapper.Cloud.ModemCloudWrapper(9,
                new NORROTIA.Framework.Wrapper.Cloud.ConfigurationGprs(), new NORROTIA.Framework.Wrapper.Cloud.ConfigurationFtp()))
            {
                cloud.FtpAppend(file, "4;3.5\r\n");
            }
            StringAssert.EndsWith(File.ReadAllText(file), "3;3.0\r\n4;3.5\r\n");
        }

        [TestMethod]
        public void SimcardKeepsItsRemainingTextsAndRefillDate()
        {
            // The count persists in simcard.uc in the current directory; deleting it first keeps
            // an earlier run from supplying the 7.
            File.Delete(Path.Combine(NORROTIA.Framework.Toolbox.GetCurrentDirectory(), "simcard.uc"));
            ConfigurationGprs gprs = new ConfigurationGprs();
            gprs.StartDate = 1;
            gprs.SmsRemaining = 7;

            // A new instance reading 7 shows that the setter saved the count, rather than holding
            // it only in the first object.
            ConfigurationGprs again = new ConfigurationGprs();
            Assert.AreEqual(7, again.SmsRemaining);
            // With StartDate 1, the last refill is the first day of the current month.
            Assert.AreEqual(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1), again.LastSmsRefill);
        }

        [TestMethod, Timeout(60000)]
        public void EmailReachesTheServerAndARefusedRecipientFailsTheSend()
        {
            using (StandIns.Device server = StandIns.Start("smtp", "25"))
            {
                WrapperEmail email = new WrapperEmail("127.0.0.1", "c2FtcGxlcg==", "c2VjcmV0");
                // Recipients from both lists must reach the server: one from the first list and
                // the one in the second are checked below.
                Assert.IsTrue(email.Send("sampler@site.example", new ArrayList { "ops@site.example", "lab@site.example" },
                    new ArrayList { "boss@site.example" }, "Alarm", "Flow high"));
                Assert.IsTrue(server.WaitFor("message received"));
                StringAssert.Contains(server.Output, "user sampler");
                StringAssert.Contains(server.Output, "to <lab@site.example>");
                StringAssert.Contains(server.Output, "to <boss@site.example>");
                StringAssert.Contains(server.Output, "data Subject: Alarm");
                StringAssert.Contains(server.Output, "data Flow high");

                // A recipient with no domain must make Send return false rather than throw.
                Assert.IsFalse(email.Send("sampler@site.example", new ArrayList { "nobody" }, "Alarm", "Flow high"));
            }
        }

        [TestMethod]
        public void FtpDialogShowsAndEditsTheSettings()
        {
            ConfigurationFtp ftp = new ConfigurationFtp();
            // 4096 bytes shows as 4 in the control's unit, so that unit is 1024 bytes.
            ftp.BillingIncrementInBytes = 4096;
            using (SetupFtp dialog = new SetupFtp(ftp))
            {
                dialog.Show();
                var port = (PRIRORA.Controls.LinkableLabelNumUnit)dialog.Controls["betPort"];
                var billing = (PRIRORA.Controls.LinkableLabelNumUnit)dialog.Controls["buttonEditableNumeric21"];
                Assert.AreEqual(21, port.ValueInBase);
                Assert.AreEqual(4, billing.ValueInUnit);
                Assert.AreEqual("data-upload.example", ((PRIRORA.Controls.EditableLabel)dialog.Controls["betIpaddress"]).Text);

                // No save button is pressed, so setting the controls must write straight into the
                // ftp object that the asserts read.
                port.ValueInBase = 2121;
                ((PRIRORA.Controls.EditableLabel)dialog.Controls["betUsername"]).Text = "logger";
                ((PRIRORA.Controls.CheckboxIcon)dialog.Controls["chEnabled"]).Checked = true;
                Assert.AreEqual(2121, ftp.Address.Port);
                Assert.AreEqual("logger", ftp.Login.Username);
                Assert.IsTrue(ftp.IsEnabled);
            }
        }

        [TestMethod]
        public void SignalMeterShowsThePowerAndItsBand()
        {
            using (GprsSignalMeter meter = new GprsSignalMeter())
            {
                // -95 dBm must show yellow and -120 red, with the label giving the value in dBm.
                meter.SetSignalPower(-95);
                Assert.AreEqual(Color.Yellow, meter.BackColor);
                Assert.AreEqual("-95 dBm", meter.Controls["label1"].Text);
                meter.SetSignalPower(-120);
                Assert.AreEqual(Color.Red, meter.BackColor);
            }
        }

        [TestMethod]
        public void RelayStateShowsTheRelaysSwitched()
        {
            // Relay LEDs are static, so all are turned off first to drop state left by earlier
            // tests.
            RelayLed.TurnAllOff();
            RelayLed.TurnRelayOn(5);
            // The display is created after relay 5 is on and must show it at once; later switches
            // must show without any refresh call.
            using (ShowState state = new ShowState())
            {
                // Relay 5 lights panel6 and relay 2 lights panel3, so the panel number is the
                // relay number plus one.
                Assert.AreEqual(Color.Red, state.Controls["panel6"].BackColor);
                RelayLed.TurnRelayOn(2);
                Assert.AreEqual(Color.Red, state.Controls["panel3"].BackColor);
                Assert.AreEqual(Color.Red, state.Controls["panel6"].BackColor);
                Assert.AreEqual(Color.Black, state.Controls["panel1"].BackColor);
                // Relays must see the same switched state that RelayLed set.
                Assert.IsFalse(Relays.AreAllOff());
                RelayLed.TurnAllOff();
                Assert.AreEqual(Color.Black, state.Controls["panel3"].BackColor);
            }
        }
    }
}
