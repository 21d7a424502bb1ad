/*
 * Holds the unit's serial number, a plain string that reads "default" until something assigns it.
 */
namespace NORROTIA.USI.Common
{
    public class ConfigUnit
    {
        private string serialNumber = "default";

        public string SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set
            {
                serialNumber = value;
            }
        }

    }
}
