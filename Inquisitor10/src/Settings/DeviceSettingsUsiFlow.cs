/*
 * Turns a USI flow meter configuration into display rows grouped in categories. UpdateSettings
 * clears the inherited Categories list and refills it with five categories in order: device,
 * inputs, relays, alarms and Modbus inputs. Most values are shown with their own ToString. Alarms
 * and Modbus ports list only enabled entries, and each adds a single "Disabled" row when none is
 * enabled. Relay rows pad their text to fixed widths so the columns line up.
 */
using System;
using NORROTIA.USI.Flow;

namespace Inquisitor10.Settings
{
    /// <summary>
    /// Class representing USI Flow meter settings
    /// </summary>
    public class DeviceSettingsUsiFlow : DeviceSettings
    {
        /// <summary>
        /// Gets or sets the header.
        /// </summary>
        /// <value>The header.</value>
        public ConfigurationFlow Header { get; set; }
        
        public void UpdateSettings()
        {
            // Clearing first makes repeated calls replace the categories rather than append.
            Categories.Clear();

            string flowUnit = Header.Application.UnitFlowString;

            // Header must be set first; every builder is given it.
            Categories.Add(BuildSettingDevice(Header));
            Categories.Add(BuildSettingLoopsInputs(Header));
            Categories.Add(BuildSettingRelay(Header));
            Categories.Add(BuildSettingAlarms(Header));
            Categories.Add(BuildSettingModbusInputs2(Header));
        }

        /// <summary>
        /// Builds the unit system, flow unit, temperature unit and log interval rows, the same four
        /// values the device category also lists.
        /// </summary>
        private Category BuildSettingAplication(ConfigurationFlow USIApplication)
        {
            return new Category("Application")
            {
                Parameters =
                    {
                        new Setting("Unit System ", USIApplication.Application.UnitSystem.ToString()),
                        new Setting("Unit Flow ", USIApplication.Application.UnitFlow.ToString()),
                        new Setting("Unit Temperature ", USIApplication.Application.UnitTemperature.ToString()),
                        new Setting("Log Interval [min]", USIApplication.Application.LogIntervalInMinutes.ToString())
                    }
            };
        }

        /// <summary>
        /// Labels carry trailing spaces; values are the raw ToString text of each configuration
        /// field, with no units added.
        /// </summary>
        private Category BuildSettingDevice(ConfigurationFlow USIDevice)
        {
            return new Category("Device")
            {
                Parameters =
                    {
                        new Setting("Serial Number ", USIDevice.Unit.SerialNumber.ToString()),
                        new Setting("USI Version ", USIDevice.Version.ToString()),
                        new Setting("Echo detection type ", USIDevice.Sensor.EchoDetectionType.ToString()),
                        new Setting("Device type ", USIDevice.Device.Type.ToString()),
                        new Setting("Unit System ", USIDevice.Application.UnitSystem.ToString()),
                        new Setting("Unit Flow ", USIDevice.Application.UnitFlow.ToString()),
                        new Setting("Unit Temperature ", USIDevice.Application.UnitTemperature.ToString()),
                        new Setting("Log Interval [min]", USIDevice.Application.LogIntervalInMinutes.ToString()),
                        new Setting("Max Flow  ", USIDevice.Device.MaxFlow.ToString()),
                        new Setting("Flow Span ", USIDevice.Device.FlowSpan.ToString()),
                        new Setting("No Flow   ",  USIDevice.Device.NoFlow.ToString()),
                        
                    }
            };
        }
        

        

        /// <summary>
        /// Lists only the alarms that have SMS enabled, with four rows each, numbered from 1 as
        /// the logger numbers them. When none is enabled, a single row says all ports are disabled, so the
        /// category is never empty.
        /// </summary>
        private Category BuildSettingAlarms(ConfigurationFlow USIAlarms)
        {
            bool hasEnabledAlarm = false;
            Category SettingAlarms = new Category("Alarms");
            for (int i=0; i<Header.Alarms.Count; i++)
            {
                if(USIAlarms.Alarms[i].SmsEnabled)
                {
                    // Only enabled alarms reach here, so the status value is always "True"; when
                    // the second and fourth alarms are enabled the category holds eight rows,
                    // headed by "Alarm 2 status " and "Alarm 4 status ".
                    SettingAlarms.Parameters.Add(new Setting("Alarm " + (i + 1).ToString() + " status ", USIAlarms.Alarms[i].SmsEnabled.ToString()));
                    SettingAlarms.Parameters.Add(new Setting("Value", USIAlarms.Alarms[i].Value.ToString()));
                    SettingAlarms.Parameters.Add(new Setting("Delay", USIAlarms.Alarms[i].DelayTrigger.ToString()));
                    SettingAlarms.Parameters.Add(new Setting("Reset", USIAlarms.Alarms[i].DelayReset.ToString()));
                    hasEnabledAlarm = true;
                }
            }
            if(!hasEnabledAlarm)
            {
                SettingAlarms.Parameters.Add(new Setting("All ports are ", "Disabled"));
            }
            return SettingAlarms;

        }

        private Category BuildSettingLoopsInputs(ConfigurationFlow USILoopsInputs)
        {
            // Reads entries 0 to 3 by position, the first being the internal pH input, so
            // LoopsInputs needs at least four entries.
            return new Category("Inputs")
            {
                Parameters =
                    {
                        new Setting("pH Internal  : Status ", USILoopsInputs.LoopsInputs[0].Type.ToString()),
                        new Setting("4-20mA Port 1: Status ", USILoopsInputs.LoopsInputs[1].Type.ToString()),
                        new Setting("4-20mA Port 2: Status ", USILoopsInputs.LoopsInputs[2].Type.ToString()),
                        new Setting("4-20mA Port 3: Status ", USILoopsInputs.LoopsInputs[3].Type.ToString()),
                    }
            };
        }

        /// <summary>
        /// Two rows per output: its type, then the output's own ToString text under the label "4mA
        /// ".
        /// </summary>
        private Category BuildSettingLoopsOutputs(ConfigurationFlow USILoopsOutputs)
        {
            Category SettingLoopsOutputs = new Category("LoopsOutputs");

            for (int i=0;i<Header.LoopsOutputs.Count;i++)
            {
                SettingLoopsOutputs.Parameters.Add(new Setting("4-20mA Out " + (i+1).ToString() + " status :", USILoopsOutputs.LoopsOutputs[i].Type.ToString()));
                SettingLoopsOutputs.Parameters.Add(new Setting("4mA ", USILoopsOutputs.LoopsOutputs[i].ToString()));
            }

            return SettingLoopsOutputs;
        }

        

        private Category BuildSettingModbusInputs2(ConfigurationFlow USIModbusInputs2)
        {
            bool hasEnabledPort = false;
            Category SettingModbusInputs2 = new Category("Modbus Inputs");
            // Runs over as many ports as there are loop inputs, so ModbusInputs2 needs at least
            // that many entries; each enabled port adds its unit address.
            for (int i=0;i<Header.LoopsInputs.Count;i++)
            {
                if(Header.ModbusInputs2[i].IsEnabled)
                {
                    SettingModbusInputs2.Parameters.Add(new Setting("Address: ", USIModbusInputs2.ModbusInputs2[i].UnitAddress.ToString()));
                    hasEnabledPort = true;
                }
            }
            if(!hasEnabledPort)
            {
                SettingModbusInputs2.Parameters.Add(new Setting("All ports are ", "Disabled"));
            }
            return SettingModbusInputs2;
        }


        private Category BuildSettingRelay(ConfigurationFlow USIRelays)
        {
            Category SettingRelay = new Category("Relays");
            // Relays are fixed at six: i runs 1 to 6 for the "R" labels while i − 1 indexes the
            // list, so Relays needs at least six entries.
            for (int i = 1; i < 7; i++)
            {
               
                    // The type is matched by its text, so the branch taken depends on the type's
                    // name being exactly "Sampler" or "Disabled".
                    if (USIRelays.Relays[i - 1].Type.ToString().Equals("Sampler"))
                    {
                        // A sampler row shows only its On value after the padded type.
                        SettingRelay.Parameters.Add(new Setting("R" + i.ToString() + " ", String.Format("{0,-20}", USIRelays.Relays[i - 1].Type.ToString()) + "  On: " + USIRelays.Relays[i - 1].On.ToString()));
                    }
                    else if (USIRelays.Relays[i - 1].Type.ToString().Equals("Disabled"))
                    {
                    SettingRelay.Parameters.Add(new Setting("R" + i.ToString() + " ", String.Format("{0,-20}", USIRelays.Relays[i - 1].Type.ToString())));
                 }
                    else
                    {
                        // {0,-20} left-aligns the type in 20 characters and {0,-15} pads the "On:"
                        // part to 15, so an 8-character type gets 12 trailing spaces and the Off
                        // values line up in a monospaced font.
                        SettingRelay.Parameters.Add(new Setting("R" + i.ToString() + " ", String.Format("{0,-20}", USIRelays.Relays[i - 1].Type.ToString()) + String.Format("{0,-15}", ("On: " + USIRelays.Relays[i - 1].On.ToString())) + " Off: " + USIRelays.Relays[i - 1].Off.ToString()));
                    }
               
            }
            return SettingRelay;
        }
    }
}
