using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using NORROTIA.Framework;

namespace NORROTIA.USI.Common
{
    /// <summary>
    /// T is meant to be an input enum such as FlowInputs or LevelInputs. The constraint only
    /// enforces a struct that is IConvertible.
    /// </summary>
    public class ConfigAlarm<T> where T : struct, IConvertible
    {
        #region Enums

        public enum Comparisons
        {
            [Description("less than")]        LessThan,
            [Description("greater than")]     GreaterThan,
        }

        #endregion

        #region Properties

        /// <summary>
        /// Next Id in list.
        /// </summary>
        private static int nextId = 1;
        /// <summary>
        /// A shared counter for each closed type T. Each new alarm takes the current value and then
        /// bumps it, so indices start at 1 unless the counter is reset. Reset it after loading
        /// saved alarms, or new alarms will repeat indices.
        /// </summary>
        public static int NextId { get { return nextId; } set { nextId = value; } }

        /// <summary>
        /// Index of the Alarm
        /// </summary>
        private int index ;
        public int Index { get { return index; } set { index = value; } }

        /// <summary>
        /// The Input to base the Alarme on.
        /// </summary>
        private T input;
        public T Input { get { return input; } set { input = value; } }

        /// <summary>
        /// Value to compare input to.
        /// </summary>
        private double value;
        public double Value { get { return this.value; } set { this.value = value; } }

        /// <summary>
        /// Comparison to make.
        /// </summary>
        private Comparisons comparison;
        public Comparisons Comparison { get { return comparison; } set { comparison = value; } }

        /// <summary>
        /// Contact index/es (1, 2)
        /// </summary>
        private List<int> contacts;
        /// <summary>
        /// Never null after construction, but the setter accepts null.
        /// </summary>
        public List<int> Contacts { get { return contacts; } set { contacts = value; } }

        /// <summary>
        /// Alarm delay in seconds
        /// </summary>
        private int delayTrigger;
        public int DelayTrigger { get { return delayTrigger; } set { delayTrigger = value; } }

        /// <summary>
        /// Alarm delay reset in seconds
        /// </summary>
        private int delayReset;
        public int DelayReset { get { return delayReset; } set { delayReset = value; } }

        private bool smsEnabled;
        public bool SmsEnabled { get { return smsEnabled; } set { smsEnabled = value; } }

        /// <summary>
        /// Counts how many cycles condition has been satisfied
        /// </summary>
        private int delayTriggerCounter;
        /// <summary>
        /// The trigger counter, reset counter and flag are runtime state. They are not serialized,
        /// so a reloaded alarm starts with zero counts and no flag.
        /// </summary>
        [XmlIgnore]
        public int DelayTriggerCounter { get { return delayTriggerCounter; } set { delayTriggerCounter = value; } }

        /// <summary>
        /// Counts how many cycles condition has not been met.
        /// </summary>
        private int delayResetCounter;
        [XmlIgnore]
        public int DelayResetCounter { get { return delayResetCounter; } set { delayResetCounter = value; } }

        /// <summary>
        /// Condition state.
        /// </summary>
        private bool flagSent;
        [XmlIgnore]
        public bool FlagSent { get { return flagSent; } set { flagSent = value; } }
        #endregion

        #region Methods

        public ConfigAlarm()
        { 
            // The Index setter is used here. XML deserialization also runs this constructor, which
            // still uses up an id before the saved Index overwrites it.
            Index = nextId++;
            contacts = new List<int>();
        }

        #endregion

    }
}
