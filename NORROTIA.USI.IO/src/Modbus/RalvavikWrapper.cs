/*
 * Drives one probe over a Modbus serial link through the static ModbusWrapper. Connect opens the
 * port, reads a 32-character serial number, picks the probe type from its prefix, then loads the
 * measurement time, ranges, units and names into the five Parameters slots. Read starts a
 * measurement, sleeps for the measurement time, polls a packed status word until no slot is under
 * way, then copies five big-endian floats into the slots. Turbidity probes instead run two
 * separate start, poll and read cycles. Each SetStatus call raises ConnectionStatusChanged. Failed
 * reads count down lostProbeCounter and reconnect once it drops below zero, and isConnecting makes
 * reads skip I/O while a connect runs.
 */
using System;
using System.Collections.Generic;
using NORROTIA.Framework.Wrapper;
using System.Xml.Serialization;
using NORROTIA.Framework;
namespace NORROTIA.USI.IO.Modbus
{
    public class RalvavikWrapper
    {
        public enum ConnectionStatus
        {
            [Description("Cannot open com port")]
            ComPortError,
            [Description("Probe not found")]
            NoRalvavikProbe,
            [Description("Probe's serial number is invalid")]
            SerialNumberError,
            [Description("OK")]
            OK
        }
        /// <summary>
        /// None means no probe has been recognised. Connect resets the type to None before every
        /// attempt.
        /// </summary>
        public enum ProbeType
        {
            None,
            Ph,
            Conductivity,
            Turbidity,
            DO
        }
        private enum Register : int
        {
            SerialNumber = 0x0D10,
            StartMeasurement = 0x0001,
            Id = 0x00a3,
            CheckReadingStatus = 0x0052,
            Measurement = 0x0053,
            MeasurementTime = 0x00A4,
            AverageLength = 0x00aa,
            LowLimitTemperature = 0x0de5,
            TemperatureUnit = 0x0d22
        }

        /// <summary>
        /// Starts as ComPortError, so the first Read always calls Connect before measuring.
        /// </summary>
        private ConnectionStatus status = ConnectionStatus.ComPortError;
        private ProbeType type = ProbeType.None;
        /// <summary>
        /// Thread.Sleep treats this value as milliseconds. It stays 0 if the register read fails.
        /// </summary>
        private int measurementTime = 0;
        /// <summary>
        /// True only while Connect runs. Read and both turbidity cycles return None without
        /// touching the bus while it is set.
        /// </summary>
        private bool isConnecting = false;
        /// <summary>
        /// Only stored and returned here. No method in this class checks it.
        /// </summary>
        private bool isEnabled = false;
        private int selectedParam = 0;

        private string serialNumber = string.Empty;
        private byte unitAddress = 0x01;

        /// <summary>
        /// Slot 0 is always temperature and slots 1 to 4 depend on the probe. This order matches
        /// the 3-bit fields of the status word and the float order of the measurement reply.
        /// </summary>
        private RalvavikParameter[] parameters = new RalvavikParameter[5];
        /// <summary>
        /// Starts at 5 and is decremented by every failed read. Tracing the check in Read: failures
        /// 1 to 6 take it from 5 down to -1, so the 7th consecutive failure is the first to
        /// reconnect. It returns to 5 only when a read finds the status not OK and a reconnect
        /// succeeds.
        /// </summary>
        private int lostProbeCounter = RalvavikWrapper.LostProbeMax;
        /// <summary>
        /// Also caps the status poll loop at five tries.
        /// </summary>
        private const int LostProbeMax = 5;

        public event EventHandler ConnectionStatusChanged;

        /// <summary>
        /// Fills every slot, so Parameters holds no nulls unless its setter replaces the array.
        /// </summary>
        public RalvavikWrapper()
        {
            for (int i = 0; i < this.parameters.Length; i++)
            {
                this.parameters[i] = new RalvavikParameter();
            }
        }
        
        /// <summary>
        /// Assigning the address, including from an XML deserializer, runs a full Connect with bus
        /// traffic and status events.
        /// </summary>
        public byte UnitAddress
        {
            get
            {
                return this.unitAddress;
            }
            set
            {
                this.unitAddress = value;
                this.Connect();
            }
        }

        public bool IsEnabled
        {
            get
            {
                return this.isEnabled;
            }
            set
            {
                this.isEnabled = value;
            }
        }

        public int SelectedParam
        {
            get
            {
                return this.selectedParam;
            }
            set
            {
                this.selectedParam = value;
            }
        }
        /// <summary>
        /// The slots are rebuilt from the probe on every connect, so they are kept out of XML.
        /// </summary>
        [XmlIgnore()]
        public RalvavikParameter[] Parameters
        {
            get
            {
                return this.parameters;
            }
            set
            {
                this.parameters = value;
            }
        }

        /// <summary>
        /// Accepts only 1..247, the Modbus unicast range. The write goes to address 0, the
        /// broadcast address, so every unit listening on the line takes the new Id. The returned
        /// value reflects only the range check.
        /// </summary>
        public static bool SetAddress(byte newAddress)
        {
            byte[] reply;
            if (newAddress < 1 || newAddress > 247)
            {
                return false;
            }
            else
            {
                ModbusWrapper.WriteSingleRegister(0, (ushort)Register.Id, newAddress, out reply);
                return true;
            }
        }

        /// <summary>
        /// A selectedParam outside 0..4 throws IndexOutOfRangeException, here and in
        /// GetSelectedParameterName.
        /// </summary>
        public float GetSelectedParameterValue()
        {
            return this.parameters[this.selectedParam].GetValue();
        }

        public string GetSelectedParameterName()
        {
            return this.parameters[this.selectedParam].GetName();
        }

        public ConnectionStatus Connect()
        {
            return this.Connect(this.unitAddress);
        }

        /// <summary>
        /// Stores the address first so every later register access uses it. Clearing the type means
        /// a failed attempt leaves no probe type from before.
        /// </summary>
        public ConnectionStatus Connect(byte address)
        {
            this.unitAddress = address;
            this.type = ProbeType.None;

            this.isConnecting = true;

            // Every branch below calls SetStatus exactly once, so the returned status always
            // belongs to this attempt.
            if (ModbusWrapper.OpenComPort())
            {
                // A failed serial-number transaction is reported as NoRalvavikProbe, the same as
                // an empty serial number.
                if (this.ReadSerialNumber(out this.serialNumber) == ModbusWrapper.TransactionStatus.Success)
                {
                    if (this.serialNumber != String.Empty)
                    {
                        // The text after "SN-" picks the probe type. A serial number without the
                        // prefix is SerialNumberError, and an unknown prefix is too.
                        if (this.serialNumber.StartsWith("SN-"))
                        {
                            if (this.serialNumber.StartsWith("SN-PPHR"))
                            {
                                this.type = ProbeType.Ph;
                            }
                            else if (this.serialNumber.StartsWith("SN-PODO"))
                            {
                                this.type = ProbeType.DO;
                            }
                            else if (this.serialNumber.StartsWith("SN-PNEP"))
                            {
                                this.type = ProbeType.Turbidity;

                                // Turbidity and conductivity probes both get five words written
                                // from register 0x0A5: a zero followed by four 0x400 values.
                                ushort d1 = 0x400;
                                ushort d2 = 0x400;
                                ushort d3 = 0x400;
                                ushort d4 = 0x400;
                                ushort[] data = new ushort[5];
                                data[0] = 0;
                                data[1] = d1;
                                data[2] = d2;
                                data[3] = d3;
                                data[4] = d4;

                                this.SetMultipleCustom(0x0A5, data);
                            }
                            else if (this.serialNumber.StartsWith("SN-PC4E"))
                            {
                                this.type = ProbeType.Conductivity;

                                ushort d1 = 0x400;
                                ushort d2 = 0x400;
                                ushort d3 = 0x400;
                                ushort d4 = 0x400;
                                ushort[] data = new ushort[5];
                                data[0] = 0;
                                data[1] = d1;
                                data[2] = d2;
                                data[3] = d3;
                                data[4] = d4;

                                this.SetMultipleCustom(0x0A5, data);
                            }
                            else
                            {
                                this.SetStatus(ConnectionStatus.SerialNumberError);
                                // Keeping the type None skips the OK block below, so the
                                // SerialNumberError status stands.
                                this.type = ProbeType.None;
                            }

                            if (this.type != ProbeType.None)
                            {
                                // The transaction result is ignored here. On failure
                                // measurementTime is 0, so reads poll without waiting.
                                this.ReadMeasurementTime(out this.measurementTime);
                                this.InitializeParameters();

                                // OK is set only after the parameters are filled, so
                                // ConnectionStatusChanged handlers already see names, ranges and
                                // units.
                                this.SetStatus(ConnectionStatus.OK);
                            }
                        }
                        else
                        {
                            this.SetStatus(ConnectionStatus.SerialNumberError);
                        }
                    }
                    else
                    {
                        this.SetStatus(ConnectionStatus.NoRalvavikProbe);
                    }
                }
                else
                {
                    this.SetStatus(ConnectionStatus.NoRalvavikProbe);
                }
            }
            else
            {
                this.SetStatus(ConnectionStatus.ComPortError);
            }

            this.isConnecting = false;

            return this.GetStatus();
        }
        /// <summary>
        /// Ranges and units come from probe registers before the names are set. Slot 0 is always
        /// named Temperature. For ProbeType.None, slots 1 to 4 keep whatever names they had. A DO
        /// probe gives slots 1 to 3 the same name.
        /// </summary>
        public void InitializeParameters()
        {
            this.InitializeParametersRanges();
            this.InitializeParametersUnits();

            this.Parameters[0].SetName("Temperature");
            this.Parameters[0].Assign(true);

            switch (this.type)
            {
                case ProbeType.Ph:
                    this.Parameters[1].SetName("pH");
                    this.Parameters[1].Assign(true);
                    this.Parameters[2].SetName("Redox");
                    this.Parameters[2].Assign(true);
                    this.Parameters[3].SetName("None");
                    this.Parameters[3].Assign(false);
                    this.Parameters[4].SetName("None");
                    this.Parameters[4].Assign(false);
                    break;
                case ProbeType.Conductivity:
                    this.Parameters[1].SetName("Conductivity");
                    this.Parameters[1].Assign(true);
                    this.Parameters[2].SetName("Salinity");
                    this.Parameters[2].Assign(true);
                    this.Parameters[3].SetName("TDS");
                    this.Parameters[3].Assign(true);
                    this.Parameters[4].SetName("None");
                    this.Parameters[4].Assign(false);
                    break;
                case ProbeType.Turbidity:
                    this.Parameters[1].SetName("NTU");
                    this.Parameters[1].Assign(true);
                    this.Parameters[2].SetName("FNU");
                    this.Parameters[2].Assign(true);
                    this.Parameters[3].SetName("Turbidity");
                    this.Parameters[3].Assign(true);
                    this.Parameters[4].SetName("None");
                    this.Parameters[4].Assign(false);
                    break;

                case ProbeType.DO:
                    this.Parameters[1].SetName("Oxygen");
                    this.Parameters[1].Assign(true);
                    this.Parameters[2].SetName("Oxygen");
                    this.Parameters[2].Assign(true);
                    this.Parameters[3].SetName("Oxygen");
                    this.Parameters[3].Assign(true);
                    this.Parameters[4].SetName("None");
                    this.Parameters[4].Assign(false);
                    break;
            }
        }
        public string GetSerialNumber()
        {
            return this.serialNumber;
        }

        public ProbeType GetProbeType()
        {
            return this.type;
        }

        /// <summary>
        /// Sixteen registers give 32 bytes. The data starts at offset 3, after the address,
        /// function code and byte count of a Modbus read reply. Each byte becomes one character,
        /// and the surrounding whitespace is trimmed. The out value stays empty on failure.
        /// </summary>
        public ModbusWrapper.TransactionStatus ReadSerialNumber(out string serialNumber)
        {
            serialNumber = String.Empty;
            byte[] reply;

            ModbusWrapper.TransactionStatus status = ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.SerialNumber, 16, out reply);

            if (status == ModbusWrapper.TransactionStatus.Success)
            {
                serialNumber = RalvavikWrapper.ExtractStringFromBytes(reply, 3, 32).Trim();
            }

            return status;
        }

        public ModbusWrapper.TransactionStatus ReadMeasurementTime(out int measurementTime)
        {
            measurementTime = 0;
            byte[] reply;

            ModbusWrapper.TransactionStatus status = ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.MeasurementTime, 1, out reply);

            if (status == ModbusWrapper.TransactionStatus.Success)
            {
                // The register is big-endian. For example, reply[3] = 0x01 and reply[4] = 0xF4
                // give 500, which Read sleeps as 500 ms.
                measurementTime = (reply[3] << 8) | reply[4];
            }

            return status;
        }

        /// <summary>
        /// Reports the first cycle's status if it did not succeed, otherwise the second cycle's.
        /// </summary>
        public ModbusWrapper.TransactionStatus ReadTurbidity()
        {
            // Both cycles run even if the first fails. The first fills slots 0 to 2 and the second
            // fills slot 3.
            ModbusWrapper.TransactionStatus status1 = this.ReadTUrbidity1();
            ModbusWrapper.TransactionStatus status2 = this.ReadTUrbidity2();

            return status1 != ModbusWrapper.TransactionStatus.Success ? status1 : status2;
        }

        /// <summary>
        /// Turbidity probes are diverted before the isConnecting check, because each turbidity
        /// cycle makes that check itself. Unlike those cycles, this path goes on measuring even if
        /// its reconnect fails.
        /// </summary>
        public virtual ModbusWrapper.TransactionStatus Read()
        {
            if (this.GetProbeType() == ProbeType.Turbidity)
            {
                return this.ReadTurbidity();
            }

            ModbusWrapper.TransactionStatus status = ModbusWrapper.TransactionStatus.None;

            if (!this.isConnecting)
            {
                if (this.GetStatus() != ConnectionStatus.OK)
                {
                    this.Connect();

                    if (this.GetStatus() == ConnectionStatus.OK)
                    {
                        this.lostProbeCounter = RalvavikWrapper.LostProbeMax;
                    }
                }

                byte[] reply;
                bool success = false;
                ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort)Register.StartMeasurement, (ushort)0x001f, out reply);
                ModbusWrapper.TransactionStatus writeStatus;
                // The status of this write becomes the method's result when the measurement does
                // not complete.
                if ((writeStatus = ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort)Register.StartMeasurement, (ushort)0x001f, out reply)) == ModbusWrapper.TransactionStatus.Success)
                {
                    System.Threading.Thread.Sleep(this.measurementTime);

                    int counter = 0;
                    // With measurementTime spent, up to five polls follow, each unfinished one
                    // followed by a 100 ms sleep. That adds at most 500 ms.
                    while (!success && counter < RalvavikWrapper.LostProbeMax)
                    {
                        if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.CheckReadingStatus, 1, out reply) == ModbusWrapper.TransactionStatus.Success)
                        {
                            // The status word packs 3 bits per slot, with slot 0 in the lowest
                            // bits. For example, x = 0x49 sets status 1 in slots 0, 1 and 2 and
                            // status 0 in slots 3 and 4.
                            int x = (reply[3] << 8) | reply[4];
                            this.Parameters[4].SetMeasurementStatus((MeasurementStatus)((x & 0x7000) >> 12));
                            this.Parameters[3].SetMeasurementStatus((MeasurementStatus)((x & 0xe00) >> 9));
                            this.Parameters[2].SetMeasurementStatus((MeasurementStatus)((x & 0x1c0) >> 6));
                            this.Parameters[1].SetMeasurementStatus((MeasurementStatus)((x & 0x38) >> 3));
                            this.Parameters[0].SetMeasurementStatus((MeasurementStatus)((x & 0x7) >> 0));

                        }

                        // If a poll transaction fails, the slots keep the statuses they had
                        // before, and those alone decide whether the loop ends.
                        if (this.Parameters[0].GetMeasurementStatus() != MeasurementStatus.UnderWay && 
                            this.Parameters[1].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.Parameters[2].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.Parameters[3].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.Parameters[4].GetMeasurementStatus() != MeasurementStatus.UnderWay)
                        {
                            success = true;
                            break;
                        }
                        else
                        {
                            counter++;
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }

                if (success)
                {
                    // Ten registers give 20 bytes, which is five floats, one per slot. Success is
                    // returned once polling ends, even if this read fails and the slots keep their
                    // earlier values.
                    if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.Measurement, 10, out reply) == ModbusWrapper.TransactionStatus.Success)
                    {
                        float[] values = RalvavikWrapper.ExtractFloatsFromBytes(reply, 3, 20);

                        for(int i=0; i<5; i++)
                        {
                            this.Parameters[i].SetValue(values[i]);
                        }
                    }
                    status = ModbusWrapper.TransactionStatus.Success;
                }
                else
                {
                    // The post-decrement compares the old value, so -1 is the first value that
                    // triggers a reconnect. The counter keeps falling after that.
                    if (this.lostProbeCounter-- < 0)
                    {
                        this.Connect();
                    }

                    // Values are zeroed only when the link is not OK. A timed-out measurement on a
                    // connected probe keeps its last values.
                    if (this.GetStatus() != ConnectionStatus.OK)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            this.Parameters[i].SetValue(0);
                        }
                    }
                    // writeStatus can be Success here when only the polling timed out.
                    status = writeStatus;
                }
            }

            return status;
        }

        public ConnectionStatus GetStatus()
        {
            return this.status;
        }

        /// <summary>
        /// Raises the event on every call, even when the status does not change.
        /// </summary>
        public void SetStatus(ConnectionStatus status)
        {
            this.status = status;
            this.OnConnectionStatusChanged();
        }

        /// <summary>
        /// The length is truncated to 16 bits, and the write result is ignored.
        /// </summary>
        public void SetAverageLength(int length)
        {
            byte[] reply;
            ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort)Register.AverageLength, (ushort)length, out reply);
        }

        /// <summary>
        /// Returns 0 when the read fails, which callers cannot tell apart from a stored length of
        /// 0.
        /// </summary>
        public int GetAverageLength()
        {
            byte[] reply;
            if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.AverageLength, 1, out reply) == ModbusWrapper.TransactionStatus.Success)
            {
                return (int)((reply[3] << 8) | reply[4]);
            }
            return 0;
        }

        /// <summary>
        /// The params array lets callers pass single words, as both reset methods do.
        /// </summary>
        public string SetMultipleCustom(ushort register, params ushort[] value)
        {
            return ModbusWrapper.SetMultipleCustom(this.unitAddress, register, value);
        }

        public void ResetToFactoryCalibration()
        {
            this.SetMultipleCustom(0x0002, 0x00ff);
        }

        /// <summary>
        /// Indexes 0 to 4 map to one bit each, 1 &lt;&lt; index, so index 3 writes 0x0008. Any
        /// other index writes 0.
        /// </summary>
        public void ResetToFactoryCalibration(byte indexParam)
        {
            ushort value = 0;

            if(indexParam == 0)
            {
                value = 0x0001;
            }

            if (indexParam == 1)
            {
                value = 0x0002;
            }

            if (indexParam == 2)
            {
                value = 0x0004;
            }

            if (indexParam == 3)
            {
                value = 0x0008;
            }

            if (indexParam == 4)
            {
                value = 0x0010;
            }


            this.SetMultipleCustom(0x0002, value);
        }

        /// <summary>
        /// Twenty registers give 40 bytes, which is ten floats taken as pairs per slot: slot i gets
        /// ranges[2i] and ranges[2i + 1], so slot 2 gets ranges[4] and ranges[5]. If the read
        /// fails, the earlier ranges stay.
        /// </summary>
        protected virtual void InitializeParametersRanges()
        {
            byte[] reply;
            if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.LowLimitTemperature, 20, out reply) == ModbusWrapper.TransactionStatus.Success)
            {
                float[] ranges = RalvavikWrapper.ExtractFloatsFromBytes(reply, 3, 40);
                for (int i = 0; i < 5; i++)
                {
                    parameters[i].SetMeasurementRange(ranges[i * 2], ranges[i * 2 + 1]);
                }
            }
        }
        
        /// <summary>
        /// Handlers run synchronously on the thread that changed the status, including in the
        /// middle of Connect.
        /// </summary>
        protected virtual void OnConnectionStatusChanged()
        {
            if (this.ConnectionStatusChanged != null)
            {

                this.ConnectionStatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Maps each byte to one char with no text encoding.
        /// </summary>
        private static string ExtractStringFromBytes(byte[] bytes, int offset, int length)
        {
            string s = String.Empty;
            for (int i = offset; i < offset + length; i++)
            {
                s += (char)bytes[i];
            }

            return s;
        }

        private static float[] ExtractFloatsFromBytes(byte[] bytes, int offset, int length)
        {
            List<float> values = new List<float>();

            for (int i = offset; i < offset + length; i += 4)
            {
                // The device sends each float most-significant byte first. Reversing the four
                // bytes fits BitConverter on a little-endian host, so 41 20 00 00 becomes 00 00 20
                // 41, which reads as 10.0f.
                values.Add(BitConverter.ToSingle(new byte[] { bytes[i+3], bytes[i+2], bytes[i+1], bytes[i] }, 0));
            }

            return values.ToArray();
        }

        private void InitializeParametersUnits()
        {
            byte[] reply;
            if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.TemperatureUnit, 15, out reply) == ModbusWrapper.TransactionStatus.Success)
            {
                // Fifteen registers give 30 characters, which are five fixed 6-character unit
                // fields. Slot i takes characters 6i to 6i + 5, trimmed, so slot 1 gets characters
                // 6 to 11.
                string units = RalvavikWrapper.ExtractStringFromBytes(reply, 3, 30);

                for (int i = 0; i < 5; i++)
                {
                    this.Parameters[i].SetUnit(units.Substring(i * 6, 6).Trim());
                }
            }
        }

        /// <summary>
        /// Starts a measurement with command word 0x0007 and polls all five status fields, but
        /// stores values only for slots 0 to 2. If a reconnect fails, it returns Other without
        /// measuring.
        /// </summary>
        private ModbusWrapper.TransactionStatus ReadTUrbidity1()
        {
            ModbusWrapper.TransactionStatus status = ModbusWrapper.TransactionStatus.None;

            if (!this.isConnecting)
            {
                if (this.GetStatus() != ConnectionStatus.OK)
                {
                    this.Connect();

                    if (this.GetStatus() == ConnectionStatus.OK)
                    {
                        this.lostProbeCounter = RalvavikWrapper.LostProbeMax;
                    }
                    else
                    {
                        return ModbusWrapper.TransactionStatus.Other;
                    }
                }

                byte[] reply;
                bool success = false;
                ModbusWrapper.TransactionStatus writeStatus;
                if ((writeStatus = ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort)Register.StartMeasurement, (ushort)0x0007, out reply)) == ModbusWrapper.TransactionStatus.Success)
                {
                    System.Threading.Thread.Sleep(this.measurementTime);

                    int counter = 0;
                    while (!success && counter < RalvavikWrapper.LostProbeMax)
                    {
                        if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.CheckReadingStatus, 1, out reply) == ModbusWrapper.TransactionStatus.Success)
                        {
                            int x = (reply[3] << 8) | reply[4];
                            this.parameters[4].SetMeasurementStatus((MeasurementStatus)((x & 0x7000) >> 12));
                            this.parameters[3].SetMeasurementStatus((MeasurementStatus)((x & 0xe00) >> 9));
                            this.parameters[2].SetMeasurementStatus((MeasurementStatus)((x & 0x1c0) >> 6));
                            this.parameters[1].SetMeasurementStatus((MeasurementStatus)((x & 0x38) >> 3));
                            this.parameters[0].SetMeasurementStatus((MeasurementStatus)((x & 0x7) >> 0));

                        }

                        if (this.parameters[0].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.parameters[1].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.parameters[2].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.parameters[3].GetMeasurementStatus() != MeasurementStatus.UnderWay &&
                            this.parameters[4].GetMeasurementStatus() != MeasurementStatus.UnderWay)
                        {
                            success = true;
                            break;
                        }
                        else
                        {
                            counter++;
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }

                if (success)
                {
                    if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.Measurement, 10, out reply) == ModbusWrapper.TransactionStatus.Success)
                    {
                        float[] values = RalvavikWrapper.ExtractFloatsFromBytes(reply, 3, 20);

                        for (int i = 0; i < 3; i++)
                        {
                            this.parameters[i].SetValue(values[i]);
                        }
                    }
                    status = ModbusWrapper.TransactionStatus.Success;
                }
                else
                {
                    if (this.lostProbeCounter-- < 0)
                    {
                        this.Connect();
                    }

                    if (this.GetStatus() != ConnectionStatus.OK)
                    {
                        // A lost link zeroes all five slots, including slot 3, which this cycle
                        // does not read.
                        for (int i = 0; i < 5; i++)
                        {
                            this.parameters[i].SetValue(0);
                        }
                    }
                    status = writeStatus;
                }
            }

            return status;
        }

        /// <summary>
        /// Starts a measurement with command word 0x0008 and watches only slot 3's status bits. A
        /// turbidity read therefore waits for measurementTime twice, once in each cycle.
        /// </summary>
        private ModbusWrapper.TransactionStatus ReadTUrbidity2()
        {
            ModbusWrapper.TransactionStatus status = ModbusWrapper.TransactionStatus.None;

            if (!this.isConnecting)
            {
                if (this.GetStatus() != ConnectionStatus.OK)
                {
                    this.Connect();

                    if (this.GetStatus() == ConnectionStatus.OK)
                    {
                        this.lostProbeCounter = RalvavikWrapper.LostProbeMax;
                    }
                    else
                    {
                        return ModbusWrapper.TransactionStatus.Other;
                    }
                }

                byte[] reply;
                bool success = false;
                ModbusWrapper.TransactionStatus writeStatus;
                if ((writeStatus = ModbusWrapper.WriteSingleRegister(this.unitAddress, (ushort)Register.StartMeasurement, (ushort)0x0008, out reply)) == ModbusWrapper.TransactionStatus.Success)
                {
                    System.Threading.Thread.Sleep(this.measurementTime);

                    int counter = 0;
                    while (!success && counter < RalvavikWrapper.LostProbeMax)
                    {
                        if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.CheckReadingStatus, 1, out reply) == ModbusWrapper.TransactionStatus.Success)
                        {
                            int x = (reply[3] << 8) | reply[4];
                            this.parameters[3].SetMeasurementStatus((MeasurementStatus)((x & 0xe00) >> 9));
                        }

                        if (this.parameters[3].GetMeasurementStatus() != MeasurementStatus.UnderWay)
                        {
                            success = true;
                            break;
                        }
                        else
                        {
                            counter++;
                            System.Threading.Thread.Sleep(100);
                        }
                    }
                }

                if (success)
                {
                    if (ModbusWrapper.ReadHoldingRegister(this.unitAddress, (ushort)Register.Measurement, 10, out reply) == ModbusWrapper.TransactionStatus.Success)
                    {
                        float[] values = RalvavikWrapper.ExtractFloatsFromBytes(reply, 3, 20);
                        // Of the five floats returned, only slot 3's value is kept.
                        this.parameters[3].SetValue(values[3]);
                    }
                    status = ModbusWrapper.TransactionStatus.Success;
                }
                else
                {
                    // Both cycles decrement the same counter, so a single failing turbidity read
                    // can lower it by two.
                    if (this.lostProbeCounter-- < 0)
                    {
                        this.Connect();
                    }

                    if (this.GetStatus() != ConnectionStatus.OK)
                    {
                        this.parameters[3].SetValue(0);
                    }
                    status = writeStatus;
                }
            }

            return status;
        }
    }
}
