/*
 * Groups a sensor's weighted windows under one enabled flag.
 */
using System.Xml.Serialization;

namespace NORROTIA.USI.Common
{
    public class ConfigSensorWeightedWindows
    {
        public ConfigSensorWeightedWindows()
        {
            // The array initializer runs before this body, so the loop sees length 5 and leaves no
            // slot null. An array given through the setter keeps its own length and entries.
            for (int i = 0; i < Windows.Length; i++)
            {
                Windows[i] = new ConfigSensorWeightedWindow();
            }
        }
        public ConfigSensorWeightedWindow[] Windows
        {
            get { return windows; }
            set { windows = value;}
        }
        private bool enabled;

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        private ConfigSensorWeightedWindow[] windows = new ConfigSensorWeightedWindow[5];
    }
}
