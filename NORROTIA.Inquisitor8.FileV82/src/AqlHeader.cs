/*
 * Groups one configuration as plain settable values: offset and blanking, a DeviceSetup,
 * temperature mode, four relay setups, logging and report settings, pH scaler and offset, and a
 * downloaded flag. Every field has an initializer, so a new instance is complete without further
 * calls, and the constructor only overrides the first two relays. Its weir and relay members are
 * structs, so their properties hand out copies.
 */
namespace NORROTIA.Inquisitor8.FileV82
{
    #region using

    using System;

    #endregion

    [Serializable]
    public class AqlHeader
    {
        #region Attributes

        private float offset = 0;
        private float blanking = 0;
        /// <summary>
        /// new DeviceSetup() zeroes every field, so the default setup has DeviceType.VWeir and
        /// DeviceUnits.LitrePerSecond, the first member of each enum, and all numbers at 0.
        /// </summary>
        private DeviceSetup weirSetup = new DeviceSetup();
        private bool tempModeManual = false;
        private float temperature = 0;
        private float soundVelocity = 0;
        /// <summary>
        /// Each relay starts as a zeroed RelaySetup, that is RelayStatus.Disabled with At, On and
        /// Off at 0; only relay1 and relay2 are changed afterwards, so relay3 and relay4 stay
        /// disabled.
        /// </summary>
        private RelaySetup relay1 = new RelaySetup();
        private RelaySetup relay2 = new RelaySetup();
        private RelaySetup relay3 = new RelaySetup();
        private RelaySetup relay4 = new RelaySetup();
        private float totaliser = 0;
        private float twentymA = 0;
        private float logInterval = 0;
        private float reportInterval = 0;
        private float reportTime = 0;
        private float reportDay = 0;
        private bool printerEnabled = false;
        private string headType = "018";
        private float phScaler = 0;
        private float phOffset = 0;
        /// <summary>
        /// DeadBand is the only float setting that starts at something other than 0.
        /// </summary>
        private float deadBand = 0.25F;
        private bool downloaded = false;

        #endregion

        #region Constructor

        public AqlHeader()
        {
            // The fields are written directly because RelaySetup is a struct: setting
            // relay1.Status on the field changes it in place, while the same write through the
            // Relay1 property would act on a returned copy and does not compile.
            relay1.Status = RelayStatus.Sampler;
            relay1.At = 1;
            relay2.Status = RelayStatus.FlowLow;
            // Resulting defaults: relay 1 is Sampler with At 1 and On, Off at 0; relay 2 is
            // FlowLow with On 300, Off 200 and At 0.
            relay2.On = 300;
            relay2.Off = 200;
        }

        #endregion

        #region Properties

        public bool Downloaded
        {
            get { return this.downloaded; }
            set { this.downloaded = value; }
        }

        public string HeadType
        {
            get { return this.headType; }
            set { this.headType = value; }
        }

        public float DeadBand
        {
            get { return this.deadBand; }
            set { this.deadBand = value; }
        }

        public float Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        public float Blanking
        {
            get { return this.blanking; }
            set { this.blanking = value; }
        }

        public DeviceSetup WeirSetup
        {
            get { return this.weirSetup; }
            set { this.weirSetup = value; }
        }

        public bool TempModeManual
        {
            get { return this.tempModeManual; }
            set { this.tempModeManual = value; }
        }

        public float Temperature
        {
            get { return this.temperature; }
            set { this.temperature = value; }
        }

        public float SoundVelocity
        {
            get { return this.soundVelocity; }
            set { this.soundVelocity = value; }
        }

        /// <summary>
        /// Returns a copy of the struct; to change one relay value, read Relay1, modify the copy
        /// and assign it back, or the header keeps the old value.
        /// </summary>
        public RelaySetup Relay1
        {
            get { return this.relay1; }
            set { this.relay1 = value; }
        }

        public RelaySetup Relay2
        {
            get { return this.relay2; }
            set { this.relay2 = value; }
        }

        public RelaySetup Relay3
        {
            get { return this.relay3; }
            set { this.relay3 = value; }
        }

        public RelaySetup Relay4
        {
            get { return this.relay4; }
            set { this.relay4 = value; }
        }

        public float Totaliser
        {
            get { return this.totaliser; }
            set { this.totaliser = value; }
        }

        public float TwentymA
        {
            get { return this.twentymA; }
            set { this.twentymA = value; }
        }

        public float LogInterval
        {
            get { return this.logInterval; }
            set { this.logInterval = value; }
        }

        public float ReportInterval
        {
            get { return this.reportInterval; }
            set { this.reportInterval = value; }
        }

        public float ReportTime
        {
            get { return this.reportTime; }
            set { this.reportTime = value; }
        }

        public float ReportDay
        {
            get { return this.reportDay; }
            set { this.reportDay = value; }
        }

        public bool PrinterEnabled
        {
            get { return this.printerEnabled; }
            set { this.printerEnabled = value; }
        }

        public float PhScaler
        {
            get { return this.phScaler; }
            set { this.phScaler = value; }
        }

        public float PhOffset
        {
            get { return this.phOffset; }
            set { this.phOffset = value; }
        }


        #endregion
    }
}
