/*
 * Drives one measurement probe on a Modbus bus through static ModbusWrapper calls, keeping its
 * unit address, probe type, serial number and five RalvavikParameter slots. Connect opens the
 * port, reads the serial number and derives the probe type from its prefix, then reads the
 * measurement time and loads each parameter's range, unit and name. Every outcome goes through
 * SetStatus, which raises ConnectionStatusChanged only on a change. Read reconnects when the
 * status is not OK, starts a measurement, waits the measurement time, polls a packed status word
 * and then copies five floats into the parameters. The isConnecting flag makes Read skip all bus
 * work while Connect is running.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

namespace NORROTIA.Framework.Wrapper {
    public class RalvavikWrapper {
        public enum ConnectionStatus {
            [Description("Cannot open com port")]
            ComPortError,
            [Description("Probe not found")]
            NoRalvavikProbe,
            [Description("Probe's serial number is invalid")]
            SerialNumberError,
            [Description("OK")]
            OK
        }

        public enum ProbeType {
            [Description("No probe")]
            None,
            [Description("pH/Redox/Temperature")]
            Ph,
            [Description("C4E/Salinity/TDS/Temperature")]
            Cond,
            [Description("Nephelo/TU/Temperature")]
            Turb,
            [Description("OptOD/Temperature")]
            DO
        }

        /// <summary>
        /// Holding-register addresses used by the reads and writes below; SerialNumber is given in
        /// decimal, the rest in hex.
        /// </summary>
        private enum Register {
            SerialNumber = 3344,
            StartMeasurement = 0x01,
            Id = 0xA3,
            CheckReadingStatus = 0x52,
            Measurement = 0x53,
            MeasurementTime = 0xA4,
            AverageLength = 0xAA,
            LowLimitTemperature = 0xDED,
            TemperatureUnit = 0xD22
        }

        public event EventHandler ConnectionStatusChanged;

        /// <summary>
        /// Bounds both the number of status polls in Read and the lostProbeCounter countdown.
        /// </summary>
        private const int LostProbeMax = 5;

        /// <summary>
        /// Current connection status; assigned only inside SetStatus, so every change reaches
        /// ConnectionStatusChanged.
        /// </summary>
        private ConnectionStatus status1;
        /// <summary>
        /// Failed-read budget counted down in Read; it is reset to LostProbeMax only when Read
        /// reconnects a probe whose status was not OK.
        /// </summary>
        private int lostProbeCounter = LostProbeMax;
        /// <summary>
        /// Always five slots with index 0 for temperature; the constructor fills every slot, so
        /// Read and the initialisers index 0 to 4 without null checks.
        /// </summary>
        private RalvavikParameter[] parameters = new RalvavikParameter[5];
        private ProbeType type;
        private string serialNumber = string.Empty;
        private byte unitAddress = 1;
        /// <summary>
        /// Milliseconds Read sleeps after starting a measurement, read from the probe on connect;
        /// it stays 0 if that read fails.
        /// </summary>
        private int measurementTime;
        /// <summary>
        /// True only while Connect runs, so a concurrent Read returns TransactionStatus.None
        /// instead of using the bus mid-connect.
        /// </summary>
        private bool isConnecting;

        #region Constructors, Destructor

        public RalvavikWrapper() {
            for (int i = 0; i < this.parameters.Length; ++i) {
                this.parameters[i] = new RalvavikParameter();
            }
        }

        #endregion

        #region Setter, Getter

        /// <summary>
        /// Setting the address runs a full Connect at the new address, so it talks to the bus and
        /// may change the status and raise ConnectionStatusChanged.
        /// </summary>
        public byte UnitAddress {
            get { return this.unitAddress; }
            set {
                this.unitAddress = value;
                this.Connect();
            }
        }

        /// <summary>
        /// The setter keeps the existing objects and copies only ValidityRange from each entry of
        /// value, so value needs at least five entries and names, units and readings are kept.
        /// </summary>
        public RalvavikParameter[] Parameters {
            get { return this.parameters; }
            set {
                for (int i = 0; i < this.parameters.Length; ++i) {
                    this.parameters[i].ValidityRange = value[i].ValidityRange;
                }
            }
        }

        #endregion

        #region Public method

        /// <summary>
        /// Sent to unit 0, the Modbus broadcast address; addresses outside 1..247 return false
        /// without any write, otherwise true is returned whatever the transaction result.
        /// </summary>
        public static bool SetAddress(byte newAddress) {
            if (1 <= newAddress && newAddress <= 247) {
                byte[] response;
                ModbusWrapper.WriteSingleRegister(0, (ushort) Register.Id, newAddress, out response);
                return true;
            }
            return false;
        }

        public static List<RalvavikWrapper> DetectProbes() {
            return DetectProbes(1, 247);
        }

        /// <summary>
        /// Scans start..end inclusive, printing each address to the console. One instance is reused
        /// until it connects; a found probe stays in the result and a fresh instance takes its
        /// place, so the stored probe keeps its address and state. Example: probes at 3 and 9 yield
        /// two instances with UnitAddress 3 and 9.
        /// </summary>
        public static List<RalvavikWrapper> DetectProbes(byte start, byte end) {
            List<RalvavikWrapper> result = new List<RalvavikWrapper>();
            RalvavikWrapper probe = new RalvavikWrapper();
            for (byte address = start; address <= end; ++address) {
                System.Console.Write($"{address}-");
                // Setting UnitAddress already connects once; the status of the explicit Connect
                // call that follows decides whether the probe is kept.
                probe.UnitAddress = address;
                if (probe.Connect() == ConnectionStatus.OK) {
                    result.Add(probe);
                    probe = new RalvavikWrapper();
                }
            }
            return result;
        }

        public ConnectionStatus Connect() {
            return this.Connect(this.unitAddress);
        }

        /// <summary>
        /// Type is reset to None first, so a failed attempt leaves no stale type. Outcomes:
        /// ComPortError when the port cannot open, NoRalvavikProbe when the serial read fails or
        /// returns an empty string, SerialNumberError when the SN- prefix or a known model prefix
        /// is missing, and OK only when a type is recognised.
        /// </summary>
        public ConnectionStatus Connect(byte address) {
            this.unitAddress = address;

            this.type = ProbeType.None;
            this.isConnecting = true;
            if (ModbusWrapper.OpenComPort()) {
                // The out argument writes straight into serialNumber, so each attempt overwrites
                // it and a failed read leaves it empty.
                if (this.ReadSerialNumber(out this.serialNumber) == ModbusWrapper.TransactionStatus.Success) {
                    if (this.serialNumber != string.Empty) {
                        if (this.serialNumber.StartsWith("SN-")) {
                            if (this.serialNumber.StartsWith("SN-PPHR")) {
                                this.type = ProbeType.Ph;
                            } else if (this.serialNumber.StartsWith("SN-PODO")) {
                                this.type = ProbeType.DO;
                            } else if (this.serialNumber.StartsWith("SN-PNEP")) {
                                this.type = ProbeType.Turb;
                                // Turbidity and conductivity probes get five zero words written
                                // starting at register 165 before use; pH and DO probes skip this
                                // write.
                                int register = 165;
                                ushort[] msValue = {
                                    0,
                                    0,
                                    0,
                                    0,
                                    0
                                };
                                this.SetMultipleCustom((ushort) register, msValue);
                            } else if (this.serialNumber.StartsWith("SN-PC4E")) {
                                this.type = ProbeType.Cond;
                                int register = 165;
                                ushort[] msValue = {
                                    0,
                                    0,
                                    0,
                                    0,
                                    0
                                };
                                this.SetMultipleCustom((ushort) register, msValue);
                            } else {
                                // An unknown model keeps type None, which skips the OK block
                                // below.
                                this.SetStatus(ConnectionStatus.SerialNumberError);
                                this.type = ProbeType.None;
                            }

                            // Measurement time, ranges, units and names are loaded before OK is
                            // set, so status-change listeners see initialised parameters.
                            if (this.type != ProbeType.None) {
                                this.ReadMeasurementTime(out this.measurementTime);
                                this.InitializeParameters();
                                this.SetStatus(ConnectionStatus.OK);
                            }
                        } else {
                            this.SetStatus(ConnectionStatus.SerialNumberError);
                        }
                    } else {
                        this.SetStatus(ConnectionStatus.NoRalvavikProbe);
                    }
                } else {
                    this.SetStatus(ConnectionStatus.NoRalvavikProbe);
                }
            } else {
                this.SetStatus(ConnectionStatus.ComPortError);
            }
            // Cleared on every path, so Read can run again whatever the outcome.
            this.isConnecting = false;
            return this.GetStatus();
        }

        /// <summary>
        /// Ranges and units are read from the device first; names then follow the probe type, slot
        /// 0 always Temperature and unused slots named None and unassigned. Example: a pH probe
        /// assigns slots 0 to 2 (Temperature, pH, Redox) and leaves 3 and 4 unassigned. With type
        /// None only slot 0 is set and the other slots keep their previous names.
        /// </summary>
        public void InitializeParameters() {
            this.InitializeParametersRanges();
            this.InitializeParametersUnits();
            this.parameters[0].SetName("Temperature");
            this.parameters[0].Assign(true);
            switch (this.type) {
                case ProbeType.Cond:
                    this.parameters[1].SetName("Conductivity");
                    this.parameters[1].Assign(true);
                    this.parameters[2].SetName("Salinity");
                    this.parameters[2].Assign(true);
                    this.parameters[3].SetName("TDS");
                    this.parameters[3].Assign(true);
                    this.parameters[4].SetName("None");
                    this.parameters[4].Assign(false);
                    break;
                case ProbeType.DO:
                    this.parameters[1].SetName("Oxygen");
                    this.parameters[1].Assign(true);
                    this.parameters[2].SetName("Oxygen");
                    this.parameters[2].Assign(true);
                    this.parameters[3].SetName("Oxygen");
                    this.parameters[3].Assign(true);
                    this.parameters[4].SetName("None");
                    this.parameters[4].Assign(false);
                    break;
                case ProbeType.Ph:
                    this.parameters[1].SetName("pH");
                    this.parameters[1].Assign(true);
                    this.parameters[2].SetName("Redox");
                    this.parameters[2].Assign(true);
                    this.parameters[3].SetName("None");
                    this.parameters[3].Assign(false);
                    this.parameters[4].SetName("None");
                    this.parameters[4].Assign(false);
                    break;
                case ProbeType.Turb:
                    this.parameters[1].SetName("NTU");
                    this.parameters[1].Assign(true);
                    this.parameters[2].SetName("FNU");
                    this.parameters[2].Assign(true);
                    this.parameters[3].SetName("Turbidity");
                    this.parameters[3].Assign(true);
                    this.parameters[4].SetName("None");
                    this.parameters[4].Assign(false);
                    break;
            }
        }

        public string GetSerialNumber() {
            return this.serialNumber;
        }

        public ProbeType GetProbeType() {
            return this.type;
        }

        /// <summary>
        /// Reads 16 registers (32 bytes); the text starts at index 3 of the response, each byte
        /// becomes one character and surrounding whitespace is trimmed. serialNumber stays empty
        /// unless the transaction succeeds.
        /// </summary>
        public ModbusWrapper.TransactionStatus ReadSerialNumber(out string serialNumber) {
            serialNumber = string.Empty;
            byte[] bytes;
            ModbusWrapper.TransactionStatus status = ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                                       (ushort) Register.SerialNumber,
                                                                       16,
                                                                       out bytes);
            if (status == ModbusWrapper.TransactionStatus.Success) {
                serialNumber = ExtractStringFromBytes(bytes, 3, 32).Trim();
            }
            return status;
        }

        public ModbusWrapper.TransactionStatus ReadMeasurementTime(out int measurementTime) {
            measurementTime = 0;
            byte[] bytes;
            ModbusWrapper.TransactionStatus status = ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                                       (ushort) Register.MeasurementTime,
                                                                       1,
                                                                       out bytes);
            if (status == ModbusWrapper.TransactionStatus.Success) {
                // The register is big-endian with the high byte at index 3; e.g. bytes 0x03 and
                // 0xE8 give 1000.
                measurementTime = (bytes[3] << 8) | bytes[4];
            }
            return status;
        }

        /// <summary>
        /// Returns TransactionStatus.None with no bus traffic while Connect runs and Other when a
        /// needed reconnect fails; otherwise the result of the start write, replaced by Success
        /// once a poll finds no slot UnderWay.
        /// </summary>
        public virtual ModbusWrapper.TransactionStatus Read() {
            ModbusWrapper.TransactionStatus status = ModbusWrapper.TransactionStatus.None;
            if (!this.isConnecting) {
                if (this.GetStatus() != ConnectionStatus.OK) {
                    this.Connect();
                    if (this.GetStatus() == ConnectionStatus.OK) {
                        this.lostProbeCounter = LostProbeMax;
                    } else {
                        return ModbusWrapper.TransactionStatus.Other;
                    }
                }
                byte[] bytes;
                bool readSucceed = false;
                // 1+2+4+8+16 = 31 sets bits 0 to 4, the same bits ResetToFactoryCalibration uses
                // for parameter indices 0 to 4.
                if ((status = ModbusWrapper.WriteSingleRegister(this.unitAddress,
                                                                (ushort) (Register.StartMeasurement),
                                                                1 + 2 + 4 + 8 + 16,
                                                                out bytes)) == ModbusWrapper.TransactionStatus.Success) {
                    // Thread.Sleep takes milliseconds, so this blocks the calling thread for the
                    // probe's measurement time before the first poll.
                    Thread.Sleep(this.measurementTime);
                    int readingStatusCounter = 0;
                    // At most LostProbeMax (5) polls, with a 100 ms pause after each one that
                    // still finds a slot UnderWay.
                    while (!readSucceed && readingStatusCounter < LostProbeMax) {
                        if ((ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                               (ushort) Register.CheckReadingStatus,
                                                               0x0001,
                                                               out bytes)) ==
                            ModbusWrapper.TransactionStatus.Success) {
                            // Three status bits per slot: slot 0 in bits 0-2 up to slot 4 in bits
                            // 12-14. Example: 0x0009 gives status 1 to slots 0 and 1 and 0 to the
                            // others.
                            int data = (bytes[3] << 8) | bytes[4];
                            this.parameters[4].SetMeasurementStatus((MeasurementStatus) ((data & 0x7000) >> 12));
                            this.parameters[3].SetMeasurementStatus((MeasurementStatus) ((data & 0x0E00) >> 9));
                            this.parameters[2].SetMeasurementStatus((MeasurementStatus) ((data & 0x01C0) >> 6));
                            this.parameters[1].SetMeasurementStatus((MeasurementStatus) ((data & 0x0038) >> 3));
                            this.parameters[0].SetMeasurementStatus((MeasurementStatus) ((data & 0x07) >> 0));
                        }
                        // When the status read fails, the statuses left by the previous poll are
                        // the ones checked here.
                        if (this.parameters[0].GetMeasurementStatus() != MeasurementStatus.UnderWay
                            && this.parameters[1].GetMeasurementStatus() != MeasurementStatus.UnderWay
                            && this.parameters[2].GetMeasurementStatus() != MeasurementStatus.UnderWay
                            && this.parameters[3].GetMeasurementStatus() != MeasurementStatus.UnderWay
                            && this.parameters[4].GetMeasurementStatus() != MeasurementStatus.UnderWay) {
                            readSucceed = true;
                            break;
                        }
                        ++readingStatusCounter;
                        Thread.Sleep(100);
                    }
                }
                if (readSucceed) {
                    // Ten registers hold five 4-byte floats (20 bytes from index 3), one per slot
                    // in order.
                    if ((ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                           (ushort) Register.Measurement,
                                                           10,
                                                           out bytes)) ==
                        ModbusWrapper.TransactionStatus.Success) {
                        float[] values = ExtractFloatsFromBytes(bytes, 3, 20);
                        for (int i = 0; i < 5; ++i) {
                            this.parameters[i].SetValue(values[i]);
                        }
                    }
                    status = ModbusWrapper.TransactionStatus.Success;
                } else {
                    // Post-decrement compares the old value: from 5 the counter passes 5, 4, 3, 2,
                    // 1 and 0 without reconnecting, so the seventh failed read since the last
                    // reset calls Connect, and each later failure does too until the reconnect at
                    // the top of Read resets the counter.
                    if (this.lostProbeCounter-- < 0) {
                        this.Connect();
                    }
                    // Values are zeroed only when the probe is no longer connected; a timed-out
                    // poll with the status still OK keeps the last readings.
                    if (this.GetStatus() != ConnectionStatus.OK) {
                        for (int i = 0; i < 5; ++i) {
                            this.parameters[i].SetValue(0);
                        }
                    }
                }
            }
            return status;
        }

        public ConnectionStatus GetStatus() {
            return this.status1;
        }

        /// <summary>
        /// ConnectionStatusChanged fires only when the value differs from the previous one;
        /// repeating the same status raises nothing.
        /// </summary>
        public void SetStatus(ConnectionStatus status) {
            ConnectionStatus oldStatus = this.status1;
            this.status1 = status;
            if (this.status1 != oldStatus) {
                this.OnConnectionStatusChanged();
            }
        }

        public void SetAverageLength(int length) {
            byte[] response;
            ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort) Register.AverageLength, (ushort) length, out response);
        }

        /// <summary>
        /// Returns the big-endian register value, or 0 when the read fails.
        /// </summary>
        public int GetAverageLength() {
            byte[] response;
            var status = ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort) Register.AverageLength, 1, out response);
            if (status == ModbusWrapper.TransactionStatus.Success) {
                return (response[3] << 8) | response[4];
            }
            return 0;
        }

        public string SetMultipleCustom(ushort register, params ushort[] value) {
            return ModbusWrapper.SetMultipleCustom(this.unitAddress, register, value);
        }

        public void ResetToFactoryCalibration() {
            // 0 + 1 + 2 +4 +8 +16 +32 +64 +128
            this.SetMultipleCustom(0x02, 0xFF);
        }

        /// <summary>
        /// Maps index 0-4 to the single bit 1 &lt;&lt; index written to register 0x02; any other
        /// index writes 0.
        /// </summary>
        public void ResetToFactoryCalibration(byte indexParam) {
            ushort value = 0;
            if (indexParam == 0) {
                value = 0x01;
            } else if (indexParam == 1) {
                value = 0x02;
            } else if (indexParam == 2) {
                value = 0x04;
            } else if (indexParam == 3) {
                value = 0x08;
            } else if (indexParam == 4) {
                value = 0x10;
            }
            this.SetMultipleCustom(0x02, value);
        }

        /// <summary>
        /// Low byte holds the parameter bit as in ResetToFactoryCalibration, high byte the
        /// calibration number. Example: index 2 with calibration 3 gives 0x04 | 0x0300 = 0x0304,
        /// written to register 0x03.
        /// </summary>
        public void ReturnPreviousCalibration(byte indexParam, byte calibrationNumber) {
            ushort value = 0;
            if (indexParam == 0) {
                value = 0x01;
            } else if (indexParam == 1) {
                value = 0x02;
            } else if (indexParam == 2) {
                value = 0x04;
            } else if (indexParam == 3) {
                value = 0x08;
            } else if (indexParam == 4) {
                value = 0x10;
            }
            value |= (ushort) (calibrationNumber << 8);
            this.SetMultipleCustom(0x03, value);
        }

        #endregion

        #region Non-public method

        /// <summary>
        /// Reads 20 registers (40 bytes) as ten floats taken in pairs: slot i gets ranges[2i] and
        /// ranges[2i+1], e.g. slot 2 uses ranges[4] and ranges[5]. On a failed read the existing
        /// ranges are left unchanged.
        /// </summary>
        protected virtual void InitializeParametersRanges() {
            byte[] bytes;
            if (ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                  (ushort) Register.LowLimitTemperature,
                                                  20,
                                                  out bytes) ==
                ModbusWrapper.TransactionStatus.Success) {
                float[] ranges = ExtractFloatsFromBytes(bytes, 3, 40);

                // init debug msg
                string debug = string.Empty;
                foreach (var b in bytes) {
                    debug += " " + b.ToString("X2");
                }
                debug += "\r\n";
                foreach (float t in ranges) {
                    float f = t;
                    debug += "\r\n" + f.ToString("F2");
                }
                for (int i = 0; i < 5; ++i) {
                    this.parameters[i].SetMeasurementRange(ranges[i * 2], ranges[i * 2 + 1]);
                }
            }
        }

        /// <summary>
        /// The sender is this instance with empty EventArgs; nothing is raised when no handler is
        /// attached.
        /// </summary>
        protected virtual void OnConnectionStatusChanged() {
            if (this.ConnectionStatusChanged != null) {
                this.ConnectionStatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Each byte becomes one char by its numeric value, with no text decoding; offset through
        /// offset+length-1 must lie inside bytes.
        /// </summary>
        private static string ExtractStringFromBytes(byte[] bytes, int offset, int length) {
            string retval = string.Empty;
            for (int i = offset; i < offset + length; ++i) {
                retval += (char) bytes[i];
            }
            return retval;
        }

        /// <summary>
        /// Yields length/4 floats. Each group of four bytes is reversed before
        /// BitConverter.ToSingle, which uses the machine's byte order, so a big-endian float
        /// decodes on a little-endian machine; e.g. bytes 3F 80 00 00 give 1.0.
        /// </summary>
        private static float[] ExtractFloatsFromBytes(byte[] bytes, int offset, int length) {
            List<float> retval = new List<float>();
            for (int i = offset; i < offset + length; i += 4) {
                retval.Add(System.BitConverter.ToSingle(new byte[] {
                    bytes[i + 3],
                    bytes[i + 2],
                    bytes[i + 1],
                    bytes[i + 0]
                },
                                                        0));
            }
            return retval.ToArray();
        }

        /// <summary>
        /// Reads 15 registers (30 bytes) holding five fixed-width 6-character unit fields; slot i
        /// takes characters 6i to 6i+5, trimmed. A failed read leaves the units unchanged.
        /// </summary>
        private void InitializeParametersUnits() {
            byte[] bytes;
            if (ModbusWrapper.ReadHoldingRegister(this.unitAddress,
                                                  (ushort) Register.TemperatureUnit,
                                                  15,
                                                  out bytes) ==
                ModbusWrapper.TransactionStatus.Success) {
                string concatenatedUnits = ExtractStringFromBytes(bytes, 3, 30);
                for (int i = 0; i < 5; ++i) {
                    this.parameters[i].SetUnit(concatenatedUnits.Substring(i * 6, 6).Trim());
                }
            }
        }

        #endregion
    }
}
