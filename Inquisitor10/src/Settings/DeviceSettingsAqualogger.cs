/*
 * Turns an Aqualogger header into display rows grouped in categories. UpdateSettings clears the
 * inherited Categories list and refills it in a fixed order: sensor, primary device, the four
 * relays, logger and pH meter. Each value is formatted as text with its unit. The flow unit picked
 * from the weir setup labels every flow figure.
 */
using NORROTIA.Inquisitor8.FileV82;

namespace Inquisitor10.Settings
{
    public class DeviceSettingsAqualogger : DeviceSettings
    {
        /// <summary>
        /// Must be set before UpdateSettings, which reads it throughout.
        /// </summary>
        public AqlHeader Header { get; set; }

        public void UpdateSettings()
        {
            // Clearing first makes a repeated call replace the categories instead of adding a
            // second set.
            Categories.Clear();

            // Any unit not listed above is shown as "l/s".
            var flowUnit = Header.WeirSetup.Units == DeviceUnits.CubicMetrePerDay ? "m3/day"
                        : Header.WeirSetup.Units == DeviceUnits.CubicMetrePerHour ? "m3/hr"
                        : Header.WeirSetup.Units == DeviceUnits.CubicMetrePerMinute ? "m3/min"
                        : Header.WeirSetup.Units == DeviceUnits.CubicMetrePerSecond ? "m3/s"
                        : Header.WeirSetup.Units == DeviceUnits.LitrePerHour ? "l/hr"
                        :"l/s";

              
            Categories.Add(BuildSettingSensor(Header));
            Categories.Add(BuildSettingPrimaryDevice(Header, flowUnit));
            // Each relay is built by the same method, given its title and its own setup.
            Categories.Add(BuildSettingRelay("Relay 1", Header.Relay1, flowUnit));
            Categories.Add(BuildSettingRelay("Relay 2", Header.Relay2, flowUnit));
            Categories.Add(BuildSettingRelay("Relay 3", Header.Relay3, flowUnit));
            Categories.Add(BuildSettingRelay("Relay 4", Header.Relay4, flowUnit));
            Categories.Add(BuildSettingLogger(Header));
            Categories.Add(BuildSettingPh(Header));
        }

        private Category BuildSettingPh(AqlHeader aqlHeader)
        {
            // The nested initializer calls Add on the list Category already made, which is allowed
            // although Parameters has a private setter; F4 shows 1.5 as "1.5000".
            return new Category("pH Meter") { Parameters = { 
                new Setting("Scaler", aqlHeader.PhScaler.ToString("F4")), 
                new Setting("Offset", aqlHeader.PhOffset.ToString("F4"))
            }            };
        }

        private Category BuildSettingLogger(AqlHeader aqlHeader)
        {
            // ReportTime is padded to two digits and given ":00", so 7 becomes "07:00".
            return new Category("Logger") { Parameters = {
                new Setting("Log Interval", aqlHeader.LogInterval + " minutes"), 
                new Setting("Report Interval", aqlHeader.ReportInterval + " hours"), 
                new Setting("Next Report Date", aqlHeader.ReportDay.ToString()), 
                new Setting("Next Report Time", aqlHeader.ReportTime.ToString("00") + ":00"),
                new Setting("Printer enabled", aqlHeader.PrinterEnabled ? "Yes" : "No")
            }            };
        }

        /// <summary>
        /// The flow unit is only used for the flow threshold cases.
        /// </summary>
        private Category BuildSettingRelay(string relayTitle, RelaySetup relaySetup, string flowUnit)
        {
            var category = new Category(relayTitle);

            // A status not handled here leaves the category with its title and no rows.
            switch (relaySetup.Status)
            {
                case RelayStatus.Disabled:
                    category.Parameters.Add(new Setting("Type", "Disabled"));
                    break;

                case RelayStatus.FlowHigh:
                    category.Parameters.Add(new Setting("Type", "Flow High"));
                    // Flow thresholds carry the flow unit; the pH cases below print bare numbers.
                    category.Parameters.Add(new Setting("On", relaySetup.On + " " + flowUnit));
                    category.Parameters.Add(new Setting("Off", relaySetup.Off + " " + flowUnit));
                    break;

                case RelayStatus.FlowLow:
                    category.Parameters.Add(new Setting("Type", "Flow Low"));
                    category.Parameters.Add(new Setting("On", relaySetup.On + " " + flowUnit));
                    category.Parameters.Add(new Setting("Off", relaySetup.Off + " " + flowUnit));
                    break;

                case RelayStatus.PhHigh:
                    category.Parameters.Add(new Setting("Type", "pH High"));
                    category.Parameters.Add(new Setting("On", relaySetup.On.ToString()));
                    category.Parameters.Add(new Setting("Off", relaySetup.Off.ToString()));
                    break;

                case RelayStatus.PhLow:
                    category.Parameters.Add(new Setting("Type", "pH Low"));
                    category.Parameters.Add(new Setting("On", relaySetup.On.ToString()));
                    category.Parameters.Add(new Setting("Off", relaySetup.Off.ToString()));
                    break;

                case RelayStatus.Sampler:
                    category.Parameters.Add(new Setting("Type", "Sampler"));
                    // A sampler relay has one threshold, At, shown in cubic metres.
                    category.Parameters.Add(new Setting("At", relaySetup.At + " m³"));
                    break;
            }

            return category;

        }

        private Category BuildSettingPrimaryDevice(AqlHeader aqlHeader, string flowUnit)
        {
            var category = new Category("Primary Device");




            // The meaning of Param1 to Param3 depends on the device type; an unlisted type adds no
            // device rows, but the shared rows below still follow.
            switch (aqlHeader.WeirSetup.DeviceType)
            {
                case DeviceType.VWeir:
                    category.Parameters.Add(new Setting("Device", "VNotch"));
                    // A V-notch has one parameter, its angle in degrees; the flume and weir have
                    // three lengths in millimetres.
                    category.Parameters.Add(new Setting("Angle", aqlHeader.WeirSetup.Param1 + "°"));
                    break;

                case DeviceType.RectFlume:
                    category.Parameters.Add(new Setting("Device", "Rectangular Flume"));
                    category.Parameters.Add(new Setting("Throat Width", aqlHeader.WeirSetup.Param1 + " mm"));
                    category.Parameters.Add(new Setting("Throat Length", aqlHeader.WeirSetup.Param2 + " mm"));
                    category.Parameters.Add(new Setting("Channel Width", aqlHeader.WeirSetup.Param3 + " mm"));
                    break;

                case DeviceType.RectWeir:
                    category.Parameters.Add(new Setting("Device", "Rectangular Weir"));
                    category.Parameters.Add(new Setting("Sill Width", aqlHeader.WeirSetup.Param1 + " mm"));
                    category.Parameters.Add(new Setting("Sill Height", aqlHeader.WeirSetup.Param2 + " mm"));
                    category.Parameters.Add(new Setting("Approach Width", aqlHeader.WeirSetup.Param3 + " mm"));
                    break;
            }

            // These rows are added for every device type.
            category.Parameters.Add(new Setting("Units", flowUnit));
            category.Parameters.Add(new Setting("No Flow Distance", aqlHeader.WeirSetup.NoFlow + "mm"));
            category.Parameters.Add(new Setting("Max Flow Height", aqlHeader.WeirSetup.MaxFlow + "mm"));
            category.Parameters.Add(new Setting("Temperature Mode", aqlHeader.TempModeManual ? "Manual" : "Auto"));

            // The fixed temperature is listed only in manual mode.
            if (aqlHeader.TempModeManual)
            {
                category.Parameters.Add(new Setting("At", aqlHeader.Temperature.ToString()));
            }

            category.Parameters.Add(new Setting("Sound Velocity", aqlHeader.SoundVelocity + "m/s"));
            category.Parameters.Add(new Setting("Span", aqlHeader.TwentymA + "L/s"));
            category.Parameters.Add(new Setting("Totaliser", aqlHeader.Totaliser + " m³"));

            return category;
        }

        private Category BuildSettingSensor(AqlHeader aqlHeader)
        {
            // Sensor distances are shown in metres, unlike the millimetre weir measures.
            return new Category("Sensor") { Parameters = { 
                new Setting("Head Type", aqlHeader.HeadType), 
                new Setting("Deadband", aqlHeader.DeadBand + " m"), 
                new Setting("Offset", aqlHeader.Offset + " m"),
                new Setting("Blanking", aqlHeader.Blanking + " m"),
            }            };
        }
    }

}
