/*
 * A Windows Forms dialog that shows and edits the relay types stored in a DeviceSettingsUsiFlow
 * object. The caller builds it with the settings and calls UpdateFields, which copies
 * Header.Relays[0..3].Type into four combo boxes as enum names. Save parses the combo text back
 * into the same four entries, calls UpdateSettings on the object and closes. The round trip works
 * because those combos list Enum.GetNames of eRelayType, so the text UpdateFields puts in can be
 * parsed again. Two 4 by 3 arrays gather the hidden At, Off and On controls of relays 1 to 4 so
 * the constructor can move them in one loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Inquisitor10.Settings;
using NORROTIA.USI.Flow;


namespace Inquisitor10.VALVIRO.USI
{
    /// <summary>
    /// This is the settings dialog for a DeviceSettingsUsiFlow device. Only the types of relays 1
    /// to 4 are filled from the settings and written back by Save.
    /// </summary>
    public class USILevelSetings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Save writes into this object's Header.Relays entries. Relays must hold at least four
        /// entries, because UpdateFields and Save both index 0 to 3.
        /// </summary>
        DeviceSettingsUsiFlow deviceSetting;

        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.CheckBox chTempAuto;
        private System.Windows.Forms.ComboBox cbDeviceUnits;
        private System.Windows.Forms.ComboBox cbDeviceType;
        private System.Windows.Forms.TextBox tbSoundVelocity;
        private System.Windows.Forms.TextBox tbDeviceParam3;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.TextBox tb20mA;
        private System.Windows.Forms.TextBox tbDeviceParam1;
        private System.Windows.Forms.TextBox tbDeviceMaxFlow;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbDeviceParam3;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label lbDeviceParam1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbDeviceParam2;
        private System.Windows.Forms.TextBox tbTemperature;
        private System.Windows.Forms.TextBox tbDeviceNoFlow;
        private System.Windows.Forms.Label lbDeviceParam2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbPhOffset;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbPhScaler;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox tbTotal;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBox7;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox textBox8;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox textBox9;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TextBox textBox10;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox textBox11;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.TextBox textBox12;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox textBox13;
        private System.Windows.Forms.TextBox textBox14;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.TextBox textBox15;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.TextBox textBox16;
        private System.Windows.Forms.TextBox textBox17;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox textBox18;
        private System.Windows.Forms.TextBox textBox19;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox textBox20;
        private System.Windows.Forms.TextBox textBox21;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox textBox22;
        private System.Windows.Forms.TextBox textBox23;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.TextBox textBox24;
        private System.Windows.Forms.TextBox textBox25;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox textBox26;
        private System.Windows.Forms.TextBox textBox27;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.TextBox textBox28;
        private System.Windows.Forms.TextBox textBox29;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox textBox30;
        private System.Windows.Forms.TextBox textBox31;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox textBox32;
        private System.Windows.Forms.TextBox textBox33;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.TextBox textBox34;
        private System.Windows.Forms.TextBox textBox35;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox textBox36;
        private System.Windows.Forms.TextBox textBox37;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.TextBox textBox38;
        private System.Windows.Forms.TextBox textBox39;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.TextBox textBox40;
        private System.Windows.Forms.TextBox textBox41;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox textBox42;
        private System.Windows.Forms.TextBox textBox43;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.TextBox textBox44;
        private System.Windows.Forms.TextBox textBox45;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox textBox46;
        private System.Windows.Forms.TextBox textBox47;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.ServiceProcess.ServiceController serviceController1;
        private System.Windows.Forms.Label lbRelay1On;
        private System.Windows.Forms.Label lbRelay1At;
        private System.Windows.Forms.Label lbRelay3On;
        private System.Windows.Forms.Label lbRelay3At;
        private System.Windows.Forms.Label lbRelay2At;
        private System.Windows.Forms.Label lbRelay4At;
        private System.Windows.Forms.Label lbRelay2On;
        private System.Windows.Forms.Label lbRelay4On;
        private System.Windows.Forms.TextBox tbRelay1On;
        private System.Windows.Forms.TextBox tbRelay1At;
        private System.Windows.Forms.TextBox tbRelay3On;
        private System.Windows.Forms.TextBox tbRelay2On;
        private System.Windows.Forms.TextBox tbRelay4On;
        private System.Windows.Forms.Label lbRelay1Off;
        private System.Windows.Forms.Label lbRelay3Off;
        private System.Windows.Forms.Label lbRelay2Off;
        private System.Windows.Forms.Label lbRelay4Off;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbRelay1Off;
        private System.Windows.Forms.ComboBox cbRelay1DeviceType;
        private System.Windows.Forms.ComboBox cbRelay2DeviceType;
        private System.Windows.Forms.ComboBox cbRelay3DeviceType;
        private System.Windows.Forms.ComboBox cbRelay4DeviceType;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.TextBox tbRelay2At;
        private System.Windows.Forms.TextBox tbRelay2Off;
        private System.Windows.Forms.TextBox tbRelay3At;
        private System.Windows.Forms.TextBox tbRelay3Off;
        private System.Windows.Forms.TextBox tbRelay4At;
        private System.Windows.Forms.TextBox tbRelay4Off;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbRelay5On;
        private System.Windows.Forms.TextBox tbRelay6On;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbRelay5DeviceType;
        private System.Windows.Forms.ComboBox cbRelay6DeviceType;
        private System.Windows.Forms.TextBox tbRelay5At;
        private System.Windows.Forms.TextBox tbRelay5Off;
        private System.Windows.Forms.TextBox tbRelay6At;
        private System.Windows.Forms.TextBox tbRelay6Off;

        /// <summary>
        /// Rows 0 to 3 are relays 1 to 4. Column 0 holds the At label, column 1 the Off label and
        /// column 2 the On label. Every entry stays null until the constructor fills it after
        /// InitializeComponent.
        /// </summary>
        private Label[,] lbaRelayN = new Label[4, 3];
        /// <summary>
        /// Same row and column layout as lbaRelayN, holding the matching text boxes.
        /// </summary>
        private TextBox[,] tbaRelayN = new TextBox[4, 3];

        /// <summary>
        /// The constructor does not call UpdateFields. Until the caller does, each relay combo
        /// shows its design-time text Disabled and not the stored type.
        /// </summary>
        public USILevelSetings(DeviceSettingsUsiFlow deviceSetting)
        {
            this.deviceSetting = deviceSetting;
            // This call must come before the array fills below. The control fields are null until
            // it runs, so filling first would store nulls that the loop then dereferences.
            InitializeComponent();

            lbaRelayN[0, 0] = lbRelay1At; lbaRelayN[0, 1] = lbRelay1Off; lbaRelayN[0, 2] = lbRelay1On;
            lbaRelayN[1, 0] = lbRelay2At; lbaRelayN[1, 1] = lbRelay2Off; lbaRelayN[1, 2] = lbRelay2On;
            lbaRelayN[2, 0] = lbRelay3At; lbaRelayN[2, 1] = lbRelay3Off; lbaRelayN[2, 2] = lbRelay3On;
            lbaRelayN[3, 0] = lbRelay4At; lbaRelayN[3, 1] = lbRelay4Off; lbaRelayN[3, 2] = lbRelay4On;

            tbaRelayN[0, 0] = tbRelay1At; tbaRelayN[0, 1] = tbRelay1Off; tbaRelayN[0, 2] = tbRelay1On;
            tbaRelayN[1, 0] = tbRelay2At; tbaRelayN[1, 1] = tbRelay2Off; tbaRelayN[1, 2] = tbRelay2On;
            tbaRelayN[2, 0] = tbRelay3At; tbaRelayN[2, 1] = tbRelay3Off; tbaRelayN[2, 2] = tbRelay3On;
            tbaRelayN[3, 0] = tbRelay4At; tbaRelayN[3, 1] = tbRelay4Off; tbaRelayN[3, 2] = tbRelay4On;

            // adjust the Alarm Relays labels so they don't use extra space 
            for (int i = 0; i < 4; i++)
            {
                // Example for relay 1: lbRelay1At moves from y 174 to 159, the y of lbRelay1On,
                // and tbRelay1At moves from 171 to 156, the y of tbRelay1On. Relays 2 to 4 land
                // the same way (171→156, 177→162, 266→251 for the labels), so each At pair sits
                // exactly on its On pair. Relays 5 and 6 are not in the arrays and are not moved.
                lbaRelayN[i, 0].Top -= 15;
                tbaRelayN[i, 0].Top -= 15;
            }

        }

        /// <summary>
        /// Call this after construction and before the form is shown. A defined enum value's
        /// ToString is one of the combo items. A value with no defined name gives a numeric string
        /// that is not in the list.
        /// </summary>
        public void UpdateFields()
        {
            // The relay combos list the names of eRelayType, so Type.ToString() selects its item.
            cbRelay1DeviceType.SelectedItem = deviceSetting.Header.Relays[0].Type.ToString();
            cbRelay2DeviceType.SelectedItem = deviceSetting.Header.Relays[1].Type.ToString();
            cbRelay3DeviceType.SelectedItem = deviceSetting.Header.Relays[2].Type.ToString();
            cbRelay4DeviceType.SelectedItem = deviceSetting.Header.Relays[3].Type.ToString();
        }


        /// <summary>
        /// This handler is subscribed to label23.Click in InitializeComponent. Deleting the method
        /// without also deleting that subscription line stops the build.
        /// </summary>
        private void label23_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the relay types that UpdateFields shows back into the settings, rebuilds their
        /// categories and closes. Text that names no relay type leaves that relay as it was.
        /// </summary>
        private void btSave_Click(object sender, EventArgs e)
        {
            // Position i in this array is written to Relays[i], so the order must stay relay 1 to
            // 4. The combos keep the default DropDownStyle and accept typed text, which is why
            // Text is parsed here instead of reading SelectedItem.
            ComboBox[] relayTypes = { cbRelay1DeviceType, cbRelay2DeviceType, cbRelay3DeviceType, cbRelay4DeviceType };
            for (int i = 0; i < relayTypes.Length; i++)
            {
                eRelayType type;
                // The generic Enum.TryParse used here is case-sensitive, so a name typed in a
                // different letter case fails. It also accepts a numeric string: typing 2 stores
                // the underlying value 2 whether or not a name exists for it.
                if (Enum.TryParse(relayTypes[i].Text, out type))
                {
                    deviceSetting.Header.Relays[i].Type = type;
                }
            }
            // This runs once, after all four assignments, even when none of the texts parsed.
            deviceSetting.UpdateSettings();
            // The settings are already updated before the form closes.
            Close();
        }

        /// <summary>
        /// Cancel closes the form because btCancel.DialogResult is Cancel, which ends a dialog
        /// shown with ShowDialog; this handler adds nothing to that. If the form is shown with Show
        /// instead, the button does not close it. The settings stay as they were, because only Save
        /// writes to them.
        /// </summary>
        private void btCancel_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// This handler is subscribed to Load in InitializeComponent. The relay values come from
        /// UpdateFields, not from here.
        /// </summary>
        private void USILevelSetings_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// disposing is true when called through Dispose() and false from the finalizer. Only the
        /// first path releases components, and base.Dispose then handles the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and sets its position, size and tab order, then adds each to
        /// Controls. SuspendLayout and ResumeLayout wrap the work so that layout waits for the
        /// final PerformLayout. The relay 1 to 4 combos take their items from
        /// Enum.GetNames(typeof(eRelayType)), while the relay 5 and 6, unit and device-type combos
        /// get fixed strings. The At, Off and On labels and text boxes of every relay start with
        /// Visible false. btCancel carries DialogResult.Cancel, and btSave's Click is wired to
        /// btSave_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.btCancel = new Button();
            this.chTempAuto = new CheckBox();
            this.cbDeviceUnits = new ComboBox();
            this.cbDeviceType = new ComboBox();
            this.tbSoundVelocity = new TextBox();
            this.tbDeviceParam3 = new TextBox();
            this.tbLog = new TextBox();
            this.tb20mA = new TextBox();
            this.tbDeviceParam1 = new TextBox();
            this.tbDeviceMaxFlow = new TextBox();
            this.label13 = new Label();
            this.label5 = new Label();
            this.lbDeviceParam3 = new Label();
            this.label34 = new Label();
            this.label31 = new Label();
            this.lbDeviceParam1 = new Label();
            this.label8 = new Label();
            this.tbDeviceParam2 = new TextBox();
            this.tbTemperature = new TextBox();
            this.tbDeviceNoFlow = new TextBox();
            this.lbDeviceParam2 = new Label();
            this.label12 = new Label();
            this.tbPhOffset = new TextBox();
            this.label7 = new Label();
            this.tbPhScaler = new TextBox();
            this.label37 = new Label();
            this.label36 = new Label();
            this.tbTotal = new TextBox();
            this.label30 = new Label();
            this.label6 = new Label();
            this.textBox1 = new TextBox();
            this.textBox2 = new TextBox();
            this.label20 = new Label();
            this.label22 = new Label();
            this.textBox3 = new TextBox();
            this.label23 = new Label();
            this.textBox4 = new TextBox();
            this.label24 = new Label();
            this.textBox5 = new TextBox();
            this.label25 = new Label();
            this.textBox6 = new TextBox();
            this.label26 = new Label();
            this.textBox7 = new TextBox();
            this.label27 = new Label();
            this.textBox8 = new TextBox();
            this.label38 = new Label();
            this.textBox9 = new TextBox();
            this.label39 = new Label();
            this.textBox10 = new TextBox();
            this.label40 = new Label();
            this.textBox11 = new TextBox();
            this.label41 = new Label();
            this.textBox12 = new TextBox();
            this.label42 = new Label();
            this.textBox13 = new TextBox();
            this.textBox14 = new TextBox();
            this.label43 = new Label();
            this.label44 = new Label();
            this.textBox15 = new TextBox();
            this.label45 = new Label();
            this.textBox16 = new TextBox();
            this.textBox17 = new TextBox();
            this.label46 = new Label();
            this.label47 = new Label();
            this.textBox18 = new TextBox();
            this.textBox19 = new TextBox();
            this.label48 = new Label();
            this.label49 = new Label();
            this.textBox20 = new TextBox();
            this.textBox21 = new TextBox();
            this.label50 = new Label();
            this.label51 = new Label();
            this.textBox22 = new TextBox();
            this.textBox23 = new TextBox();
            this.label52 = new Label();
            this.label53 = new Label();
            this.textBox24 = new TextBox();
            this.textBox25 = new TextBox();
            this.label32 = new Label();
            this.label33 = new Label();
            this.textBox26 = new TextBox();
            this.textBox27 = new TextBox();
            this.label35 = new Label();
            this.label54 = new Label();
            this.textBox28 = new TextBox();
            this.textBox29 = new TextBox();
            this.label55 = new Label();
            this.label56 = new Label();
            this.textBox30 = new TextBox();
            this.textBox31 = new TextBox();
            this.label57 = new Label();
            this.label58 = new Label();
            this.textBox32 = new TextBox();
            this.textBox33 = new TextBox();
            this.label59 = new Label();
            this.label60 = new Label();
            this.textBox34 = new TextBox();
            this.textBox35 = new TextBox();
            this.label61 = new Label();
            this.label62 = new Label();
            this.textBox36 = new TextBox();
            this.textBox37 = new TextBox();
            this.label63 = new Label();
            this.label64 = new Label();
            this.textBox38 = new TextBox();
            this.textBox39 = new TextBox();
            this.label65 = new Label();
            this.label66 = new Label();
            this.textBox40 = new TextBox();
            this.textBox41 = new TextBox();
            this.label67 = new Label();
            this.label68 = new Label();
            this.textBox42 = new TextBox();
            this.textBox43 = new TextBox();
            this.label69 = new Label();
            this.label70 = new Label();
            this.textBox44 = new TextBox();
            this.textBox45 = new TextBox();
            this.label71 = new Label();
            this.label72 = new Label();
            this.textBox46 = new TextBox();
            this.textBox47 = new TextBox();
            this.label73 = new Label();
            this.label74 = new Label();
            this.checkBox1 = new CheckBox();
            this.serviceController1 = new System.ServiceProcess.ServiceController();
            this.lbRelay1On = new Label();
            this.lbRelay1At = new Label();
            this.lbRelay3On = new Label();
            this.lbRelay3At = new Label();
            this.lbRelay2At = new Label();
            this.lbRelay4At = new Label();
            this.lbRelay2On = new Label();
            this.lbRelay4On = new Label();
            this.tbRelay1On = new TextBox();
            this.tbRelay1At = new TextBox();
            this.tbRelay3On = new TextBox();
            this.tbRelay2On = new TextBox();
            this.tbRelay4On = new TextBox();
            this.lbRelay1Off = new Label();
            this.lbRelay3Off = new Label();
            this.lbRelay2Off = new Label();
            this.lbRelay4Off = new Label();
            this.label17 = new Label();
            this.label28 = new Label();
            this.label21 = new Label();
            this.label29 = new Label();
            this.tbRelay1Off = new TextBox();
            this.cbRelay1DeviceType = new ComboBox();
            this.cbRelay2DeviceType = new ComboBox();
            this.cbRelay3DeviceType = new ComboBox();
            this.cbRelay4DeviceType = new ComboBox();
            this.btSave = new Button();
            this.tbRelay2At = new TextBox();
            this.tbRelay2Off = new TextBox();
            this.tbRelay3At = new TextBox();
            this.tbRelay3Off = new TextBox();
            this.tbRelay4At = new TextBox();
            this.tbRelay4Off = new TextBox();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.tbRelay5On = new TextBox();
            this.tbRelay6On = new TextBox();
            this.label14 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.label9 = new Label();
            this.cbRelay5DeviceType = new ComboBox();
            this.cbRelay6DeviceType = new ComboBox();
            this.tbRelay5At = new TextBox();
            this.tbRelay5Off = new TextBox();
            this.tbRelay6At = new TextBox();
            this.tbRelay6Off = new TextBox();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.BackColor = SystemColors.ButtonFace;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(627, 450);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(96, 160);
            this.btCancel.TabIndex = 118;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // chTempAuto
            // 
            this.chTempAuto.AutoSize = true;
            this.chTempAuto.Location = new Point(16, 93);
            this.chTempAuto.Name = "chTempAuto";
            this.chTempAuto.RightToLeft = RightToLeft.Yes;
            this.chTempAuto.Size = new Size(111, 17);
            this.chTempAuto.TabIndex = 89;
            this.chTempAuto.Text = "Temperature Auto";
            this.chTempAuto.UseVisualStyleBackColor = true;
            // 
            // cbDeviceUnits
            // 
            this.cbDeviceUnits.FormattingEnabled = true;
            this.cbDeviceUnits.Items.AddRange(new object[] {
            "L/s",
            "m3/s",
            "L/hr",
            "m3/hr",
            "m3/day",
            "m3/min"});
            this.cbDeviceUnits.Location = new Point(186, 25);
            this.cbDeviceUnits.Name = "cbDeviceUnits";
            this.cbDeviceUnits.Size = new Size(100, 21);
            this.cbDeviceUnits.TabIndex = 83;
            this.cbDeviceUnits.Text = "L/s";
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.FormattingEnabled = true;
            this.cbDeviceType.Items.AddRange(new object[] {
            "V-Weir",
            "Rectangular Flume",
            "Rectangular Weir"});
            this.cbDeviceType.Location = new Point(14, 37);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Size = new Size(100, 21);
            this.cbDeviceType.TabIndex = 82;
            this.cbDeviceType.Text = "V-Weir";
            // 
            // tbSoundVelocity
            // 
            this.tbSoundVelocity.Location = new Point(430, 90);
            this.tbSoundVelocity.Name = "tbSoundVelocity";
            this.tbSoundVelocity.Size = new Size(100, 20);
            this.tbSoundVelocity.TabIndex = 91;
            // 
            // tbDeviceParam3
            // 
            this.tbDeviceParam3.Location = new Point(523, 52);
            this.tbDeviceParam3.Name = "tbDeviceParam3";
            this.tbDeviceParam3.Size = new Size(100, 20);
            this.tbDeviceParam3.TabIndex = 88;
            this.tbDeviceParam3.Visible = false;
            // 
            // tbLog
            // 
            this.tbLog.Location = new Point(116, 330);
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new Size(100, 20);
            this.tbLog.TabIndex = 110;
            // 
            // tb20mA
            // 
            this.tb20mA.Location = new Point(330, 307);
            this.tb20mA.Name = "tb20mA";
            this.tb20mA.Size = new Size(100, 20);
            this.tb20mA.TabIndex = 109;
            // 
            // tbDeviceParam1
            // 
            this.tbDeviceParam1.Location = new Point(186, 55);
            this.tbDeviceParam1.Name = "tbDeviceParam1";
            this.tbDeviceParam1.Size = new Size(100, 20);
            this.tbDeviceParam1.TabIndex = 86;
            // 
            // tbDeviceMaxFlow
            // 
            this.tbDeviceMaxFlow.Location = new Point(353, 22);
            this.tbDeviceMaxFlow.Name = "tbDeviceMaxFlow";
            this.tbDeviceMaxFlow.Size = new Size(100, 20);
            this.tbDeviceMaxFlow.TabIndex = 84;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(344, 93);
            this.label13.Name = "label13";
            this.label13.Size = new Size(78, 13);
            this.label13.TabIndex = 73;
            this.label13.Text = "Sound Velocity";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(11, 21);
            this.label5.Name = "label5";
            this.label5.Size = new Size(68, 13);
            this.label5.TabIndex = 71;
            this.label5.Text = "Device Type";
            // 
            // lbDeviceParam3
            // 
            this.lbDeviceParam3.AutoSize = true;
            this.lbDeviceParam3.Location = new Point(468, 55);
            this.lbDeviceParam3.Name = "lbDeviceParam3";
            this.lbDeviceParam3.Size = new Size(43, 13);
            this.lbDeviceParam3.TabIndex = 55;
            this.lbDeviceParam3.Text = "Param3";
            this.lbDeviceParam3.Visible = false;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new Point(37, 337);
            this.label34.Name = "label34";
            this.label34.Size = new Size(63, 13);
            this.label34.TabIndex = 44;
            this.label34.Text = "Log Interval";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new Point(244, 310);
            this.label31.Name = "label31";
            this.label31.Size = new Size(76, 13);
            this.label31.TabIndex = 45;
            this.label31.Text = "4-20mA: 20mA";
            // 
            // lbDeviceParam1
            // 
            this.lbDeviceParam1.AutoSize = true;
            this.lbDeviceParam1.Location = new Point(135, 59);
            this.lbDeviceParam1.Name = "lbDeviceParam1";
            this.lbDeviceParam1.Size = new Size(75, 13);
            this.lbDeviceParam1.TabIndex = 41;
            this.lbDeviceParam1.Text = "Param1/Angle";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(300, 26);
            this.label8.Name = "label8";
            this.label8.Size = new Size(52, 13);
            this.label8.TabIndex = 50;
            this.label8.Text = "Max Flow";
            // 
            // tbDeviceParam2
            // 
            this.tbDeviceParam2.Location = new Point(353, 52);
            this.tbDeviceParam2.Name = "tbDeviceParam2";
            this.tbDeviceParam2.Size = new Size(100, 20);
            this.tbDeviceParam2.TabIndex = 87;
            this.tbDeviceParam2.Visible = false;
            // 
            // tbTemperature
            // 
            this.tbTemperature.Location = new Point(235, 90);
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.Size = new Size(100, 20);
            this.tbTemperature.TabIndex = 90;
            // 
            // tbDeviceNoFlow
            // 
            this.tbDeviceNoFlow.Location = new Point(523, 20);
            this.tbDeviceNoFlow.Name = "tbDeviceNoFlow";
            this.tbDeviceNoFlow.Size = new Size(100, 20);
            this.tbDeviceNoFlow.TabIndex = 85;
            // 
            // lbDeviceParam2
            // 
            this.lbDeviceParam2.AutoSize = true;
            this.lbDeviceParam2.Location = new Point(301, 55);
            this.lbDeviceParam2.Name = "lbDeviceParam2";
            this.lbDeviceParam2.Size = new Size(43, 13);
            this.lbDeviceParam2.TabIndex = 53;
            this.lbDeviceParam2.Text = "Param2";
            this.lbDeviceParam2.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(149, 93);
            this.label12.Name = "label12";
            this.label12.Size = new Size(67, 13);
            this.label12.TabIndex = 56;
            this.label12.Text = "Temperature";
            // 
            // tbPhOffset
            // 
            this.tbPhOffset.Location = new Point(330, 363);
            this.tbPhOffset.Name = "tbPhOffset";
            this.tbPhOffset.Size = new Size(100, 20);
            this.tbPhOffset.TabIndex = 116;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(470, 24);
            this.label7.Name = "label7";
            this.label7.Size = new Size(46, 13);
            this.label7.TabIndex = 70;
            this.label7.Text = "No Flow";
            // 
            // tbPhScaler
            // 
            this.tbPhScaler.Location = new Point(117, 368);
            this.tbPhScaler.Name = "tbPhScaler";
            this.tbPhScaler.Size = new Size(100, 20);
            this.tbPhScaler.TabIndex = 115;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new Point(259, 366);
            this.label37.Name = "label37";
            this.label37.Size = new Size(52, 13);
            this.label37.TabIndex = 57;
            this.label37.Text = "pH Offset";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new Point(46, 370);
            this.label36.Name = "label36";
            this.label36.Size = new Size(54, 13);
            this.label36.TabIndex = 62;
            this.label36.Text = "pH Scaler";
            // 
            // tbTotal
            // 
            this.tbTotal.Location = new Point(116, 304);
            this.tbTotal.Name = "tbTotal";
            this.tbTotal.Size = new Size(100, 20);
            this.tbTotal.TabIndex = 108;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new Point(37, 311);
            this.label30.Name = "label30";
            this.label30.Size = new Size(31, 13);
            this.label30.TabIndex = 68;
            this.label30.Text = "Total";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(137, 31);
            this.label6.Name = "label6";
            this.label6.Size = new Size(31, 13);
            this.label6.TabIndex = 69;
            this.label6.Text = "Units";
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(116, 426);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(100, 20);
            this.textBox1.TabIndex = 138;
            // 
            // textBox2
            // 
            this.textBox2.Location = new Point(116, 402);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(100, 20);
            this.textBox2.TabIndex = 137;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(45, 429);
            this.label20.Name = "label20";
            this.label20.Size = new Size(64, 13);
            this.label20.TabIndex = 135;
            this.label20.Text = "4-20 mA In2";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(45, 404);
            this.label22.Name = "label22";
            this.label22.Size = new Size(64, 13);
            this.label22.TabIndex = 136;
            this.label22.Text = "4-20 mA In1";
            // 
            // textBox3
            // 
            this.textBox3.Location = new Point(116, 452);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Size(100, 20);
            this.textBox3.TabIndex = 140;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(45, 454);
            this.label23.Name = "label23";
            this.label23.Size = new Size(64, 13);
            this.label23.TabIndex = 139;
            this.label23.Text = "4-20 mA In3";
            this.label23.Click += new EventHandler(this.label23_Click);
            // 
            // textBox4
            // 
            this.textBox4.Location = new Point(116, 478);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Size(100, 20);
            this.textBox4.TabIndex = 142;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new Point(45, 479);
            this.label24.Name = "label24";
            this.label24.Size = new Size(55, 13);
            this.label24.TabIndex = 141;
            this.label24.Text = "ModBus 1";
            // 
            // textBox5
            // 
            this.textBox5.Location = new Point(116, 504);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Size(100, 20);
            this.textBox5.TabIndex = 144;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new Point(45, 505);
            this.label25.Name = "label25";
            this.label25.Size = new Size(55, 13);
            this.label25.TabIndex = 143;
            this.label25.Text = "ModBus 2";
            // 
            // textBox6
            // 
            this.textBox6.Location = new Point(116, 556);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(100, 20);
            this.textBox6.TabIndex = 148;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new Point(45, 557);
            this.label26.Name = "label26";
            this.label26.Size = new Size(55, 13);
            this.label26.TabIndex = 147;
            this.label26.Text = "ModBus 4";
            // 
            // textBox7
            // 
            this.textBox7.Location = new Point(116, 530);
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Size(100, 20);
            this.textBox7.TabIndex = 146;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new Point(45, 531);
            this.label27.Name = "label27";
            this.label27.Size = new Size(55, 13);
            this.label27.TabIndex = 145;
            this.label27.Text = "ModBus 3";
            // 
            // textBox8
            // 
            this.textBox8.Location = new Point(274, 554);
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Size(100, 20);
            this.textBox8.TabIndex = 162;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new Point(223, 555);
            this.label38.Name = "label38";
            this.label38.Size = new Size(45, 13);
            this.label38.TabIndex = 161;
            this.label38.Text = "Address";
            // 
            // textBox9
            // 
            this.textBox9.Location = new Point(274, 528);
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Size(100, 20);
            this.textBox9.TabIndex = 160;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new Point(223, 529);
            this.label39.Name = "label39";
            this.label39.Size = new Size(45, 13);
            this.label39.TabIndex = 159;
            this.label39.Text = "Address";
            // 
            // textBox10
            // 
            this.textBox10.Location = new Point(274, 502);
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new Size(100, 20);
            this.textBox10.TabIndex = 158;
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new Point(223, 503);
            this.label40.Name = "label40";
            this.label40.Size = new Size(45, 13);
            this.label40.TabIndex = 157;
            this.label40.Text = "Address";
            // 
            // textBox11
            // 
            this.textBox11.Location = new Point(274, 476);
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Size(100, 20);
            this.textBox11.TabIndex = 156;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new Point(223, 477);
            this.label41.Name = "label41";
            this.label41.Size = new Size(45, 13);
            this.label41.TabIndex = 155;
            this.label41.Text = "Address";
            // 
            // textBox12
            // 
            this.textBox12.Location = new Point(274, 450);
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Size(100, 20);
            this.textBox12.TabIndex = 154;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new Point(223, 452);
            this.label42.Name = "label42";
            this.label42.Size = new Size(37, 13);
            this.label42.TabIndex = 153;
            this.label42.Text = "Scaler";
            // 
            // textBox13
            // 
            this.textBox13.Location = new Point(274, 424);
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Size(100, 20);
            this.textBox13.TabIndex = 152;
            // 
            // textBox14
            // 
            this.textBox14.Location = new Point(274, 400);
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Size(100, 20);
            this.textBox14.TabIndex = 151;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new Point(223, 427);
            this.label43.Name = "label43";
            this.label43.Size = new Size(37, 13);
            this.label43.TabIndex = 149;
            this.label43.Text = "Scaler";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new Point(223, 402);
            this.label44.Name = "label44";
            this.label44.Size = new Size(37, 13);
            this.label44.TabIndex = 150;
            this.label44.Text = "Scaler";
            // 
            // textBox15
            // 
            this.textBox15.Location = new Point(430, 449);
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Size(100, 20);
            this.textBox15.TabIndex = 168;
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new Point(387, 452);
            this.label45.Name = "label45";
            this.label45.Size = new Size(35, 13);
            this.label45.TabIndex = 167;
            this.label45.Text = "Offset";
            // 
            // textBox16
            // 
            this.textBox16.Location = new Point(430, 423);
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Size(100, 20);
            this.textBox16.TabIndex = 166;
            // 
            // textBox17
            // 
            this.textBox17.Location = new Point(430, 399);
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Size(100, 20);
            this.textBox17.TabIndex = 165;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new Point(387, 427);
            this.label46.Name = "label46";
            this.label46.Size = new Size(35, 13);
            this.label46.TabIndex = 163;
            this.label46.Text = "Offset";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new Point(387, 402);
            this.label47.Name = "label47";
            this.label47.Size = new Size(35, 13);
            this.label47.TabIndex = 164;
            this.label47.Text = "Offset";
            // 
            // textBox18
            // 
            this.textBox18.Location = new Point(430, 605);
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new Size(100, 20);
            this.textBox18.TabIndex = 180;
            // 
            // textBox19
            // 
            this.textBox19.Location = new Point(430, 581);
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Size(100, 20);
            this.textBox19.TabIndex = 179;
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new Point(387, 609);
            this.label48.Name = "label48";
            this.label48.Size = new Size(34, 13);
            this.label48.TabIndex = 177;
            this.label48.Text = "20mA";
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new Point(387, 584);
            this.label49.Name = "label49";
            this.label49.Size = new Size(34, 13);
            this.label49.TabIndex = 178;
            this.label49.Text = "20mA";
            // 
            // textBox20
            // 
            this.textBox20.Location = new Point(274, 606);
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Size(100, 20);
            this.textBox20.TabIndex = 176;
            // 
            // textBox21
            // 
            this.textBox21.Location = new Point(274, 582);
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Size(100, 20);
            this.textBox21.TabIndex = 175;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new Point(223, 609);
            this.label50.Name = "label50";
            this.label50.Size = new Size(28, 13);
            this.label50.TabIndex = 173;
            this.label50.Text = "4mA";
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new Point(223, 584);
            this.label51.Name = "label51";
            this.label51.Size = new Size(28, 13);
            this.label51.TabIndex = 174;
            this.label51.Text = "4mA";
            // 
            // textBox22
            // 
            this.textBox22.Location = new Point(116, 608);
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Size(100, 20);
            this.textBox22.TabIndex = 172;
            // 
            // textBox23
            // 
            this.textBox23.Location = new Point(116, 584);
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new Size(100, 20);
            this.textBox23.TabIndex = 171;
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new Point(45, 611);
            this.label52.Name = "label52";
            this.label52.Size = new Size(72, 13);
            this.label52.TabIndex = 169;
            this.label52.Text = "4-20 mA Out2";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new Point(45, 586);
            this.label53.Name = "label53";
            this.label53.Size = new Size(72, 13);
            this.label53.TabIndex = 170;
            this.label53.Text = "4-20 mA Out1";
            // 
            // textBox24
            // 
            this.textBox24.Location = new Point(116, 741);
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new Size(100, 20);
            this.textBox24.TabIndex = 192;
            // 
            // textBox25
            // 
            this.textBox25.Location = new Point(116, 715);
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Size(100, 20);
            this.textBox25.TabIndex = 191;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new Point(38, 744);
            this.label32.Name = "label32";
            this.label32.Size = new Size(68, 13);
            this.label32.TabIndex = 189;
            this.label32.Text = "SMS Alarm 4";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new Point(38, 718);
            this.label33.Name = "label33";
            this.label33.Size = new Size(68, 13);
            this.label33.TabIndex = 190;
            this.label33.Text = "SMS Alarm 3";
            // 
            // textBox26
            // 
            this.textBox26.Location = new Point(116, 793);
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Size(100, 20);
            this.textBox26.TabIndex = 188;
            // 
            // textBox27
            // 
            this.textBox27.Location = new Point(116, 767);
            this.textBox27.Name = "textBox27";
            this.textBox27.Size = new Size(100, 20);
            this.textBox27.TabIndex = 187;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new Point(38, 796);
            this.label35.Name = "label35";
            this.label35.Size = new Size(68, 13);
            this.label35.TabIndex = 185;
            this.label35.Text = "SMS Alarm 6";
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new Point(38, 770);
            this.label54.Name = "label54";
            this.label54.Size = new Size(68, 13);
            this.label54.TabIndex = 186;
            this.label54.Text = "SMS Alarm 5";
            // 
            // textBox28
            // 
            this.textBox28.Location = new Point(116, 689);
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Size(100, 20);
            this.textBox28.TabIndex = 184;
            // 
            // textBox29
            // 
            this.textBox29.Location = new Point(116, 663);
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Size(100, 20);
            this.textBox29.TabIndex = 183;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new Point(38, 692);
            this.label55.Name = "label55";
            this.label55.Size = new Size(68, 13);
            this.label55.TabIndex = 181;
            this.label55.Text = "SMS Alarm 2";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new Point(38, 666);
            this.label56.Name = "label56";
            this.label56.Size = new Size(68, 13);
            this.label56.TabIndex = 182;
            this.label56.Text = "SMS Alarm 1";
            // 
            // textBox30
            // 
            this.textBox30.Location = new Point(273, 740);
            this.textBox30.Name = "textBox30";
            this.textBox30.Size = new Size(100, 20);
            this.textBox30.TabIndex = 204;
            // 
            // textBox31
            // 
            this.textBox31.Location = new Point(273, 714);
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Size(100, 20);
            this.textBox31.TabIndex = 203;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new Point(230, 744);
            this.label57.Name = "label57";
            this.label57.Size = new Size(34, 13);
            this.label57.TabIndex = 201;
            this.label57.Text = "Value";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new Point(230, 718);
            this.label58.Name = "label58";
            this.label58.Size = new Size(34, 13);
            this.label58.TabIndex = 202;
            this.label58.Text = "Value";
            // 
            // textBox32
            // 
            this.textBox32.Location = new Point(273, 792);
            this.textBox32.Name = "textBox32";
            this.textBox32.Size = new Size(100, 20);
            this.textBox32.TabIndex = 200;
            // 
            // textBox33
            // 
            this.textBox33.Location = new Point(273, 766);
            this.textBox33.Name = "textBox33";
            this.textBox33.Size = new Size(100, 20);
            this.textBox33.TabIndex = 199;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new Point(230, 796);
            this.label59.Name = "label59";
            this.label59.Size = new Size(34, 13);
            this.label59.TabIndex = 197;
            this.label59.Text = "Value";
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new Point(230, 770);
            this.label60.Name = "label60";
            this.label60.Size = new Size(34, 13);
            this.label60.TabIndex = 198;
            this.label60.Text = "Value";
            // 
            // textBox34
            // 
            this.textBox34.Location = new Point(273, 688);
            this.textBox34.Name = "textBox34";
            this.textBox34.Size = new Size(100, 20);
            this.textBox34.TabIndex = 196;
            // 
            // textBox35
            // 
            this.textBox35.Location = new Point(273, 662);
            this.textBox35.Name = "textBox35";
            this.textBox35.Size = new Size(100, 20);
            this.textBox35.TabIndex = 195;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new Point(230, 692);
            this.label61.Name = "label61";
            this.label61.Size = new Size(34, 13);
            this.label61.TabIndex = 193;
            this.label61.Text = "Value";
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new Point(230, 666);
            this.label62.Name = "label62";
            this.label62.Size = new Size(34, 13);
            this.label62.TabIndex = 194;
            this.label62.Text = "Value";
            // 
            // textBox36
            // 
            this.textBox36.Location = new Point(429, 740);
            this.textBox36.Name = "textBox36";
            this.textBox36.Size = new Size(100, 20);
            this.textBox36.TabIndex = 216;
            // 
            // textBox37
            // 
            this.textBox37.Location = new Point(429, 714);
            this.textBox37.Name = "textBox37";
            this.textBox37.Size = new Size(100, 20);
            this.textBox37.TabIndex = 215;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new Point(383, 743);
            this.label63.Name = "label63";
            this.label63.Size = new Size(34, 13);
            this.label63.TabIndex = 213;
            this.label63.Text = "Delay";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new Point(383, 717);
            this.label64.Name = "label64";
            this.label64.Size = new Size(34, 13);
            this.label64.TabIndex = 214;
            this.label64.Text = "Delay";
            // 
            // textBox38
            // 
            this.textBox38.Location = new Point(429, 792);
            this.textBox38.Name = "textBox38";
            this.textBox38.Size = new Size(100, 20);
            this.textBox38.TabIndex = 212;
            // 
            // textBox39
            // 
            this.textBox39.Location = new Point(429, 766);
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new Size(100, 20);
            this.textBox39.TabIndex = 211;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new Point(383, 795);
            this.label65.Name = "label65";
            this.label65.Size = new Size(34, 13);
            this.label65.TabIndex = 209;
            this.label65.Text = "Delay";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new Point(383, 769);
            this.label66.Name = "label66";
            this.label66.Size = new Size(34, 13);
            this.label66.TabIndex = 210;
            this.label66.Text = "Delay";
            // 
            // textBox40
            // 
            this.textBox40.Location = new Point(429, 688);
            this.textBox40.Name = "textBox40";
            this.textBox40.Size = new Size(100, 20);
            this.textBox40.TabIndex = 208;
            // 
            // textBox41
            // 
            this.textBox41.Location = new Point(429, 662);
            this.textBox41.Name = "textBox41";
            this.textBox41.Size = new Size(100, 20);
            this.textBox41.TabIndex = 207;
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new Point(383, 691);
            this.label67.Name = "label67";
            this.label67.Size = new Size(34, 13);
            this.label67.TabIndex = 205;
            this.label67.Text = "Delay";
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new Point(383, 665);
            this.label68.Name = "label68";
            this.label68.Size = new Size(34, 13);
            this.label68.TabIndex = 206;
            this.label68.Text = "Delay";
            // 
            // textBox42
            // 
            this.textBox42.Location = new Point(583, 740);
            this.textBox42.Name = "textBox42";
            this.textBox42.Size = new Size(100, 20);
            this.textBox42.TabIndex = 228;
            // 
            // textBox43
            // 
            this.textBox43.Location = new Point(583, 714);
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Size(100, 20);
            this.textBox43.TabIndex = 227;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new Point(542, 743);
            this.label69.Name = "label69";
            this.label69.Size = new Size(35, 13);
            this.label69.TabIndex = 225;
            this.label69.Text = "Reset";
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new Point(542, 717);
            this.label70.Name = "label70";
            this.label70.Size = new Size(35, 13);
            this.label70.TabIndex = 226;
            this.label70.Text = "Reset";
            // 
            // textBox44
            // 
            this.textBox44.Location = new Point(583, 792);
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Size(100, 20);
            this.textBox44.TabIndex = 224;
            // 
            // textBox45
            // 
            this.textBox45.Location = new Point(583, 766);
            this.textBox45.Name = "textBox45";
            this.textBox45.Size = new Size(100, 20);
            this.textBox45.TabIndex = 223;
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new Point(542, 795);
            this.label71.Name = "label71";
            this.label71.Size = new Size(35, 13);
            this.label71.TabIndex = 221;
            this.label71.Text = "Reset";
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new Point(542, 769);
            this.label72.Name = "label72";
            this.label72.Size = new Size(35, 13);
            this.label72.TabIndex = 222;
            this.label72.Text = "Reset";
            // 
            // textBox46
            // 
            this.textBox46.Location = new Point(583, 688);
            this.textBox46.Name = "textBox46";
            this.textBox46.Size = new Size(100, 20);
            this.textBox46.TabIndex = 220;
            // 
            // textBox47
            // 
            this.textBox47.Location = new Point(583, 662);
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Size(100, 20);
            this.textBox47.TabIndex = 219;
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new Point(542, 691);
            this.label73.Name = "label73";
            this.label73.Size = new Size(35, 13);
            this.label73.TabIndex = 217;
            this.label73.Text = "Reset";
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new Point(542, 665);
            this.label74.Name = "label74";
            this.label74.Size = new Size(35, 13);
            this.label74.TabIndex = 218;
            this.label74.Text = "Reset";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(16, 640);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.RightToLeft = RightToLeft.Yes;
            this.checkBox1.Size = new Size(93, 17);
            this.checkBox1.TabIndex = 229;
            this.checkBox1.Text = "Cloud Storage";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // lbRelay1On
            // 
            this.lbRelay1On.AutoSize = true;
            this.lbRelay1On.Location = new Point(36, 159);
            this.lbRelay1On.Name = "lbRelay1On";
            this.lbRelay1On.Size = new Size(21, 13);
            this.lbRelay1On.TabIndex = 67;
            this.lbRelay1On.Text = "On";
            this.lbRelay1On.Visible = false;
            // 
            // lbRelay1At
            // 
            this.lbRelay1At.AutoSize = true;
            this.lbRelay1At.Location = new Point(36, 174);
            this.lbRelay1At.Name = "lbRelay1At";
            this.lbRelay1At.Size = new Size(17, 13);
            this.lbRelay1At.TabIndex = 66;
            this.lbRelay1At.Text = "At";
            this.lbRelay1At.Visible = false;
            // 
            // lbRelay3On
            // 
            this.lbRelay3On.AutoSize = true;
            this.lbRelay3On.Location = new Point(436, 162);
            this.lbRelay3On.Name = "lbRelay3On";
            this.lbRelay3On.Size = new Size(21, 13);
            this.lbRelay3On.TabIndex = 65;
            this.lbRelay3On.Text = "On";
            this.lbRelay3On.Visible = false;
            // 
            // lbRelay3At
            // 
            this.lbRelay3At.AutoSize = true;
            this.lbRelay3At.Location = new Point(436, 177);
            this.lbRelay3At.Name = "lbRelay3At";
            this.lbRelay3At.Size = new Size(17, 13);
            this.lbRelay3At.TabIndex = 64;
            this.lbRelay3At.Text = "At";
            this.lbRelay3At.Visible = false;
            // 
            // lbRelay2At
            // 
            this.lbRelay2At.AutoSize = true;
            this.lbRelay2At.Location = new Point(230, 171);
            this.lbRelay2At.Name = "lbRelay2At";
            this.lbRelay2At.Size = new Size(17, 13);
            this.lbRelay2At.TabIndex = 63;
            this.lbRelay2At.Text = "At";
            this.lbRelay2At.Visible = false;
            // 
            // lbRelay4At
            // 
            this.lbRelay4At.AutoSize = true;
            this.lbRelay4At.Location = new Point(36, 266);
            this.lbRelay4At.Name = "lbRelay4At";
            this.lbRelay4At.Size = new Size(17, 13);
            this.lbRelay4At.TabIndex = 61;
            this.lbRelay4At.Text = "At";
            this.lbRelay4At.Visible = false;
            // 
            // lbRelay2On
            // 
            this.lbRelay2On.AutoSize = true;
            this.lbRelay2On.Location = new Point(230, 156);
            this.lbRelay2On.Name = "lbRelay2On";
            this.lbRelay2On.Size = new Size(21, 13);
            this.lbRelay2On.TabIndex = 59;
            this.lbRelay2On.Text = "On";
            this.lbRelay2On.Visible = false;
            // 
            // lbRelay4On
            // 
            this.lbRelay4On.AutoSize = true;
            this.lbRelay4On.Location = new Point(36, 251);
            this.lbRelay4On.Name = "lbRelay4On";
            this.lbRelay4On.Size = new Size(21, 13);
            this.lbRelay4On.TabIndex = 58;
            this.lbRelay4On.Text = "On";
            this.lbRelay4On.Visible = false;
            // 
            // tbRelay1On
            // 
            this.tbRelay1On.Location = new Point(93, 156);
            this.tbRelay1On.Name = "tbRelay1On";
            this.tbRelay1On.Size = new Size(100, 20);
            this.tbRelay1On.TabIndex = 93;
            this.tbRelay1On.Visible = false;
            // 
            // tbRelay1At
            // 
            this.tbRelay1At.Location = new Point(93, 171);
            this.tbRelay1At.Name = "tbRelay1At";
            this.tbRelay1At.Size = new Size(100, 20);
            this.tbRelay1At.TabIndex = 94;
            this.tbRelay1At.Visible = false;
            // 
            // tbRelay3On
            // 
            this.tbRelay3On.Location = new Point(494, 155);
            this.tbRelay3On.Name = "tbRelay3On";
            this.tbRelay3On.Size = new Size(100, 20);
            this.tbRelay3On.TabIndex = 101;
            this.tbRelay3On.Visible = false;
            // 
            // tbRelay2On
            // 
            this.tbRelay2On.Location = new Point(290, 155);
            this.tbRelay2On.Name = "tbRelay2On";
            this.tbRelay2On.Size = new Size(100, 20);
            this.tbRelay2On.TabIndex = 97;
            this.tbRelay2On.Visible = false;
            // 
            // tbRelay4On
            // 
            this.tbRelay4On.Location = new Point(93, 248);
            this.tbRelay4On.Name = "tbRelay4On";
            this.tbRelay4On.Size = new Size(100, 20);
            this.tbRelay4On.TabIndex = 105;
            this.tbRelay4On.Visible = false;
            // 
            // lbRelay1Off
            // 
            this.lbRelay1Off.AutoSize = true;
            this.lbRelay1Off.Location = new Point(36, 185);
            this.lbRelay1Off.Name = "lbRelay1Off";
            this.lbRelay1Off.Size = new Size(21, 13);
            this.lbRelay1Off.TabIndex = 48;
            this.lbRelay1Off.Text = "Off";
            this.lbRelay1Off.Visible = false;
            // 
            // lbRelay3Off
            // 
            this.lbRelay3Off.AutoSize = true;
            this.lbRelay3Off.Location = new Point(436, 188);
            this.lbRelay3Off.Name = "lbRelay3Off";
            this.lbRelay3Off.Size = new Size(21, 13);
            this.lbRelay3Off.TabIndex = 47;
            this.lbRelay3Off.Text = "Off";
            this.lbRelay3Off.Visible = false;
            // 
            // lbRelay2Off
            // 
            this.lbRelay2Off.AutoSize = true;
            this.lbRelay2Off.Location = new Point(230, 182);
            this.lbRelay2Off.Name = "lbRelay2Off";
            this.lbRelay2Off.Size = new Size(21, 13);
            this.lbRelay2Off.TabIndex = 43;
            this.lbRelay2Off.Text = "Off";
            this.lbRelay2Off.Visible = false;
            // 
            // lbRelay4Off
            // 
            this.lbRelay4Off.AutoSize = true;
            this.lbRelay4Off.Location = new Point(36, 277);
            this.lbRelay4Off.Name = "lbRelay4Off";
            this.lbRelay4Off.Size = new Size(21, 13);
            this.lbRelay4Off.TabIndex = 42;
            this.lbRelay4Off.Text = "Off";
            this.lbRelay4Off.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(15, 132);
            this.label17.Name = "label17";
            this.label17.Size = new Size(43, 13);
            this.label17.TabIndex = 74;
            this.label17.Text = "Relay 1";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new Point(415, 135);
            this.label28.Name = "label28";
            this.label28.Size = new Size(43, 13);
            this.label28.TabIndex = 76;
            this.label28.Text = "Relay 3";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(209, 129);
            this.label21.Name = "label21";
            this.label21.Size = new Size(43, 13);
            this.label21.TabIndex = 77;
            this.label21.Text = "Relay 2";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new Point(15, 224);
            this.label29.Name = "label29";
            this.label29.Size = new Size(43, 13);
            this.label29.TabIndex = 78;
            this.label29.Text = "Relay 4";
            // 
            // tbRelay1Off
            // 
            this.tbRelay1Off.Location = new Point(93, 182);
            this.tbRelay1Off.Name = "tbRelay1Off";
            this.tbRelay1Off.Size = new Size(100, 20);
            this.tbRelay1Off.TabIndex = 95;
            this.tbRelay1Off.Visible = false;
            // 
            // cbRelay1DeviceType
            // 
            this.cbRelay1DeviceType.FormattingEnabled = true;
            this.cbRelay1DeviceType.Items.AddRange(Enum.GetNames(typeof(eRelayType)));
            this.cbRelay1DeviceType.Location = new Point(72, 129);
            this.cbRelay1DeviceType.Name = "cbRelay1DeviceType";
            this.cbRelay1DeviceType.Size = new Size(121, 21);
            this.cbRelay1DeviceType.TabIndex = 92;
            this.cbRelay1DeviceType.Tag = "1";
            this.cbRelay1DeviceType.Text = "Disabled";
            // 
            // cbRelay2DeviceType
            // 
            this.cbRelay2DeviceType.FormattingEnabled = true;
            this.cbRelay2DeviceType.Items.AddRange(Enum.GetNames(typeof(eRelayType)));
            this.cbRelay2DeviceType.Location = new Point(269, 128);
            this.cbRelay2DeviceType.Name = "cbRelay2DeviceType";
            this.cbRelay2DeviceType.Size = new Size(121, 21);
            this.cbRelay2DeviceType.TabIndex = 96;
            this.cbRelay2DeviceType.Tag = "2";
            this.cbRelay2DeviceType.Text = "Disabled";
            // 
            // cbRelay3DeviceType
            // 
            this.cbRelay3DeviceType.FormattingEnabled = true;
            this.cbRelay3DeviceType.Items.AddRange(Enum.GetNames(typeof(eRelayType)));
            this.cbRelay3DeviceType.Location = new Point(473, 128);
            this.cbRelay3DeviceType.Name = "cbRelay3DeviceType";
            this.cbRelay3DeviceType.Size = new Size(121, 21);
            this.cbRelay3DeviceType.TabIndex = 100;
            this.cbRelay3DeviceType.Tag = "3";
            this.cbRelay3DeviceType.Text = "Disabled";
            // 
            // cbRelay4DeviceType
            // 
            this.cbRelay4DeviceType.FormattingEnabled = true;
            this.cbRelay4DeviceType.Items.AddRange(Enum.GetNames(typeof(eRelayType)));
            this.cbRelay4DeviceType.Location = new Point(72, 221);
            this.cbRelay4DeviceType.Name = "cbRelay4DeviceType";
            this.cbRelay4DeviceType.Size = new Size(121, 21);
            this.cbRelay4DeviceType.TabIndex = 104;
            this.cbRelay4DeviceType.Tag = "4";
            this.cbRelay4DeviceType.Text = "Disabled";
            // 
            // btSave
            // 
            this.btSave.Location = new Point(627, 270);
            this.btSave.Name = "btSave";
            this.btSave.Size = new Size(96, 152);
            this.btSave.TabIndex = 117;
            this.btSave.Text = "Save";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new EventHandler(this.btSave_Click);
            // 
            // tbRelay2At
            // 
            this.tbRelay2At.Location = new Point(290, 170);
            this.tbRelay2At.Name = "tbRelay2At";
            this.tbRelay2At.Size = new Size(100, 20);
            this.tbRelay2At.TabIndex = 98;
            this.tbRelay2At.Visible = false;
            // 
            // tbRelay2Off
            // 
            this.tbRelay2Off.Location = new Point(290, 181);
            this.tbRelay2Off.Name = "tbRelay2Off";
            this.tbRelay2Off.Size = new Size(100, 20);
            this.tbRelay2Off.TabIndex = 99;
            this.tbRelay2Off.Visible = false;
            // 
            // tbRelay3At
            // 
            this.tbRelay3At.Location = new Point(494, 170);
            this.tbRelay3At.Name = "tbRelay3At";
            this.tbRelay3At.Size = new Size(100, 20);
            this.tbRelay3At.TabIndex = 102;
            this.tbRelay3At.Visible = false;
            // 
            // tbRelay3Off
            // 
            this.tbRelay3Off.Location = new Point(494, 181);
            this.tbRelay3Off.Name = "tbRelay3Off";
            this.tbRelay3Off.Size = new Size(100, 20);
            this.tbRelay3Off.TabIndex = 103;
            this.tbRelay3Off.Visible = false;
            // 
            // tbRelay4At
            // 
            this.tbRelay4At.Location = new Point(93, 263);
            this.tbRelay4At.Name = "tbRelay4At";
            this.tbRelay4At.Size = new Size(100, 20);
            this.tbRelay4At.TabIndex = 106;
            this.tbRelay4At.Visible = false;
            // 
            // tbRelay4Off
            // 
            this.tbRelay4Off.Location = new Point(93, 274);
            this.tbRelay4Off.Name = "tbRelay4Off";
            this.tbRelay4Off.Size = new Size(100, 20);
            this.tbRelay4Off.TabIndex = 107;
            this.tbRelay4Off.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(234, 266);
            this.label19.Name = "label19";
            this.label19.Size = new Size(17, 13);
            this.label19.TabIndex = 124;
            this.label19.Text = "At";
            this.label19.Visible = false;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(436, 265);
            this.label18.Name = "label18";
            this.label18.Size = new Size(17, 13);
            this.label18.TabIndex = 123;
            this.label18.Text = "At";
            this.label18.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(234, 251);
            this.label16.Name = "label16";
            this.label16.Size = new Size(21, 13);
            this.label16.TabIndex = 122;
            this.label16.Text = "On";
            this.label16.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(436, 250);
            this.label15.Name = "label15";
            this.label15.Size = new Size(21, 13);
            this.label15.TabIndex = 121;
            this.label15.Text = "On";
            this.label15.Visible = false;
            // 
            // tbRelay5On
            // 
            this.tbRelay5On.Location = new Point(299, 247);
            this.tbRelay5On.Name = "tbRelay5On";
            this.tbRelay5On.Size = new Size(100, 20);
            this.tbRelay5On.TabIndex = 128;
            this.tbRelay5On.Tag = "5";
            this.tbRelay5On.Visible = false;
            // 
            // tbRelay6On
            // 
            this.tbRelay6On.Location = new Point(494, 243);
            this.tbRelay6On.Name = "tbRelay6On";
            this.tbRelay6On.Size = new Size(100, 20);
            this.tbRelay6On.TabIndex = 132;
            this.tbRelay6On.Tag = "6";
            this.tbRelay6On.Visible = false;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(234, 277);
            this.label14.Name = "label14";
            this.label14.Size = new Size(21, 13);
            this.label14.TabIndex = 120;
            this.label14.Text = "Off";
            this.label14.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(436, 276);
            this.label11.Name = "label11";
            this.label11.Size = new Size(21, 13);
            this.label11.TabIndex = 119;
            this.label11.Text = "Off";
            this.label11.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(213, 224);
            this.label10.Name = "label10";
            this.label10.Size = new Size(43, 13);
            this.label10.TabIndex = 125;
            this.label10.Text = "Relay 5";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(415, 223);
            this.label9.Name = "label9";
            this.label9.Size = new Size(43, 13);
            this.label9.TabIndex = 126;
            this.label9.Text = "Relay 6";
            // 
            // cbRelay5DeviceType
            // 
            this.cbRelay5DeviceType.FormattingEnabled = true;
            this.cbRelay5DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay5DeviceType.Location = new Point(278, 220);
            this.cbRelay5DeviceType.Name = "cbRelay5DeviceType";
            this.cbRelay5DeviceType.Size = new Size(121, 21);
            this.cbRelay5DeviceType.TabIndex = 127;
            this.cbRelay5DeviceType.Tag = "5";
            this.cbRelay5DeviceType.Text = "Disabled";
            // 
            // cbRelay6DeviceType
            // 
            this.cbRelay6DeviceType.FormattingEnabled = true;
            this.cbRelay6DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay6DeviceType.Location = new Point(473, 216);
            this.cbRelay6DeviceType.Name = "cbRelay6DeviceType";
            this.cbRelay6DeviceType.Size = new Size(121, 21);
            this.cbRelay6DeviceType.TabIndex = 131;
            this.cbRelay6DeviceType.Tag = "6";
            this.cbRelay6DeviceType.Text = "Disabled";
            // 
            // tbRelay5At
            // 
            this.tbRelay5At.Location = new Point(299, 262);
            this.tbRelay5At.Name = "tbRelay5At";
            this.tbRelay5At.Size = new Size(100, 20);
            this.tbRelay5At.TabIndex = 129;
            this.tbRelay5At.Tag = "5";
            this.tbRelay5At.Visible = false;
            // 
            // tbRelay5Off
            // 
            this.tbRelay5Off.Location = new Point(299, 273);
            this.tbRelay5Off.Name = "tbRelay5Off";
            this.tbRelay5Off.Size = new Size(100, 20);
            this.tbRelay5Off.TabIndex = 130;
            this.tbRelay5Off.Tag = "5";
            this.tbRelay5Off.Visible = false;
            // 
            // tbRelay6At
            // 
            this.tbRelay6At.Location = new Point(494, 258);
            this.tbRelay6At.Name = "tbRelay6At";
            this.tbRelay6At.Size = new Size(100, 20);
            this.tbRelay6At.TabIndex = 133;
            this.tbRelay6At.Tag = "6";
            this.tbRelay6At.Visible = false;
            // 
            // tbRelay6Off
            // 
            this.tbRelay6Off.Location = new Point(494, 269);
            this.tbRelay6Off.Name = "tbRelay6Off";
            this.tbRelay6Off.Size = new Size(100, 20);
            this.tbRelay6Off.TabIndex = 134;
            this.tbRelay6Off.Tag = "6";
            this.tbRelay6Off.Visible = false;
            // 
            // USILevelSetings
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(758, 873);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.textBox42);
            this.Controls.Add(this.textBox43);
            this.Controls.Add(this.label69);
            this.Controls.Add(this.label70);
            this.Controls.Add(this.textBox44);
            this.Controls.Add(this.textBox45);
            this.Controls.Add(this.label71);
            this.Controls.Add(this.label72);
            this.Controls.Add(this.textBox46);
            this.Controls.Add(this.textBox47);
            this.Controls.Add(this.label73);
            this.Controls.Add(this.label74);
            this.Controls.Add(this.textBox36);
            this.Controls.Add(this.textBox37);
            this.Controls.Add(this.label63);
            this.Controls.Add(this.label64);
            this.Controls.Add(this.textBox38);
            this.Controls.Add(this.textBox39);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.label66);
            this.Controls.Add(this.textBox40);
            this.Controls.Add(this.textBox41);
            this.Controls.Add(this.label67);
            this.Controls.Add(this.label68);
            this.Controls.Add(this.textBox30);
            this.Controls.Add(this.textBox31);
            this.Controls.Add(this.label57);
            this.Controls.Add(this.label58);
            this.Controls.Add(this.textBox32);
            this.Controls.Add(this.textBox33);
            this.Controls.Add(this.label59);
            this.Controls.Add(this.label60);
            this.Controls.Add(this.textBox34);
            this.Controls.Add(this.textBox35);
            this.Controls.Add(this.label61);
            this.Controls.Add(this.label62);
            this.Controls.Add(this.textBox24);
            this.Controls.Add(this.textBox25);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.textBox26);
            this.Controls.Add(this.textBox27);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.textBox28);
            this.Controls.Add(this.textBox29);
            this.Controls.Add(this.label55);
            this.Controls.Add(this.label56);
            this.Controls.Add(this.textBox18);
            this.Controls.Add(this.textBox19);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.label49);
            this.Controls.Add(this.textBox20);
            this.Controls.Add(this.textBox21);
            this.Controls.Add(this.label50);
            this.Controls.Add(this.label51);
            this.Controls.Add(this.textBox22);
            this.Controls.Add(this.textBox23);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.textBox15);
            this.Controls.Add(this.label45);
            this.Controls.Add(this.textBox16);
            this.Controls.Add(this.textBox17);
            this.Controls.Add(this.label46);
            this.Controls.Add(this.label47);
            this.Controls.Add(this.textBox8);
            this.Controls.Add(this.label38);
            this.Controls.Add(this.textBox9);
            this.Controls.Add(this.label39);
            this.Controls.Add(this.textBox10);
            this.Controls.Add(this.label40);
            this.Controls.Add(this.textBox11);
            this.Controls.Add(this.label41);
            this.Controls.Add(this.textBox12);
            this.Controls.Add(this.label42);
            this.Controls.Add(this.textBox13);
            this.Controls.Add(this.textBox14);
            this.Controls.Add(this.label43);
            this.Controls.Add(this.label44);
            this.Controls.Add(this.textBox6);
            this.Controls.Add(this.label26);
            this.Controls.Add(this.textBox7);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.textBox5);
            this.Controls.Add(this.label25);
            this.Controls.Add(this.textBox4);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.textBox3);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.tbRelay6Off);
            this.Controls.Add(this.tbRelay6At);
            this.Controls.Add(this.tbRelay5Off);
            this.Controls.Add(this.tbRelay5At);
            this.Controls.Add(this.cbRelay6DeviceType);
            this.Controls.Add(this.cbRelay5DeviceType);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.tbRelay6On);
            this.Controls.Add(this.tbRelay5On);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.tbRelay4Off);
            this.Controls.Add(this.tbRelay4At);
            this.Controls.Add(this.tbRelay3Off);
            this.Controls.Add(this.tbRelay3At);
            this.Controls.Add(this.tbRelay2Off);
            this.Controls.Add(this.tbRelay2At);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.chTempAuto);
            this.Controls.Add(this.cbRelay4DeviceType);
            this.Controls.Add(this.cbRelay3DeviceType);
            this.Controls.Add(this.cbRelay2DeviceType);
            this.Controls.Add(this.cbRelay1DeviceType);
            this.Controls.Add(this.cbDeviceUnits);
            this.Controls.Add(this.cbDeviceType);
            this.Controls.Add(this.tbSoundVelocity);
            this.Controls.Add(this.tbDeviceParam3);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.tb20mA);
            this.Controls.Add(this.tbDeviceParam1);
            this.Controls.Add(this.tbRelay1Off);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.tbDeviceMaxFlow);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbDeviceParam3);
            this.Controls.Add(this.lbRelay4Off);
            this.Controls.Add(this.lbRelay2Off);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.lbDeviceParam1);
            this.Controls.Add(this.lbRelay3Off);
            this.Controls.Add(this.lbRelay1Off);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbDeviceParam2);
            this.Controls.Add(this.tbTemperature);
            this.Controls.Add(this.tbDeviceNoFlow);
            this.Controls.Add(this.lbDeviceParam2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbRelay4On);
            this.Controls.Add(this.tbPhOffset);
            this.Controls.Add(this.tbRelay2On);
            this.Controls.Add(this.tbRelay3On);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbPhScaler);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.tbRelay1At);
            this.Controls.Add(this.tbRelay1On);
            this.Controls.Add(this.lbRelay4On);
            this.Controls.Add(this.lbRelay2On);
            this.Controls.Add(this.lbRelay4At);
            this.Controls.Add(this.label36);
            this.Controls.Add(this.lbRelay2At);
            this.Controls.Add(this.lbRelay3At);
            this.Controls.Add(this.lbRelay3On);
            this.Controls.Add(this.lbRelay1At);
            this.Controls.Add(this.tbTotal);
            this.Controls.Add(this.lbRelay1On);
            this.Controls.Add(this.label30);
            this.Controls.Add(this.label6);
            this.Name = "USILevelSetings";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "USILevelSetings";
            this.Load += new EventHandler(this.USILevelSetings_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
