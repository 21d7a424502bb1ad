using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.USI.IO;
using NORROTIA.USI.IO.Modbus;

namespace Tests
{
    [TestClass]
    public class InputsTests
    {
        [TestMethod]
        public void CurrentLoopReadsAValueInItsRangeWithTheMatchingMilliamps()
        {
            InputCurrentLoop loop = new InputCurrentLoop(0);
            loop.Type = CurrentLoopInputType1.pH;
            // Maps 4 mA to the loop's Min and 20 mA to its Max, so 12 mA would read halfway
            // between them.
            loop.MaToReading.Initialize(4, loop.Min, 20, loop.Max);

            Assert.IsTrue(loop.Read());

            Assert.IsTrue(loop.Min <= loop.ReadingFiltered && loop.ReadingFiltered <= loop.Max);
            // Each stage must agree with the next: the filtered reading is the filtered milliamps
            // through the 4–20 mA map, and those milliamps are the filtered ADC value through
            // AdcToMa, checked with a looser tolerance.
            Assert.AreEqual(loop.ReadingFiltered, loop.MaToReading.Convert(loop.MaFiltered), 1e-6);
            Assert.AreEqual(loop.MaFiltered, loop.AdcToMa.Convert(loop.AdcFiltered), 0.01);
        }

        [TestMethod]
        public void MovingFiltersAverageOrTakeTheMedianOfTheirHistory()
        {
            MovingFilter filter = new MovingFilter();
            filter.HistoryLength = 4;
            filter.Add(10);
            // A single value is its own result, before the history is full.
            Assert.AreEqual(10, filter.GetFilteredValue());
            filter.Add(2);
            filter.Add(4);
            filter.Add(100);
            // Average of the four held values: (10 + 2 + 4 + 100) / 4 = 116 / 4 = 29, so one
            // outlier pulls the mean far off.
            Assert.AreEqual(29, filter.GetFilteredValue());

            filter.SetFilterType(FilterType.Median);
            filter.Add(6);
            // With a history of four, adding 6 drops the oldest 10, leaving 2, 4, 100, 6; sorted
            // as 2, 4, 6, 100, the median is (4 + 6) / 2 = 5, unmoved by the 100.
            Assert.AreEqual(5, filter.GetFilteredValue());
        }

        [TestMethod, Timeout(60000)]
        public void ProbeIsConnectedReadReaddressedAndAveraged()
        {
            StandIns.SerialLine("COM24");
            // pH 15 lies outside the probe's 0..14 range.
            using (StandIns.Device probe = StandIns.Start("probe", "COM24.dev", "SN-PPHR-0007", "1", "19.5,15,310"))
            {
                RalvavikWrapper wrapper = new RalvavikWrapper();
                wrapper.UnitAddress = 1;
                Assert.AreEqual(RalvavikWrapper.ConnectionStatus.OK, wrapper.GetStatus());
                Assert.AreEqual(RalvavikWrapper.ProbeType.Ph, wrapper.GetProbeType());
                Assert.AreEqual("SN-PPHR-0007", wrapper.GetSerialNumber());

                Assert.AreEqual(ModbusWrapper.TransactionStatus.Success, wrapper.Read());
                RalvavikParameter[] p = wrapper.Parameters;
                Assert.AreEqual("Temperature", p[0].GetName());
                Assert.AreEqual("degC", p[0].GetUnit());
                Assert.AreEqual(19.5f, p[0].GetValue());
                Assert.AreEqual(MeasurementStatus.OK, p[0].GetMeasurementStatus());
                Assert.AreEqual("pH", p[1].GetName());
                Assert.AreEqual(15f, p[1].GetValue());
                Assert.AreEqual(14f, p[1].GetMeasurementRange().Maximum);
                // A value past the range's maximum of 14 is still reported, but with OkOutOfSpec
                // rather than OK.
                Assert.AreEqual(MeasurementStatus.OkOutOfSpec, p[1].GetMeasurementStatus());
                Assert.AreEqual(310f, p[2].GetValue());
                Assert.AreEqual("mV", p[2].GetUnit());
                Assert.AreEqual(MeasurementStatus.ImpossibleOutOfSpec, p[4].GetMeasurementStatus());
                wrapper.SelectedParam = 2;
                // Index 2 is the third value, 310 in mV, which the wrapper names Redox.
                Assert.AreEqual("Redox", wrapper.GetSelectedParameterName());

                wrapper.SetAverageLength(6);
                Assert.AreEqual(6, wrapper.GetAverageLength());

                // Modbus unit addresses end at 247, so 248 is refused; 9 is accepted and
                // readdresses the probe, which then no longer answers at 1.
                Assert.IsFalse(RalvavikWrapper.SetAddress(248));
                Assert.IsTrue(RalvavikWrapper.SetAddress(9));
                Assert.AreEqual(RalvavikWrapper.ConnectionStatus.NoRalvavikProbe, wrapper.Connect(1));
                Assert.AreEqual(RalvavikWrapper.ConnectionStatus.OK, wrapper.Connect(9));
            }
        }

        [TestMethod, Timeout(60000)]
        public void ProbeDialogShowsTheProbeAndSetsParameterLengthAndAddress()
        {
            StandIns.SerialLine("COM24");
            using (StandIns.Device probe = StandIns.Start("probe", "COM24.dev", "SN-PODO-0020", "6"))
            {
                RalvavikWrapper wrapper = new RalvavikWrapper();
                wrapper.UnitAddress = 6;
                using (InputModbusConfigure2 dialog = new InputModbusConfigure2(wrapper))
                {
                    dialog.Show();
                    Assert.AreEqual("DO", ((PRIRORA.Controls.CustomLabel)dialog.Controls["lbTypeVal"]).Text);
                    var param = (PRIRORA.Controls.LinkableLabelString)dialog.Controls["lsParam"];
                    CollectionAssert.AreEqual(new[] { "Temperature (degC)", "Oxygen (%Sat)", "Oxygen (mg/L)", "Oxygen (ppm)" },
                        param.GetDataSource());

                    param.SelectedIndex = 2;
                    // Choosing an entry in the dialog is written straight through to the wrapper.
                    Assert.AreEqual(2, wrapper.SelectedParam);
                    ((PRIRORA.Controls.LinkableLabelNumUnit)dialog.Controls["lnLength"]).ValueInBase = 10;
                    Assert.AreEqual(10, wrapper.GetAverageLength());

                    ((PRIRORA.Controls.LinkableLabelNumUnit)dialog.Controls["lnAddress"]).ValueInBase = 7;
                    Assert.AreEqual(7, wrapper.UnitAddress);
                    Assert.AreEqual("No probe detected", ((PRIRORA.Controls.CustomLabel)dialog.Controls["lbTypeVal"]).Text);
                    Assert.IsFalse(param.Visible);
                }
            }
        }

        [TestMethod, Timeout(60000)]
        public void TurbidityProbeIsReadInTwoCycles()
        {
            StandIns.SerialLine("COM24");
            using (StandIns.Device probe = StandIns.Start("probe", "COM24.dev", "SN-PNEP-0003", "4", "14,3.5,3.25,20"))
            {
                RalvavikWrapper wrapper = new RalvavikWrapper();
                wrapper.UnitAddress = 4;
                Assert.AreEqual(RalvavikWrapper.ProbeType.Turbidity, wrapper.GetProbeType());

                Assert.AreEqual(ModbusWrapper.TransactionStatus.Success, wrapper.Read());

                Assert.IsTrue(probe.Output.Contains("write 0001 0007") && probe.Output.Contains("write 0001 0008"));
                RalvavikParameter[] p = wrapper.Parameters;
                CollectionAssert.AreEqual(new[] { 14f, 3.5f, 3.25f, 20f },
                    new[] { p[0].GetValue(), p[1].GetValue(), p[2].GetValue(), p[3].GetValue() });
                Assert.AreEqual("Turbidity", p[3].GetName());
            }
        }

        [TestMethod, Timeout(60000)]
        public void ModbusMasterChecksAddressFunctionCrcAndTime()
        {
            StandIns.SerialLine("COM24");
            // r[0] echoes the request's unit address 5, and the reply is function 3, byte count 2
            // and data 0x12 0x34, followed by the CRC.
            Assert.AreEqual(ModbusWrapper.TransactionStatus.Success,
                Exchange(r => StandIns.Frame(r[0], 3, 2, 0x12, 0x34)));
            Assert.AreEqual(ModbusWrapper.TransactionStatus.WrongAddress,
                Exchange(r => StandIns.Frame(7, 3, 2, 0x12, 0x34)));
            Assert.AreEqual(ModbusWrapper.TransactionStatus.InvalidDataAddress,
                Exchange(r => StandIns.Frame(r[0], 0x83, 2)));
            // Flipping byte 4, the last data byte, keeps the address and function intact but
            // breaks the CRC.
            Assert.AreEqual(ModbusWrapper.TransactionStatus.WrongCRC,
                Exchange(r => { byte[] f = StandIns.Frame(r[0], 3, 2, 0x12, 0x34); f[4] ^= 0xFF; return f; }));
            // With no reply at all, the master gives up with TimeOut.
            Assert.AreEqual(ModbusWrapper.TransactionStatus.TimeOut, Exchange(r => null));
        }

        /// <summary>
        /// Runs one ReadHoldingRegister against the answer that device builds from the request, and
        /// checks the request itself: unit 5, function 3, start 0x0010, quantity 1, then the CRC.
        /// </summary>
        private static ModbusWrapper.TransactionStatus Exchange(Func<byte[], byte[]> device)
        {
            // The answerer is started first, so the device side is listening before the master
            // writes.
            var answered = StandIns.AnswerOnce("COM24", device);
            byte[] reply;
            ModbusWrapper.TransactionStatus status = ModbusWrapper.ReadHoldingRegister(5, 0x10, 1, out reply);
            // Result blocks until the answering task ends, so this also waits for the reply to
            // have been written.
            CollectionAssert.AreEqual(StandIns.Frame(5, 3, 0, 0x10, 0, 1), answered.Result);
            return status;
        }
    }
}
