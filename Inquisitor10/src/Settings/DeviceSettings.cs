/*
 * Holds a list of categories that starts empty; outside code can change the list but not replace
 * it.
 */
using System.Collections.Generic;

namespace Inquisitor10.Settings
{
    public class DeviceSettings
    {
        
        
        public DeviceSettings()
        {
            Categories=new List<Category>();
        }
        public List<Category> Categories { get; private set; }




        
    }
}
