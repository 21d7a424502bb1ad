/*
 * A DeviceSettings subtype with no added members; its Categories list starts empty.
 */
namespace Inquisitor10.Settings
{
    public class DeviceSettingsNull : DeviceSettings
    {
        public DeviceSettingsNull()
        {
        }
    }
}
