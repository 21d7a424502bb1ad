/*
 * Round-trip tests for the instrument configuration. Each test builds objects in memory, changes
 * them, saves them and reloads them, then asserts that the values come back or that the computed
 * values match hand-worked numbers. Two tests go through files in the library folder: one uses the
 * XML save and load, and the other writes a binary legacy file with each part's own Save method
 * and checks that GetInstance converts it to XML. The device-flow and tank-volume tests run tables
 * of rows through fresh objects. The closing tests start and stop a loop output, a relay, a Modbus
 * TCP server and a serial slave, and check what each reports.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Framework;
using NORROTIA.USI.Common;
using NORROTIA.USI.Flow;
using NORROTIA.USI.Level;
using PRIRORA.Framework.Contacts;

namespace Tests
{
    /// <summary>
    /// Instrument configuration (NORROTIA.USI): its tasks first, then the rules they rest on. conf.xml,
    /// conf.uf and confLevel.xml live in the library's folder (Toolbox.GetCurrentDirectory).
    /// </summary>
    [TestClass]
    public class ConfigurationTests
    {
        /// <summary>
        /// Every file path in the file-based tests is built from this folder, so the saved and
        /// legacy files land where the loaders look.
        /// </summary>
        private static readonly string Folder = Toolbox.GetCurrentDirectory();

        [TestMethod, Timeout(60000)]
        public void FlowConfigurationSavedChangedAndLoadedGivesBackItsValues()
        {
            // A missing file is the mistake LoadXML checks for: it gives the defaults.
            ConfigurationFlow config = ConfigurationFlow.LoadXML(Path.Combine(Folder, "missing.xml"));
            // These counts are the defaults LoadXML falls back to when the file is absent, so the
            // later index accesses such as Relays[2] and Alarms[3] are in range.
            Assert.AreEqual(6, config.Relays.Count);
            Assert.AreEqual(6, config.Alarms.Count);
            Assert.AreEqual(2, config.LoopsOutputs.Count);
            Assert.AreEqual(4, config.LoopsInputs.Count);
            Assert.AreEqual(4, config.ModbusInputs2.Count);
            Assert.AreEqual(eDeviceType.VNotchWeir, config.Device.Type.Value);
            // With the default head, FlowSpan is expected to equal the flow the device computes at
            // 100 mm, so FlowSpan follows CalculateFlow rather than being a separate stored
            // number.
            Assert.AreEqual(config.Device.CalculateFlow(100), config.Device.FlowSpan.ValueBase, 1e-6);

            // The device type is changed before its Parshall size and MaxFlow, so the reload can
            // check that FlowSpan was recomputed from the new device.
            config.Device.Type.Value = eDeviceType.ParshallFlume;
            config.Device.DeviceParshall.Size.Value = eParshalSize.Size2Ft;
            config.Device.MaxFlow.ValueBase = 400;
            config.Relays[2].Type = NORROTIA.USI.Flow.eRelayType.FlowSwitch;
            config.Relays[2].On = 12.5f;
            config.Relays[2].Off = 4.25f;
            config.Application.LogIntervalInMinutes = 7;
            config.Application.UnitFlow = NORROTIA.Framework.Units.eUnitFlow.CubicmeterPerHour;
            config.LoopsOutputs[1].Type = FlowLoopOutputType.Flow;
            config.LoopsOutputs[1].Max = 250;
            config.Sensor.BlankingDistance.ValueBase = 400;
            config.Alarms[3].Value = 33;
            config.Alarms[3].Comparison = ConfigAlarm<FlowInputs>.Comparisons.GreaterThan;
            config.Alarms[3].Contacts.Add(2);
            config.Communication.ModbusSlave.Address = 9;
            config.Communication.Contacts.Add(new ContactDetails("Ann", "0123"));
            // The reload below reads GetConfigFileName, so the round trip depends on SaveXML
            // writing to that same path.
            config.SaveXML();

            ConfigurationFlow loaded = ConfigurationFlow.LoadXML(ConfigurationFlow.GetConfigFileName());
            Assert.AreEqual(eDeviceType.ParshallFlume, loaded.Device.Type.Value);
            Assert.AreEqual(eParshalSize.Size2Ft, loaded.Device.DeviceParshall.Size.Value);
            // The expected span is the 2 ft Parshall flow at the 400 mm MaxFlow, in metres:
            // 1429·0.4^1.55 ≈ 1429·0.24165 ≈ 345.3. The 0.01 tolerance allows for float rounding
            // in the saved values.
            Assert.AreEqual(1429 * Math.Pow(0.4, 1.55), loaded.Device.FlowSpan.ValueBase, 0.01);
            Assert.AreEqual(6, loaded.Relays.Count);
            Assert.AreEqual(NORROTIA.USI.Flow.eRelayType.FlowSwitch, loaded.Relays[2].Type);
            Assert.AreEqual(12.5f, loaded.Relays[2].On);
            Assert.AreEqual(4.25f, loaded.Relays[2].Off);
            Assert.AreEqual(7, loaded.Application.LogIntervalInMinutes);
            Assert.AreEqual(NORROTIA.Framework.Units.eUnitFlow.CubicmeterPerHour, loaded.Application.UnitFlow);
            Assert.AreEqual(FlowLoopOutputType.Flow, loaded.LoopsOutputs[1].Type);
            Assert.AreEqual(250.0, loaded.LoopsOutputs[1].Max);
            Assert.AreEqual(400.0, loaded.Sensor.BlankingDistance.ValueBase);
            // WeightedWindow was never touched, so this checks that a default array also survives
            // the save and the load.
            Assert.AreEqual(5, loaded.Sensor.WeightedWindow.Windows.Length);
            Assert.AreEqual(6, loaded.Alarms.Count);
            Assert.AreEqual(33.0, loaded.Alarms[3].Value);
            Assert.AreEqual(ConfigAlarm<FlowInputs>.Comparisons.GreaterThan, loaded.Alarms[3].Comparison);
            // The contact index added to the alarm must come back as a one-element list, in order.
            CollectionAssert.AreEqual(new[] { 2 }, loaded.Alarms[3].Contacts);
            Assert.AreEqual(9, loaded.Communication.ModbusSlave.Address);
            Assert.AreEqual("Ann", loaded.Communication.Contacts[0].Name);
        }

        [TestMethod, Timeout(60000)]
        public void LegacyConfUfIsConvertedToConfXml()
        {
            // Defaults give a full set of parts, which are then edited so that each section of the
            // legacy file carries at least one non-default value.
            ConfigurationFlow parts = ConfigurationFlow.LoadXML(Path.Combine(Folder, "missing.xml"));
            parts.Application.GraphRangeInHour = 48;
            parts.Application.Details.Name = "Pump station";
            parts.Device.Type.Value = eDeviceType.Manning;
            parts.Device.DeviceManning.Type.Value = DeviceManningType.Pipe;
            parts.Device.DeviceManning.Diametre.ValueBase = 800;
            parts.Device.DeviceTable.Table[1] = new NORROTIA.USI.LookupTablePoint(100, 7.5f);
            parts.Relays[1].Type = NORROTIA.USI.Flow.eRelayType.Sampler;
            parts.Relays[1].On = 3.5f;
            parts.LoopsOutputs[0].Type = FlowLoopOutputType.Loop2;
            parts.LoopsOutputs[0].Min = 10;
            parts.Sensor.Offset.ValueBase = 320;
            parts.Engineer.ServiceReminderDayBefore = 5;
            parts.Communication.ModbusSlave.Parity.Value = ConfigModbusSlave.ModbusParity.Odd;

            // The parts' own Save methods, in the order ConfigurationFlow.Load reads them.
            File.Delete(ConfigurationFlow.GetConfigFileName());
            using (BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(Folder, "conf.uf"))))
            {
                // BinaryWriter.Write(string) writes a length-prefixed string, so this header sits
                // ahead of the part records.
                writer.Write("AUSIFlow;V1.18.0");
                parts.Application.Save(writer);
                parts.Device.Save1(writer);
                parts.Relays.ForEach(r => r.Save(writer));
                parts.LoopsInputs.ForEach(i => i.Save(writer));
                parts.LoopsOutputs.ForEach(o => o.Save(writer));
                // Writes four Modbus input records by hand. The first byte is the unit address and
                // the third is the selected parameter: for i = 3 that is 5, 0 and 3, which are the
                // values asserted at the end.
                for (int i = 0; i < 4; i++)
                {
                    writer.Write((byte)(i + 2));
                    writer.Write((byte)0);
                    writer.Write((byte)i);
                    writer.Write(string.Empty);
                    writer.Write(0);
                    // A fresh CalibrationParameters writes its own default bytes, so the record
                    // stays the length the reader expects.
                    new CalibrationParameters().Save(writer);
                    writer.Write(false);
                }
                parts.Engineer.Save(writer);
                parts.Sensor.Save(writer);
                parts.Communication.Save(writer);
            }

            // GetInstance is expected to find only conf.uf, read it, write conf.xml and remove
            // conf.uf, as the next two asserts check.
            ConfigurationFlow imported = ConfigurationFlow.GetInstance();

            Assert.IsFalse(File.Exists(Path.Combine(Folder, "conf.uf")));
            Assert.IsTrue(File.Exists(ConfigurationFlow.GetConfigFileName()));
            Assert.AreEqual(48, imported.Application.GraphRangeInHour);
            Assert.AreEqual("Pump station", imported.Application.Details.Name);
            Assert.AreEqual(eDeviceType.Manning, imported.Device.Type.Value);
            Assert.AreEqual(DeviceManningType.Pipe, imported.Device.DeviceManning.Type.Value);
            Assert.AreEqual(800.0, imported.Device.DeviceManning.Diametre.ValueBase);
            Assert.AreEqual(7.5f, imported.Device.DeviceTable.Table[1].B);
            Assert.AreEqual(NORROTIA.USI.Flow.eRelayType.Sampler, imported.Relays[1].Type);
            Assert.AreEqual(3.5f, imported.Relays[1].On);
            Assert.AreEqual(FlowLoopOutputType.Loop2, imported.LoopsOutputs[0].Type);
            Assert.AreEqual(10.0, imported.LoopsOutputs[0].Min);
            Assert.AreEqual(320.0, imported.Sensor.Offset.ValueBase);
            Assert.AreEqual(5, imported.Engineer.ServiceReminderDayBefore);
            // ServiceNextDate was never set, so its default must also survive the binary write and
            // the conversion.
            Assert.AreEqual(parts.Engineer.ServiceNextDate, imported.Engineer.ServiceNextDate);
            Assert.AreEqual(ConfigModbusSlave.ModbusParity.Odd, imported.Communication.ModbusSlave.Parity.Value);
            // Comes from the hand-written loop at i = 3: the unit address byte is i + 2 = 5 and
            // the selected parameter is i = 3.
            Assert.AreEqual(5, imported.ModbusInputs2[3].UnitAddress);
            Assert.AreEqual(3, imported.ModbusInputs2[3].SelectedParam);
        }

        [TestMethod]
        public void EveryDeviceTypeGivesTheHandCheckedFlowInLitresPerSecond()
        {
            // Levels in mm; flows worked out by hand from each device's formula, in L/s.
            var rows = new (eDeviceType type, Action<ConfigFlowDevice> setUp, double level, double flow)[]
            {
                // 90° V-notch: (0.01066/(h+15.24)+0.003737)·h^2.5 m³/d, h in mm.
                (eDeviceType.VNotchWeir, d => { }, 100, 4.43229),
                (eDeviceType.VNotchWeir, d => { }, 200, 24.7915),
                // BS 3680 weir b=0.3 m, B=0.6 m, p=0.3 m: Cd·(2/3)·√(2·9.81)·b·h^1.5 m³/s.
                (eDeviceType.RectangularWeir, d => { }, 100, 17.2750),
                (eDeviceType.RectangularWeir, d => { }, 200, 47.8959),
                // Francis 2 ft with end contractions: 3.33·(L-0.2H)·H^1.5 ft³/s.
                (eDeviceType.RectangularWeirWithEnd, d => d.DeviceRectWeir.Size.Value = eRectWeirSize.Size2ft, 100, 34.2775),
                (eDeviceType.RectangularWeirWithEnd, d => d.DeviceRectWeir.Size.Value = eRectWeirSize.Size2ft, 200, 93.6627),
                // Francis 1 m without end contractions: 1838·B·h^1.5 L/s.
                (eDeviceType.RectangularWeirWithoutEnd, d => { }, 100, 58.1227),
                (eDeviceType.RectangularWeirWithoutEnd, d => { }, 200, 164.396),
                // ISO 4359 flume b=0.3 m, B=0.6 m, L=0.6 m: 1.7049·Cv·Cd·b·h^1.5 m³/s.
                (eDeviceType.RectangularFlume, d => { }, 100, 16.5380),
                (eDeviceType.RectangularFlume, d => { }, 200, 47.4209),
                (eDeviceType.RectangularFlume, d => d.DeviceRectangularFlume.ThroatWidth.ValueBase = 0, 200, -1),
                // Parshall 1 ft: 690.9·h^1.522 L/s, h in m.
                (eDeviceType.ParshallFlume, d => { }, 100, 20.7690),
                (eDeviceType.ParshallFlume, d => { }, 200, 59.6462),
                // Palmer-Bowlus 8 in: 2.537·(H+0.01456)^1.9724 ft³/s, H in ft.
                (eDeviceType.PalmerBowlusFlume, d => { }, 100, 8.68740),
                (eDeviceType.PalmerBowlusFlume, d => { }, 200, 32.6773),
                // HS flume 1 ft: the coefficients its own table gives, 690.9·h^1.522.
                (eDeviceType.HsFlume, d => { }, 100, 20.7690),
                (eDeviceType.HsFlume, d => { }, 300, 110.559),
                // Manning, concrete pipe D=1 m, n=0.012, S=0.01: A·R^(2/3)·S^0.5/n m³/s.
                (eDeviceType.Manning, PipeOneMetre, 200, 227.456),
                (eDeviceType.Manning, PipeOneMetre, 500, 1298.69),
                // Table: interpolated between points, and the last point above the table.
                (eDeviceType.Table, TwoPoints, 150, 20),
                (eDeviceType.Table, TwoPoints, 350, 30),
            };
            // Each row gets its own device, so a setUp lambda such as a zero throat width cannot
            // leak into the following rows.
            foreach (var row in rows)
            {
                ConfigFlowDevice device = new ConfigFlowDevice();
                // The type is set first and the row's setUp second, because setUp only edits the
                // sub-device that this type uses.
                device.Type.Value = row.type;
                row.setUp(device);
                // The tolerance is relative, 2e-5 of the expected flow. For the V-notch at 100 mm:
                // (0.01066/115.24 + 0.003737)·100^2.5 = 382.95 m³/d, which is 4.4323 L/s, within
                // about 9e-5. For the -1 row the tolerance is 2e-5.
                Assert.AreEqual(row.flow, device.CalculateFlow(row.level), Math.Abs(row.flow) * 2e-5, row.type + " at " + row.level);
            }

            // Imperial units give the same channel the same flow.
            ConfigFlowDevice imperial = new ConfigFlowDevice();
            imperial.Type.Value = eDeviceType.Manning;
            PipeOneMetre(imperial);
            // The imperial device is compared at the same 500 mm level and 1298.69 L/s as the
            // metric row, with a looser 0.2 tolerance.
            imperial.IsMetric = false;
            Assert.AreEqual(1298.69, imperial.CalculateFlow(500), 0.2);
        }

        [TestMethod, Timeout(60000)]
        public void LevelConfigurationSavedChangedAndLoadedGivesBackItsValues()
        {
            // A missing file again yields the defaults; the counts confirm the indexes used below
            // (Tanks[1], Relays[4], Pumps[2]) exist.
            ConfigurationLevel config = ConfigurationLevel.LoadXML(Path.Combine(Folder, "missing.xml"));
            Assert.AreEqual(2, config.Tanks.Count);
            Assert.AreEqual(6, config.Relays.Count);
            Assert.AreEqual(3, config.Pumps.Count);
            Assert.AreEqual(2, config.Outputs.Count);
            Assert.AreEqual(3, config.LoopsInputs.Count);
            Assert.AreEqual(6, config.Alarms.Count);

            config.Tanks[1].Shape = eTankShape.Sphere;
            config.Tanks[1].DimensionTankRadiusInMm = 1000;
            config.Tanks[1].HeightInMm = 2000;
            // VolumeMaxInL is only computed by this call; the sphere of radius 1 m gives 4/3·π·1³
            // m³ ≈ 4189 L, the value checked after the reload.
            config.Tanks[1].CalculateVolumeMax();
            config.Tanks[1].IsEnabled = true;
            config.Relays[4].Control = ConfigLevelRelay.Controls.Setpoints;
            config.Relays[4].On = 1500;
            config.Relays[4].Off = 500;
            config.Pumps[2].Control = ConfigLevelPump.PumpControls.LeastRunningTime;
            config.Outputs[0].Type = LevelLoopOutputType.Volume1;
            config.Alarms[0].Input = LevelInputs.Volume2;
            config.Application.UnitWeight = NORROTIA.Framework.Units.eUnitWeight.TonneMetric;
            config.SaveXML();

            ConfigurationLevel loaded = ConfigurationLevel.LoadXML(ConfigurationLevel.GetConfigFileName());
            Assert.AreEqual(2, loaded.Tanks.Count);
            Assert.AreEqual(eTankShape.Sphere, loaded.Tanks[1].Shape);
            Assert.IsTrue(loaded.Tanks[1].IsEnabled);
            // The stored maximum volume is compared within 1 L, because 4188.79 L is what the
            // formula gives.
            Assert.AreEqual(4189, loaded.Tanks[1].VolumeMaxInL, 1);
            Assert.AreEqual(6, loaded.Relays.Count);
            Assert.AreEqual(ConfigLevelRelay.Controls.Setpoints, loaded.Relays[4].Control);
            Assert.AreEqual(1500.0, loaded.Relays[4].On);
            Assert.AreEqual(500.0, loaded.Relays[4].Off);
            Assert.AreEqual(ConfigLevelPump.PumpControls.LeastRunningTime, loaded.Pumps[2].Control);
            Assert.AreEqual(LevelLoopOutputType.Volume1, loaded.Outputs[0].Type);
            Assert.AreEqual(LevelInputs.Volume2, loaded.Alarms[0].Input);
            Assert.AreEqual(NORROTIA.Framework.Units.eUnitWeight.TonneMetric, loaded.Application.UnitWeight);
        }

        [TestMethod]
        public void EveryTankShapeGivesTheHandCheckedVolume()
        {
            // Radius 1 m, width 2 m, length 3 m, chute 1 m, ellipse end 0.5 m, dished bottom 0.6 m,
            // cone 0.9 m; volumes in litres worked out by hand.
            var rows = new (eTankShape shape, int level, int litres)[]
            {
                (eTankShape.None, 1000, 0),
                (eTankShape.Rectangle, 1500, 9000),
                (eTankShape.RectangleChute, 500, 750),          // wedge: c·L·l²/(2j)
                (eTankShape.RectangleOblique, 2000, 9000),      // c·L·j/2 + c·L·(l-j)
                (eTankShape.CylinderHorizontal, 500, 1843),     // segment area × length
                (eTankShape.CylinderHorizontal, 1500, 7582),
                (eTankShape.CylinderHorizontalEllipse, 500, 2170), // + π·k·l²(3r-l)/(3r)
                (eTankShape.CylinderVertical, 2000, 6283),
                (eTankShape.CylinderVerticalCone, 600, 279),    // π·r²·l³/(3z²)
                (eTankShape.CylinderVerticalCone, 2000, 4398),  // π·r²·z/3 + π·r²·(l-z)
                (eTankShape.CylinderVerticalEllipse, 300, 393), // π·r²·(l²/v - l³/(3v²))
                (eTankShape.CylinderVerticalEllipse, 1600, 4398),
                (eTankShape.Sphere, 500, 654),                  // π·l²(3r-l)/3
                (eTankShape.Sphere, 3000, 4189),                // full above the top
            };
            // A new tank per row with the same dimensions, so only the shape and the level change.
            // As a check, Rectangle at 1500 mm is 2 m × 3 m × 1.5 m = 9 m³ = 9000 L, and the cone
            // row at 600 mm is π·1²·0.6³/(3·0.9²) ≈ 0.279 m³.
            foreach (var row in rows)
            {
                ConfigLevelTank tank = new ConfigLevelTank(0);
                tank.DimensionTankRadiusInMm = 1000;
                tank.DimensionTankWidthInMm = 2000;
                tank.DimensionTankLengthInMm = 3000;
                tank.DimensionChuteHeightInMm = 1000;
                tank.DimensionEllipseRadiusInMm = 500;
                tank.DimensionEllipseHeightInMm = 600;
                tank.DimensionConeHeightInMm = 900;
                tank.Shape = row.shape;
                // FcCalVol takes the level in mm and gives litres, compared within 1 L of the
                // rounded hand values.
                Assert.AreEqual(row.litres, tank.FcCalVol(row.level), 1, row.shape + " at " + row.level);
            }
        }

        [TestMethod]
        public void LoopOutputSendsTheMilliampOfAReadingAndClampsOutsideItsRange()
        {
            // The output's writes go through Trace, so a listener on a StringWriter captures them
            // for the string checks below.
            StringWriter spi = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(spi);
            // Trace.Listeners is process-wide, so the finally block removes this listener to keep
            // it from collecting other tests' output.
            Trace.Listeners.Add(listener);
            try
            {
                ConfigFlowLoopOutput output = new ConfigFlowLoopOutput(1);
                // Maps a reading of 0 to 4 mA and 100 to 20 mA, so 25 gives 4 + 16·0.25 = 8 mA.
                output.ConvertReadingToMilliamp.Initialize(0, 4, 100, 20);
                output.Max = 100;

                output.SendValue(25.0);
                Assert.AreEqual(8f, output.GetValue(), 1e-5);
                // 150 is above the mapped range and is expected to clamp to 20 mA.
                output.SendValue(150.0);
                output.SendFault();
                listener.Flush();
                // DAC codes 154.225·mA - 19.69 on channel 1 (0x6000): 8 mA = 1214, 20 mA = 3064, 2 mA = 288.
                StringAssert.Contains(spi.ToString(), "3 64-BE");
                StringAssert.Contains(spi.ToString(), "3 6B-F8");
                StringAssert.Contains(spi.ToString(), "3 61-20");
                // The minimum and maximum are the milliamp ends given to Initialize, not the
                // reading range.
                Assert.AreEqual(4f, output.GetMinimum(), 1e-5);
                Assert.AreEqual(20f, output.GetMaximum(), 1e-5);
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
        }

        [TestMethod]
        public void RelaySetPointsInUseFollowItsType()
        {
            ConfigFlowRelay relay = new ConfigFlowRelay(0);
            // A new relay uses neither set point until a type is chosen.
            Assert.IsFalse(relay.IsOnActivated());
            Assert.IsFalse(relay.IsOffActivated());
            relay.SetTypeAsString("Sampler");
            Assert.IsTrue(relay.IsOnActivated());
            Assert.IsFalse(relay.IsOffActivated());
            // The type is chosen by its display text, with a space, and it maps to the enum value.
            relay.SetTypeAsString("Flow Switch");
            Assert.AreEqual(NORROTIA.USI.Flow.eRelayType.FlowSwitch, relay.Type);
            Assert.IsTrue(relay.IsOnActivated());
            Assert.IsTrue(relay.IsOffActivated());
            // An unknown name leaves the previous type in place instead of resetting it.
            relay.SetTypeAsString("no such type");
            Assert.AreEqual(NORROTIA.USI.Flow.eRelayType.FlowSwitch, relay.Type);
        }

        [TestMethod, Timeout(60000)]
        public void EthernetStartsAndStopsItsModbusTcpServer()
        {
            // The server port is given to the constructor, and the client connects to that same
            // port on the address the object reports.
            ConfigEthernet ethernet = new ConfigEthernet(15680);
            ethernet.Enabled = true;
            try
            {
                Assert.IsTrue(ethernet.Enabled);
                using (TcpClient client = new TcpClient())
                {
                    client.Connect(ethernet.Ipaddress, 15680);
                    Assert.IsTrue(client.Connected);
                }
            }
            finally
            {
                // Disabled in finally so the listening port is freed even when the connect fails.
                ethernet.Enabled = false;
            }
            Assert.IsFalse(ethernet.Enabled);
        }

        [TestMethod, Timeout(60000)]
        public void ModbusSlaveStartsAndStopsItsSerialServerOnCom2()
        {
            // Sets up the COM2 line and starts the msp430 process on it, whose output is read
            // after the slave stops.
            StandIns.SerialLine("COM2");
            using (StandIns.Device msp430 = StandIns.Start("msp430", "COM2.dev"))
            {
                ConfigModbusSlave slave = new ConfigModbusSlave();
                slave.Enabled = true;
                Assert.IsTrue(slave.Enabled);
                // State is expected to be true while the slave runs.
                Assert.IsTrue(slave.State);
                slave.Enabled = false;
                Assert.IsFalse(slave.Enabled);

                // The process is expected to log "start" when the slave opens the line and "stop"
                // after Enabled is set back to false.
                Assert.IsTrue(msp430.WaitFor("stop"));
                StringAssert.Contains(msp430.Output, "start");
            }
        }

        private static void PipeOneMetre(ConfigFlowDevice device)
        {
            // A full concrete pipe of 1 m diameter, the channel the two Manning rows and the
            // imperial check use.
            device.DeviceManning.Type.Value = DeviceManningType.Pipe;
            device.DeviceManning.Diametre.ValueBase = 1000;
        }

        private static void TwoPoints(ConfigFlowDevice device)
        {
            // Two points (100 mm, 10 L/s) and (200 mm, 30 L/s): 150 mm interpolates to 10 + 20·0.5
            // = 20, and 350 mm is above the table and stays at 30.
            device.DeviceTable.Table[0] = new NORROTIA.USI.LookupTablePoint(100, 10);
            device.DeviceTable.Table[1] = new NORROTIA.USI.LookupTablePoint(200, 30);
        }
    }
}
