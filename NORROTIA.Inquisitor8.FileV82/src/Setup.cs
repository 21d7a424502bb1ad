/*
 * Defines the mutable value types that AqlHeader uses for its weir and relay settings, and the
 * enums that pick device kind, flow unit and relay role. DeviceSetup and RelaySetup each have a
 * constructor that sets every field and plain pass-through properties, so each copy is independent
 * of the others.
 */
namespace NORROTIA.Inquisitor8.FileV82
{
    #region usings

    using System;

    #endregion

    [Serializable]
    public struct DeviceSetup
    {
        #region Attributes

        private DeviceType deviceType;
        private float maxFlow;
        private float noFlow;
        private DeviceUnits units;
        /// <summary>
        /// Stored and returned unchanged; nothing in this type reads or checks them.
        /// </summary>
        private float param1;
        private float param2;
        private float param3;

        #endregion

        #region Constructor

        /// <summary>
        /// Takes every field as an argument; default(DeviceSetup) instead gives VWeir,
        /// LitrePerSecond and zeros.
        /// </summary>
        public DeviceSetup(DeviceType deviceType, float maxFlow, float noFlow, DeviceUnits units, float param1, float param2, float param3)
        {
            this.deviceType = deviceType;
            this.maxFlow = maxFlow;
            this.noFlow = noFlow;
            this.units = units;
            this.param1 = param1;
            this.param2 = param2;
            this.param3 = param3;
        }

        #endregion

        #region Properties

        public DeviceType DeviceType
        {
            get { return this.deviceType; }
            set { this.deviceType = value; }
        }

        public float MaxFlow
        {
            get { return this.maxFlow; }
            set { this.maxFlow = value; }
        }

        public float NoFlow
        {
            get { return this.noFlow; }
            set { this.noFlow = value; }
        }

        public DeviceUnits Units
        {
            get { return this.units; }
            set { this.units = value; }
        }

        public float Param1
        {
            get { return this.param1; }
            set { this.param1 = value; }
        }

        public float Param2
        {
            get { return this.param2; }
            set { this.param2 = value; }
        }

        public float Param3
        {
            get { return this.param3; }
            set { this.param3 = value; }
        }

        #endregion
    }

    [Serializable]
    public struct RelaySetup
    {
        #region Attributes

        private RelayStatus status;
        private float at;
        private float on;
        private float off;

        #endregion

        #region Constructor

        /// <summary>
        /// Arguments follow the field order, status then at, on and off; none is checked, so any
        /// combination is kept as given.
        /// </summary>
        public RelaySetup(RelayStatus status, float at, float on, float off)
        {
            this.status = status;
            this.at = at;
            this.on = on;
            this.off = off;
        }

        #endregion

        #region Properties

        public RelayStatus Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public float At
        {
            get { return this.at; }
            set { this.at = value; }
        }

        public float On
        {
            get { return this.on; }
            set { this.on = value; }
        }


        public float Off
        {
            get { return this.off; }
            set { this.off = value; }
        }


        #endregion
    }

    /// <summary>
    /// Members take the numbers 0, 1, 2 in declared order, and a zero-initialised DeviceSetup reads
    /// as the first member; inserting or reordering members shifts these numbers for any value held
    /// as its number.
    /// </summary>
    [Serializable]
    public enum DeviceType
    {
        VWeir, RectFlume, RectWeir
    }

    [Serializable]
    public enum DeviceUnits
    {
        /// <summary>
        /// SiteV82 never reads DeviceUnits; its conversions match unit strings such as L/s and
        /// m3/hour instead.
        /// </summary>
        LitrePerSecond, CubicMetrePerSecond, LitrePerHour, CubicMetrePerHour, CubicMetrePerDay, CubicMetrePerMinute
    }

    [Serializable]
    public enum RelayStatus
    {
        /// <summary>
        /// Disabled is member 0, so a zero-initialised RelaySetup, such as relay3 and relay4 in a
        /// new AqlHeader, is disabled.
        /// </summary>
        Disabled, FlowHigh, FlowLow, PhHigh, PhLow, Sampler
    }
}
