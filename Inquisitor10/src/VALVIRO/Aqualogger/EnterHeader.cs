/*
 * Edits the Header of a DeviceSettingsAqualogger in a Windows form. The constructor groups the
 * four relays' At, Off and On controls into arrays, then UpdateFields copies the Header into the
 * controls. Setting a combo in UpdateFields raises its handler, which shows or hides the matching
 * relay or device-parameter fields. On Save, every text field is parsed back through
 * ConvertToSingle, and new RelaySetup and DeviceSetup objects are built and stored in the Header.
 * If any number came out as zero, the user is asked before UpdateSettings is called and the form
 * closes; Cancel just closes.
 */
using System;
using System.Windows.Forms;
using NORROTIA.Inquisitor8.FileV82;
using Inquisitor10.Settings;
using RelayStatus = NORROTIA.Inquisitor8.FileV82.RelayStatus;

namespace Inquisitor10.VALVIRO.Aqualogger
{
    public partial class EnterHeader : Form
    {
        /// <summary>
        /// The settings object whose Header is read in UpdateFields and overwritten in
        /// btSave_Click; UpdateSettings is called on it only when a save goes ahead.
        /// </summary>
        private DeviceSettingsAqualogger deviceSetting;

        /// <summary>
        /// Row 0 to 3 is relay 1 to 4; column 0 is At, 1 is Off, 2 is On. The shared relay combo
        /// handler picks its row from the combo's Tag and toggles these controls by column.
        /// </summary>
        private Label[,] lbaRelayN = new Label[4, 3];
        private TextBox[,] tbaRelayN = new TextBox[4, 3];
        /// <summary>
        /// Set to true at the start of each save; ConvertToSingle sets it false whenever a field
        /// yields zero, and btSave_Click then asks before saving.
        /// </summary>
        private bool changeFlag = true;

        /// <summary>
        /// The relay combo items in RelayStatus order (Disabled, FlowHigh, FlowLow, PhHigh, PhLow,
        /// Sampler).
        /// </summary>
        private static readonly string[] relayItems = { "Disabled", "Flow - High", "Flow - Low", "pH - High", "pH - Low", "Sample" };

        public EnterHeader(DeviceSettingsAqualogger deviceSetting)
        {
            // Must run first, because the array assignments below read the controls it creates.
            InitializeComponent();
            this.deviceSetting = deviceSetting;
            lbaRelayN[0, 0] = lbRelay1At;
            lbaRelayN[0, 1] = lbRelay1Off;
            lbaRelayN[0, 2] = lbRelay1On;

            lbaRelayN[1, 0] = lbRelay2At;
            lbaRelayN[1, 1] = lbRelay2Off;
            lbaRelayN[1, 2] = lbRelay2On;

            lbaRelayN[2, 0] = lbRelay3At;
            lbaRelayN[2, 1] = lbRelay3Off;
            lbaRelayN[2, 2] = lbRelay3On;

            lbaRelayN[3, 0] = lbRelay4At;
            lbaRelayN[3, 1] = lbRelay4Off;
            lbaRelayN[3, 2] = lbRelay4On;

            tbaRelayN[0, 0] = tbRelay1At;
            tbaRelayN[0, 1] = tbRelay1Off;
            tbaRelayN[0, 2] = tbRelay1On;

            tbaRelayN[1, 0] = tbRelay2At;
            tbaRelayN[1, 1] = tbRelay2Off;
            tbaRelayN[1, 2] = tbRelay2On;

            tbaRelayN[2, 0] = tbRelay3At;
            tbaRelayN[2, 1] = tbRelay3Off;
            tbaRelayN[2, 2] = tbRelay3On;

            tbaRelayN[3, 0] = tbRelay4At;
            tbaRelayN[3, 1] = tbRelay4Off;
            tbaRelayN[3, 2] = tbRelay4On;

            // Moves each At label and box up 15 pixels into the On slot, e.g. the relay 1 box goes
            // from 323 to 308, where the On box sits. At is shown only for Sample and On only for
            // the flow and pH modes, so the two never appear together.
            for (int i = 0; i < 4; i++)
            {
                lbaRelayN[i, 0].Top = lbaRelayN[i, 0].Top - 15;
                tbaRelayN[i, 0].Top = tbaRelayN[i, 0].Top - 15;
            }
            // Runs after the arrays are filled, because the relay combo handlers it raises index
            // into them.
            UpdateFields();
        }

        /// <summary>
        /// Copies the current Header into the controls. Setting SelectedItem on a relay combo
        /// raises its SelectedIndexChanged handler, which uses the relay arrays, so this runs after
        /// they are filled. The device type and units items are in the order of their enums.
        /// </summary>
        private void UpdateFields()
        {
            tbHeadtype.Text = deviceSetting.Header.HeadType;
            tbOffset.Text = deviceSetting.Header.Offset.ToString();
            tbDeadband.Text = deviceSetting.Header.DeadBand.ToString();
            tbBlanking.Text = deviceSetting.Header.Blanking.ToString();
            
            // Setting SelectedIndex raises cbDeviceType_SelectedIndexChanged, which relabels and
            // shows or hides the parameter fields for the loaded device type; the units combo
            // shares that handler.
            cbDeviceType.SelectedIndex = (int)deviceSetting.Header.WeirSetup.DeviceType;
            cbDeviceUnits.SelectedIndex = (int)deviceSetting.Header.WeirSetup.Units;
            tbDeviceMaxFlow.Text = deviceSetting.Header.WeirSetup.MaxFlow.ToString();
            tbDeviceNoFlow.Text = deviceSetting.Header.WeirSetup.NoFlow.ToString();
            tbDeviceParam1.Text = deviceSetting.Header.WeirSetup.Param1.ToString();
            tbDeviceParam2.Text = deviceSetting.Header.WeirSetup.Param2.ToString();
            tbDeviceParam3.Text = deviceSetting.Header.WeirSetup.Param3.ToString();
            
            // The checkbox means automatic mode, so it is the inverse of TempModeManual;
            // btSave_Click inverts it back.
            chTempAuto.Checked = !deviceSetting.Header.TempModeManual;
            tbTemperature.Text = deviceSetting.Header.Temperature.ToString();
            tbSoundVelocity.Text = deviceSetting.Header.SoundVelocity.ToString();
            
            // The Status value indexes relayItems, so it must be 0 to 5. SelectedItem finds the
            // combo entry by string equality, so the combo's own item order, with Sample second,
            // does not matter.
            cbRelay1DeviceType.SelectedItem = relayItems[(int)deviceSetting.Header.Relay1.Status];
            tbRelay1On.Text = deviceSetting.Header.Relay1.On.ToString();
            tbRelay1At.Text = deviceSetting.Header.Relay1.At.ToString();
            tbRelay1Off.Text = deviceSetting.Header.Relay1.Off.ToString();
            
            cbRelay2DeviceType.SelectedItem = relayItems[(int)deviceSetting.Header.Relay2.Status];
            tbRelay2On.Text = deviceSetting.Header.Relay2.On.ToString();
            tbRelay2At.Text = deviceSetting.Header.Relay2.At.ToString();
            tbRelay2Off.Text = deviceSetting.Header.Relay2.Off.ToString();
            
            cbRelay3DeviceType.SelectedItem = relayItems[(int)deviceSetting.Header.Relay3.Status];
            tbRelay3On.Text = deviceSetting.Header.Relay3.On.ToString();
            tbRelay3At.Text = deviceSetting.Header.Relay3.At.ToString();
            tbRelay3Off.Text = deviceSetting.Header.Relay3.Off.ToString();
            
            cbRelay4DeviceType.SelectedItem = relayItems[(int)deviceSetting.Header.Relay4.Status];
            tbRelay4On.Text = deviceSetting.Header.Relay4.On.ToString();
            tbRelay4At.Text = deviceSetting.Header.Relay4.At.ToString();
            tbRelay4Off.Text = deviceSetting.Header.Relay4.Off.ToString();

            tbTotal.Text = deviceSetting.Header.Totaliser.ToString();
            tbLog.Text = deviceSetting.Header.LogInterval.ToString();
            tbReportTime.Text = deviceSetting.Header.ReportTime.ToString();
            
            tb20mA.Text = deviceSetting.Header.TwentymA.ToString();
            tbReportInterval.Text = deviceSetting.Header.ReportInterval.ToString();
            tbReportDay.Text = deviceSetting.Header.ReportDay.ToString();
            
            chPrinter.Checked = deviceSetting.Header.PrinterEnabled;
            tbPhScaler.Text = deviceSetting.Header.PhScaler.ToString();
            tbPhOffset.Text = deviceSetting.Header.PhOffset.ToString();
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            // Reset before any parsing so that only this save's fields decide whether the zero
            // prompt appears.
            changeFlag = true;
            deviceSetting.Header.Blanking = ConvertToSingle(tbBlanking.Text);
            deviceSetting.Header.DeadBand = ConvertToSingle(tbDeadband.Text);
            // HeadType is stored as raw text and, like the two checkboxes, never affects
            // changeFlag.
            deviceSetting.Header.HeadType = tbHeadtype.Text;
            deviceSetting.Header.LogInterval = ConvertToSingle(tbLog.Text);
            deviceSetting.Header.Offset = ConvertToSingle(tbOffset.Text);
            deviceSetting.Header.PhOffset = ConvertToSingle(tbPhOffset.Text);
            deviceSetting.Header.PhScaler = ConvertToSingle(tbPhScaler.Text);
            deviceSetting.Header.PrinterEnabled = chPrinter.Checked;

            // A new RelaySetup is filled and then assigned whole to the Header; the same pattern
            // repeats for relays 2 to 4.
            RelaySetup relay1 = new RelaySetup();
            relay1.At = ConvertToSingle(tbRelay1At.Text);
            relay1.Off = ConvertToSingle(tbRelay1Off.Text);
            relay1.On = ConvertToSingle(tbRelay1On.Text);

            // Maps by displayed text, not index. The combos use the default editable style, so
            // typed text that matches no item falls through to Disabled.
            relay1.Status = cbRelay1DeviceType.Text == "Disabled" ? RelayStatus.Disabled :
                cbRelay1DeviceType.Text == "Sample" ? RelayStatus.Sampler :
                cbRelay1DeviceType.Text == "Flow - High" ? RelayStatus.FlowHigh :
                cbRelay1DeviceType.Text == "Flow - Low" ? RelayStatus.FlowLow :
                cbRelay1DeviceType.Text == "pH - High" ? RelayStatus.PhHigh :
                cbRelay1DeviceType.Text == "pH - Low" ? RelayStatus.PhLow : RelayStatus.Disabled;
                          
            deviceSetting.Header.Relay1 = relay1;

            RelaySetup relay2 = new RelaySetup();
            relay2.At = ConvertToSingle(tbRelay2At.Text);
            relay2.Off = ConvertToSingle(tbRelay2Off.Text);
            relay2.On = ConvertToSingle(tbRelay2On.Text);
            relay2.Status = cbRelay2DeviceType.Text == "Disabled" ? RelayStatus.Disabled :
                cbRelay2DeviceType.Text == "Sample" ? RelayStatus.Sampler :
                cbRelay2DeviceType.Text == "Flow - High" ? RelayStatus.FlowHigh :
                cbRelay2DeviceType.Text == "Flow - Low" ? RelayStatus.FlowLow :
                cbRelay2DeviceType.Text == "pH - High" ? RelayStatus.PhHigh :
                cbRelay2DeviceType.Text == "pH - Low" ? RelayStatus.PhLow : RelayStatus.Disabled;
                          
            deviceSetting.Header.Relay2 = relay2;
            
            RelaySetup relay3 = new RelaySetup();
            relay3.At = ConvertToSingle(tbRelay3At.Text);
            relay3.Off = ConvertToSingle(tbRelay3Off.Text);
            relay3.On = ConvertToSingle(tbRelay3On.Text);
            relay3.Status = cbRelay3DeviceType.Text == "Disabled" ? RelayStatus.Disabled :
                cbRelay3DeviceType.Text == "Sample" ? RelayStatus.Sampler :
                cbRelay3DeviceType.Text == "Flow - High" ? RelayStatus.FlowHigh :
                cbRelay3DeviceType.Text == "Flow - Low" ? RelayStatus.FlowLow :
                cbRelay3DeviceType.Text == "pH - High" ? RelayStatus.PhHigh :
                cbRelay3DeviceType.Text == "pH - Low" ? RelayStatus.PhLow : RelayStatus.Disabled;
                          
            deviceSetting.Header.Relay3 = relay3;
            
            RelaySetup relay4 = new RelaySetup();
            relay4.At = ConvertToSingle(tbRelay4At.Text);
            relay4.Off = ConvertToSingle(tbRelay4Off.Text);
            relay4.On = ConvertToSingle(tbRelay4On.Text);
            relay4.Status = cbRelay4DeviceType.Text == "Disabled" ? RelayStatus.Disabled :
                cbRelay4DeviceType.Text == "Sample" ? RelayStatus.Sampler :
                cbRelay4DeviceType.Text == "Flow - High" ? RelayStatus.FlowHigh :
                cbRelay4DeviceType.Text == "Flow - Low" ? RelayStatus.FlowLow :
                cbRelay4DeviceType.Text == "pH - High" ? RelayStatus.PhHigh :
                cbRelay4DeviceType.Text == "pH - Low" ? RelayStatus.PhLow : RelayStatus.Disabled;
                          
            deviceSetting.Header.Relay4 = relay4;

            deviceSetting.Header.ReportDay = ConvertToSingle(tbReportDay.Text);
            deviceSetting.Header.ReportInterval = ConvertToSingle(tbReportInterval.Text);
            deviceSetting.Header.ReportTime = ConvertToSingle(tbReportTime.Text);

            deviceSetting.Header.SoundVelocity = ConvertToSingle(tbSoundVelocity.Text);
            deviceSetting.Header.Temperature = ConvertToSingle(tbTemperature.Text);
            deviceSetting.Header.TempModeManual = !chTempAuto.Checked;

            deviceSetting.Header.Totaliser = ConvertToSingle(tbTotal.Text);

            deviceSetting.Header.TwentymA = ConvertToSingle(tb20mA.Text);

            // Built fresh like the relays, then stored as the Header's WeirSetup once every field
            // is set.
            DeviceSetup weirSetup = new DeviceSetup();
            // Any text other than "V-Weir" or "Rectangular Flume" maps to RectWeir.
            weirSetup.DeviceType = cbDeviceType.Text == "V-Weir" ? DeviceType.VWeir :
                cbDeviceType.Text == "Rectangular Flume" ? DeviceType.RectFlume :
                DeviceType.RectWeir;

            weirSetup.MaxFlow = ConvertToSingle(tbDeviceMaxFlow.Text);
            weirSetup.NoFlow = ConvertToSingle(tbDeviceNoFlow.Text);
            
            weirSetup.Param1 = ConvertToSingle(tbDeviceParam1.Text);
            weirSetup.Param2 = ConvertToSingle(tbDeviceParam2.Text);
            weirSetup.Param3 = ConvertToSingle(tbDeviceParam3.Text);

            // Any text not listed, including "m3/min", maps to CubicMetrePerMinute.
            weirSetup.Units = cbDeviceUnits.Text == "L/s" ? DeviceUnits.LitrePerSecond :
                cbDeviceUnits.Text == "m3/s" ? DeviceUnits.CubicMetrePerSecond :
                cbDeviceUnits.Text == "L/hr" ? DeviceUnits.LitrePerHour :
                cbDeviceUnits.Text == "m3/hr" ? DeviceUnits.CubicMetrePerHour :
                cbDeviceUnits.Text == "m3/day" ? DeviceUnits.CubicMetrePerDay :
                DeviceUnits.CubicMetrePerMinute;

            // By this point the Header already holds every new value; the prompt below only
            // decides whether UpdateSettings runs and the form closes.
            deviceSetting.Header.WeirSetup = weirSetup;

            if (changeFlag == false)
            {
                // Answering No leaves the form open with the Header already changed but
                // UpdateSettings not called, so the user can correct fields and press Save again.
                DialogResult result = MessageBox.Show("Some of data are zero value do you want to continue?", "Information", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    deviceSetting.UpdateSettings();
                    Close();
                }
            }
            else
            {
                deviceSetting.UpdateSettings();
                Close();
            }
            
        }

        /// <summary>
        /// Empty text, exactly "0" or text that is no number in the current culture becomes 0 and
        /// clears changeFlag, which triggers the zero-value prompt on save. Text such as "0.0" or
        /// "00" parses to 0 but does not clear the flag.
        /// </summary>
        private float ConvertToSingle(string input)
        {
            float value;
            if (input == "" || input == "0" || !float.TryParse(input, out value))
            {
                // Replacing the text with "0" makes the conversion below return 0 instead of
                // throwing on empty or non-numeric input, e.g. "abc" yields 0.
                input = "0";
                changeFlag = false;
            }

            // Convert.ToSingle uses the current culture, as TryParse does, so text that passed the
            // check converts to the same number, e.g. "12.5" gives 12.5 where the decimal
            // separator is a dot.
            return Convert.ToSingle(input);
        }

        private void cbRelay1DeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by all four relay combos; Tag "1" to "4" minus one gives array row 0 to 3.
            ComboBox cb = (ComboBox)sender;
            int i = Convert.ToInt32(cb.Tag)-1;
            
            // Disabled hides At, Off and On. Sample shows only At. The four flow and pH modes show
            // Off and On but hide At. Text matching none of these leaves visibility as it was.
            if (cb.Text == "Disabled")
            {
                for (int j = 0; j < 3; j++)
                {
                    lbaRelayN[i, j].Visible = false;
                    tbaRelayN[i, j].Visible = false;
                }
            }
            else if (cb.Text == "Sample")
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j == 0)
                    {
                        lbaRelayN[i, j].Visible = true;
                        tbaRelayN[i, j].Visible = true;
                    }
                    else
                    {
                        lbaRelayN[i, j].Visible = false;
                        tbaRelayN[i, j].Visible = false;
                    }
                }
            }
            else if (cb.Text == "Flow - High" || cb.Text == "Flow - Low" || cb.Text == "pH - High" || cb.Text == "pH - Low")
            {
                for (int j = 0; j < 3; j++)
                {
                    if (j == 0)
                    {
                        lbaRelayN[i, j].Visible = false;
                        tbaRelayN[i, j].Visible = false;
                    }
                    else
                    {
                        lbaRelayN[i, j].Visible = true;
                        tbaRelayN[i, j].Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Also wired to the units combo, so a units change re-applies the layout for the current
        /// device type without altering it.
        /// </summary>
        private void cbDeviceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // V-Weir uses only Param1, labelled Angle, and hides the other two. The flume and
            // rectangular weir show all three with their own labels. Text matching no case leaves
            // the labels and visibility unchanged.
            if (cbDeviceType.Text == "V-Weir")
            {
                lbDeviceParam1.Text = "Angle";
                lbDeviceParam2.Visible = false;
                lbDeviceParam3.Visible = false;
                tbDeviceParam2.Visible = false;
                tbDeviceParam3.Visible = false;
            }
            else if (cbDeviceType.Text == "Rectangular Flume")
            {
                lbDeviceParam1.Text = "Throat Width";
                lbDeviceParam2.Text = "Throat Length";
                lbDeviceParam3.Text = "Channel Width";

                lbDeviceParam2.Visible = true;
                lbDeviceParam3.Visible = true;
                tbDeviceParam2.Visible = true;
                tbDeviceParam3.Visible = true;
            }
            else if(cbDeviceType.Text == "Rectangular Weir")
            {
                lbDeviceParam1.Text = "Sill Width";
                lbDeviceParam2.Text = "Sill Length";
                lbDeviceParam3.Text = "Approach Width";

                lbDeviceParam2.Visible = true;
                lbDeviceParam3.Visible = true;
                tbDeviceParam2.Visible = true;
                tbDeviceParam3.Visible = true;
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing to the Header, so the settings stay as loaded; the designer
            // also gives this button a Cancel DialogResult.
            Close();
        }
    }
}
