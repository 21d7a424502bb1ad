/*
 * Holds one pump's index and the strategy used to control it. The shorter constructors fill in
 * index 0 and Alternate for the values they omit.
 */
using NORROTIA.Framework;


namespace NORROTIA.USI.Level
{
    public class ConfigLevelPump
    {
        /// <summary>
        /// Members count from 0 in order, with Alternate as 0. Four of the five carry a Description
        /// holding spaced-out text; Alternate has none.
        /// </summary>
        public enum PumpControls : int
        {
            Alternate,
            [Description("Duty Assist")]
            DutyAssist,
            [Description("Alternate / Duty Assist")]
            AlternateDutyAssist,
            [Description("Least Run Time")]
            LeastRunningTime,
            [Description("First On First Off")]
            FirstOnFirstOff,
        }

        private int index;
        private PumpControls control;

        public ConfigLevelPump()
            : this(0, PumpControls.Alternate)
        {
        }

        public ConfigLevelPump(int index)
            : this(index, PumpControls.Alternate)
        {
        }

        public ConfigLevelPump(int index, PumpControls control)
        {
            this.index = index;
            this.control = control;
        }

        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public PumpControls Control
        {
            get { return this.control; }
            set { this.control = value; }
        }
    }
}
