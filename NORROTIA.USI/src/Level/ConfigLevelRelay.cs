using System;
using NORROTIA.Framework;
using System.Xml.Serialization;

namespace NORROTIA.USI.Level
{
    /// <summary>
    /// Represents the Configuration for a Relay.
    /// </summary>
    public class ConfigLevelRelay
    {
        /// <summary>
        /// The Description text is what the user sees for each value. Values without one show under
        /// their member name.
        /// </summary>
        public enum Controls
        {
                                          Off,
            [Description("Set Points")]   Setpoints,
            [Description("In bound")]     Inbound,
            [Description("Out bound")]    OutOfBound,
                                          Time,
            [Description("Lost Echo")]    Lostecho,
        }

        public enum Inputs
        {
            Level,
            Distance,
            Volume,
            Temperature,
            Weight,
        }

        public enum Tanks
        {
                                                      Tank1,
                                                      Tank2,
            [Description("Sum (1+2)")]                SumTanks,
            [Description("Difference (1-2)")]         DifferenceTanks,
            [Description("Average")]                  AverageTanks
        }
      
        /// <summary>
        /// Relay index [0..7]
        /// </summary>
        private int index;
        /// <summary>
        /// Setting the index raises Modified. The constructor sets the field directly, so building
        /// a relay raises no event.
        /// </summary>
        public int Index 
        { 
            get { return index; } 
            set 
            { 
                index = value;
                OnModified();
            } 
        }

        /// <summary>
        /// Order of Clock Relay within Pump Group [1]
        /// </summary>
        private int order = 1;
        /// <summary>
        /// The default of 1 gives a relay created without settings a first place in its pump group.
        /// </summary>
        public int Order
        {
            get { return order; }
            set
            {
                order = value;
                OnModified();
            }
        }

        /// <summary>
        /// Control type
        /// </summary>
        private Controls control;
        public Controls Control 
        {
            get { return control; }
            set
            {
                control = value;
                OnModified();
            }
        }

        /// <summary>
        /// Input type
        /// </summary>
        private Inputs input;
        public Inputs Input 
        {
            get { return input; }
            set
            {
                input = value;
                OnModified();
            }
        }

        /// <summary>
        /// Which Tank the sensor should be watching.
        /// </summary>
        private Tanks tank;
        public Tanks Tank 
        {
            get { return tank; }
            set
            {
                tank = value;
                OnModified();
            }
        }

        /// <summary>
        /// Value to trip the relay
        /// </summary>
        private double on;
        /// <summary>
        /// The value at which the relay trips. How it compares with Off depends on the Control
        /// mode.
        /// </summary>
        public double On 
        {
            get { return on; }
            set
            {
                on = value;
                OnModified();
            }
        }

        /// <summary>
        /// Value to trip one relay off and turn the next relay on
        /// </summary>
        private double off;
        public double Off 
        {
            get { return off; }
            set
            {
                off = value;
                OnModified();
            }
        }

        /// <summary>
        /// delay to turn the relay on whilst the 'on' value is reached
        /// </summary>
        private int delayInSecond;
        public int DelayInSecond
        {
            get { return delayInSecond; }
            set
            {
                delayInSecond = value;
                OnModified();
            }
        }

        /// <summary>
        /// Runtime of relay ranalytic
        /// </summary>
        private int runTime;
        /// <summary>
        /// Run time is counted while running, so it is left out of the saved XML and sets without
        /// raising Modified.
        /// </summary>
        [XmlIgnore]
        public int RunTime
        {
            get { return runTime; }
            set { runTime = value; }
        }

        /// <summary>
        /// Pump Group Index [0..2]
        /// </summary>
        private int pumpGroupIndex = -1;
        /// <summary>
        /// -1 means the relay is in no pump group. Valid groups are 0 to 2.
        /// </summary>
        public int PumpGroupIndex
        {
            get { return pumpGroupIndex; }
            set
            {
                pumpGroupIndex = value;
                OnModified();
            }
        }

        /// <summary>
        /// This event gets called when a property is modified on any work object.
        /// </summary>
        public event EventHandler Modified;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ConfigLevelRelay() : this(0)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="index">Index of the relay</param>
        public ConfigLevelRelay(int index)
        {
            // The field is written directly so that no Modified event fires before any handler is
            // attached.
            this.index = index;
        }

        /// <summary>
        /// This function is called when a property is modified on any work object.
        /// </summary>
        protected virtual void OnModified()
        {
            // The null check stops a NullReferenceException when nothing is subscribed. The
            // handler is read twice, so a handler removed between the check and the call on
            // another thread could still fault.
            if (Modified != null)
                Modified(this, new EventArgs());
        }
    }
}
