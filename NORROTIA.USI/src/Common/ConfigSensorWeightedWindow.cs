/*
 * Describes one weighted window as a start and end bound, a weight, and enabled and track flags,
 * set through the constructor or the properties.
 */
using System.Xml.Serialization;

namespace NORROTIA.USI.Common
{
    public class ConfigSensorWeightedWindow
    {

        /// <summary>
        /// Defaults are start 0, end 100 and weight 1.0, with enabled and track both off.
        /// </summary>
        public ConfigSensorWeightedWindow() : this(0, 100, 1.0F, false, false)
        {
           
        }
        public ConfigSensorWeightedWindow(int start, int end, float coeff, bool enabled, bool track)
        {
            this.start=start;
            this.end= end;
            this.coeff= coeff;
            this.enabled= enabled;
            this.track= track;

        }
        /// <summary>
        /// Weight reads and writes the coeff field, which is the third constructor argument.
        /// </summary>
        public float Weight
        {
            get { return coeff; }
            set { coeff=value; }
        }

        public int Start
        {
            get { return start; }
            set { start= value; }
        }

        public int End
        {
            get { return end; }
            set { end = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool Track
        {
            get { return track; }
            set { track = value; }
        }

        private int start;
        private int end;
        private float coeff;
        private bool track;
        private bool enabled;
    }

}
