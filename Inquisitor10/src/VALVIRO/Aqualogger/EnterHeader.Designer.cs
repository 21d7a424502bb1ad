namespace Inquisitor10.VALVIRO.Aqualogger
{
    partial class EnterHeader
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbHeadtype = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbOffset = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDeadband = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBlanking = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbDeviceType = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tbDeviceNoFlow = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lbDeviceParam1 = new System.Windows.Forms.Label();
            this.tbDeviceMaxFlow = new System.Windows.Forms.TextBox();
            this.tbDeviceParam1 = new System.Windows.Forms.TextBox();
            this.lbDeviceParam2 = new System.Windows.Forms.Label();
            this.tbDeviceParam2 = new System.Windows.Forms.TextBox();
            this.lbDeviceParam3 = new System.Windows.Forms.Label();
            this.tbDeviceParam3 = new System.Windows.Forms.TextBox();
            this.chTempAuto = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbTemperature = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbSoundVelocity = new System.Windows.Forms.TextBox();
            this.lbRelay1On = new System.Windows.Forms.Label();
            this.tbRelay1On = new System.Windows.Forms.TextBox();
            this.lbRelay1Off = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.tbRelay1Off = new System.Windows.Forms.TextBox();
            this.cbRelay1DeviceType = new System.Windows.Forms.ComboBox();
            this.lbRelay2On = new System.Windows.Forms.Label();
            this.tbRelay2On = new System.Windows.Forms.TextBox();
            this.lbRelay2Off = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tbRelay2Off = new System.Windows.Forms.TextBox();
            this.cbRelay2DeviceType = new System.Windows.Forms.ComboBox();
            this.tbRelay3On = new System.Windows.Forms.TextBox();
            this.tbRelay4On = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.tbRelay3Off = new System.Windows.Forms.TextBox();
            this.tbRelay4Off = new System.Windows.Forms.TextBox();
            this.cbRelay3DeviceType = new System.Windows.Forms.ComboBox();
            this.cbRelay4DeviceType = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.tbTotal = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tb20mA = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.tbReportTime = new System.Windows.Forms.TextBox();
            this.tbReportDay = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.tbLog = new System.Windows.Forms.TextBox();
            this.tbReportInterval = new System.Windows.Forms.TextBox();
            this.chPrinter = new System.Windows.Forms.CheckBox();
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.tbPhScaler = new System.Windows.Forms.TextBox();
            this.tbPhOffset = new System.Windows.Forms.TextBox();
            this.lbRelay3On = new System.Windows.Forms.Label();
            this.lbRelay4On = new System.Windows.Forms.Label();
            this.lbRelay3Off = new System.Windows.Forms.Label();
            this.lbRelay4Off = new System.Windows.Forms.Label();
            this.btSave = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lbRelay1At = new System.Windows.Forms.Label();
            this.tbRelay1At = new System.Windows.Forms.TextBox();
            this.lbRelay2At = new System.Windows.Forms.Label();
            this.tbRelay2At = new System.Windows.Forms.TextBox();
            this.lbRelay3At = new System.Windows.Forms.Label();
            this.lbRelay4At = new System.Windows.Forms.Label();
            this.tbRelay3At = new System.Windows.Forms.TextBox();
            this.tbRelay4At = new System.Windows.Forms.TextBox();
            this.cbDeviceUnits = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Head Type";
            // 
            // tbHeadtype
            // 
            this.tbHeadtype.Location = new System.Drawing.Point(98, 6);
            this.tbHeadtype.Name = "tbHeadtype";
            this.tbHeadtype.Size = new System.Drawing.Size(100, 20);
            this.tbHeadtype.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Offset";
            // 
            // tbOffset
            // 
            this.tbOffset.Location = new System.Drawing.Point(98, 32);
            this.tbOffset.Name = "tbOffset";
            this.tbOffset.Size = new System.Drawing.Size(100, 20);
            this.tbOffset.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(260, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Deadband";
            // 
            // tbDeadband
            // 
            this.tbDeadband.Location = new System.Drawing.Point(346, 6);
            this.tbDeadband.Name = "tbDeadband";
            this.tbDeadband.Size = new System.Drawing.Size(100, 20);
            this.tbDeadband.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(260, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Blanking";
            // 
            // tbBlanking
            // 
            this.tbBlanking.Location = new System.Drawing.Point(346, 32);
            this.tbBlanking.Name = "tbBlanking";
            this.tbBlanking.Size = new System.Drawing.Size(100, 20);
            this.tbBlanking.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Device Type";
            // 
            // cbDeviceType
            // 
            this.cbDeviceType.FormattingEnabled = true;
            this.cbDeviceType.Items.AddRange(new object[] {
            "V-Weir",
            "Rectangular Flume",
            "Rectangular Weir"});
            this.cbDeviceType.Location = new System.Drawing.Point(98, 70);
            this.cbDeviceType.Name = "cbDeviceType";
            this.cbDeviceType.Size = new System.Drawing.Size(121, 21);
            this.cbDeviceType.TabIndex = 4;
            this.cbDeviceType.Text = "V-Weir";
            this.cbDeviceType.SelectedIndexChanged += new System.EventHandler(this.cbDeviceType_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 100);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(31, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Units";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 152);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(46, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "No Flow";
            // 
            // tbDeviceNoFlow
            // 
            this.tbDeviceNoFlow.Location = new System.Drawing.Point(119, 149);
            this.tbDeviceNoFlow.Name = "tbDeviceNoFlow";
            this.tbDeviceNoFlow.Size = new System.Drawing.Size(100, 20);
            this.tbDeviceNoFlow.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(33, 126);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Max Flow";
            // 
            // lbDeviceParam1
            // 
            this.lbDeviceParam1.AutoSize = true;
            this.lbDeviceParam1.Location = new System.Drawing.Point(281, 103);
            this.lbDeviceParam1.Name = "lbDeviceParam1";
            this.lbDeviceParam1.Size = new System.Drawing.Size(34, 13);
            this.lbDeviceParam1.TabIndex = 0;
            this.lbDeviceParam1.Text = "Angle";
            // 
            // tbDeviceMaxFlow
            // 
            this.tbDeviceMaxFlow.Location = new System.Drawing.Point(119, 123);
            this.tbDeviceMaxFlow.Name = "tbDeviceMaxFlow";
            this.tbDeviceMaxFlow.Size = new System.Drawing.Size(100, 20);
            this.tbDeviceMaxFlow.TabIndex = 6;
            // 
            // tbDeviceParam1
            // 
            this.tbDeviceParam1.Location = new System.Drawing.Point(367, 100);
            this.tbDeviceParam1.Name = "tbDeviceParam1";
            this.tbDeviceParam1.Size = new System.Drawing.Size(100, 20);
            this.tbDeviceParam1.TabIndex = 8;
            // 
            // lbDeviceParam2
            // 
            this.lbDeviceParam2.AutoSize = true;
            this.lbDeviceParam2.Location = new System.Drawing.Point(281, 129);
            this.lbDeviceParam2.Name = "lbDeviceParam2";
            this.lbDeviceParam2.Size = new System.Drawing.Size(43, 13);
            this.lbDeviceParam2.TabIndex = 0;
            this.lbDeviceParam2.Text = "Param2";
            this.lbDeviceParam2.Visible = false;
            // 
            // tbDeviceParam2
            // 
            this.tbDeviceParam2.Location = new System.Drawing.Point(367, 126);
            this.tbDeviceParam2.Name = "tbDeviceParam2";
            this.tbDeviceParam2.Size = new System.Drawing.Size(100, 20);
            this.tbDeviceParam2.TabIndex = 9;
            this.tbDeviceParam2.Visible = false;
            // 
            // lbDeviceParam3
            // 
            this.lbDeviceParam3.AutoSize = true;
            this.lbDeviceParam3.Location = new System.Drawing.Point(281, 155);
            this.lbDeviceParam3.Name = "lbDeviceParam3";
            this.lbDeviceParam3.Size = new System.Drawing.Size(43, 13);
            this.lbDeviceParam3.TabIndex = 0;
            this.lbDeviceParam3.Text = "Param3";
            this.lbDeviceParam3.Visible = false;
            // 
            // tbDeviceParam3
            // 
            this.tbDeviceParam3.Location = new System.Drawing.Point(367, 152);
            this.tbDeviceParam3.Name = "tbDeviceParam3";
            this.tbDeviceParam3.Size = new System.Drawing.Size(100, 20);
            this.tbDeviceParam3.TabIndex = 10;
            this.tbDeviceParam3.Visible = false;
            // 
            // chTempAuto
            // 
            this.chTempAuto.AutoSize = true;
            this.chTempAuto.Location = new System.Drawing.Point(15, 180);
            this.chTempAuto.Name = "chTempAuto";
            this.chTempAuto.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chTempAuto.Size = new System.Drawing.Size(111, 17);
            this.chTempAuto.TabIndex = 11;
            this.chTempAuto.Text = "Temperature Auto";
            this.chTempAuto.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(33, 206);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Temperature";
            // 
            // tbTemperature
            // 
            this.tbTemperature.Location = new System.Drawing.Point(119, 203);
            this.tbTemperature.Name = "tbTemperature";
            this.tbTemperature.Size = new System.Drawing.Size(100, 20);
            this.tbTemperature.TabIndex = 12;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 244);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(78, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Sound Velocity";
            // 
            // tbSoundVelocity
            // 
            this.tbSoundVelocity.Location = new System.Drawing.Point(98, 241);
            this.tbSoundVelocity.Name = "tbSoundVelocity";
            this.tbSoundVelocity.Size = new System.Drawing.Size(100, 20);
            this.tbSoundVelocity.TabIndex = 13;
            // 
            // lbRelay1On
            // 
            this.lbRelay1On.AutoSize = true;
            this.lbRelay1On.Location = new System.Drawing.Point(33, 311);
            this.lbRelay1On.Name = "lbRelay1On";
            this.lbRelay1On.Size = new System.Drawing.Size(21, 13);
            this.lbRelay1On.TabIndex = 0;
            this.lbRelay1On.Text = "On";
            this.lbRelay1On.Visible = false;
            // 
            // tbRelay1On
            // 
            this.tbRelay1On.Location = new System.Drawing.Point(119, 308);
            this.tbRelay1On.Name = "tbRelay1On";
            this.tbRelay1On.Size = new System.Drawing.Size(100, 20);
            this.tbRelay1On.TabIndex = 15;
            this.tbRelay1On.Visible = false;
            // 
            // lbRelay1Off
            // 
            this.lbRelay1Off.AutoSize = true;
            this.lbRelay1Off.Location = new System.Drawing.Point(33, 337);
            this.lbRelay1Off.Name = "lbRelay1Off";
            this.lbRelay1Off.Size = new System.Drawing.Size(21, 13);
            this.lbRelay1Off.TabIndex = 0;
            this.lbRelay1Off.Text = "Off";
            this.lbRelay1Off.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 284);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "Relay 1";
            // 
            // tbRelay1Off
            // 
            this.tbRelay1Off.Location = new System.Drawing.Point(119, 334);
            this.tbRelay1Off.Name = "tbRelay1Off";
            this.tbRelay1Off.Size = new System.Drawing.Size(100, 20);
            this.tbRelay1Off.TabIndex = 17;
            this.tbRelay1Off.Visible = false;
            // 
            // cbRelay1DeviceType
            // 
            this.cbRelay1DeviceType.FormattingEnabled = true;
            this.cbRelay1DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay1DeviceType.Location = new System.Drawing.Point(98, 281);
            this.cbRelay1DeviceType.Name = "cbRelay1DeviceType";
            this.cbRelay1DeviceType.Size = new System.Drawing.Size(121, 21);
            this.cbRelay1DeviceType.TabIndex = 14;
            this.cbRelay1DeviceType.Tag = "1";
            this.cbRelay1DeviceType.Text = "Disabled";
            this.cbRelay1DeviceType.SelectedIndexChanged += new System.EventHandler(this.cbRelay1DeviceType_SelectedIndexChanged);
            // 
            // lbRelay2On
            // 
            this.lbRelay2On.AutoSize = true;
            this.lbRelay2On.Location = new System.Drawing.Point(281, 311);
            this.lbRelay2On.Name = "lbRelay2On";
            this.lbRelay2On.Size = new System.Drawing.Size(21, 13);
            this.lbRelay2On.TabIndex = 0;
            this.lbRelay2On.Text = "On";
            this.lbRelay2On.Visible = false;
            // 
            // tbRelay2On
            // 
            this.tbRelay2On.Location = new System.Drawing.Point(367, 308);
            this.tbRelay2On.Name = "tbRelay2On";
            this.tbRelay2On.Size = new System.Drawing.Size(100, 20);
            this.tbRelay2On.TabIndex = 19;
            this.tbRelay2On.Visible = false;
            // 
            // lbRelay2Off
            // 
            this.lbRelay2Off.AutoSize = true;
            this.lbRelay2Off.Location = new System.Drawing.Point(281, 337);
            this.lbRelay2Off.Name = "lbRelay2Off";
            this.lbRelay2Off.Size = new System.Drawing.Size(21, 13);
            this.lbRelay2Off.TabIndex = 0;
            this.lbRelay2Off.Text = "Off";
            this.lbRelay2Off.Visible = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(260, 284);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Relay 2";
            // 
            // tbRelay2Off
            // 
            this.tbRelay2Off.Location = new System.Drawing.Point(367, 334);
            this.tbRelay2Off.Name = "tbRelay2Off";
            this.tbRelay2Off.Size = new System.Drawing.Size(100, 20);
            this.tbRelay2Off.TabIndex = 21;
            this.tbRelay2Off.Visible = false;
            // 
            // cbRelay2DeviceType
            // 
            this.cbRelay2DeviceType.FormattingEnabled = true;
            this.cbRelay2DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay2DeviceType.Location = new System.Drawing.Point(346, 281);
            this.cbRelay2DeviceType.Name = "cbRelay2DeviceType";
            this.cbRelay2DeviceType.Size = new System.Drawing.Size(121, 21);
            this.cbRelay2DeviceType.TabIndex = 18;
            this.cbRelay2DeviceType.Tag = "2";
            this.cbRelay2DeviceType.Text = "Disabled";
            this.cbRelay2DeviceType.SelectedIndexChanged += new System.EventHandler(this.cbRelay1DeviceType_SelectedIndexChanged);
            // 
            // tbRelay3On
            // 
            this.tbRelay3On.Location = new System.Drawing.Point(119, 403);
            this.tbRelay3On.Name = "tbRelay3On";
            this.tbRelay3On.Size = new System.Drawing.Size(100, 20);
            this.tbRelay3On.TabIndex = 23;
            this.tbRelay3On.Visible = false;
            // 
            // tbRelay4On
            // 
            this.tbRelay4On.Location = new System.Drawing.Point(367, 403);
            this.tbRelay4On.Name = "tbRelay4On";
            this.tbRelay4On.Size = new System.Drawing.Size(100, 20);
            this.tbRelay4On.TabIndex = 27;
            this.tbRelay4On.Visible = false;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(12, 379);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(43, 13);
            this.label28.TabIndex = 0;
            this.label28.Text = "Relay 3";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(260, 379);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(43, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Relay 4";
            // 
            // tbRelay3Off
            // 
            this.tbRelay3Off.Location = new System.Drawing.Point(119, 429);
            this.tbRelay3Off.Name = "tbRelay3Off";
            this.tbRelay3Off.Size = new System.Drawing.Size(100, 20);
            this.tbRelay3Off.TabIndex = 25;
            this.tbRelay3Off.Visible = false;
            // 
            // tbRelay4Off
            // 
            this.tbRelay4Off.Location = new System.Drawing.Point(367, 429);
            this.tbRelay4Off.Name = "tbRelay4Off";
            this.tbRelay4Off.Size = new System.Drawing.Size(100, 20);
            this.tbRelay4Off.TabIndex = 29;
            this.tbRelay4Off.Visible = false;
            // 
            // cbRelay3DeviceType
            // 
            this.cbRelay3DeviceType.FormattingEnabled = true;
            this.cbRelay3DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay3DeviceType.Location = new System.Drawing.Point(98, 376);
            this.cbRelay3DeviceType.Name = "cbRelay3DeviceType";
            this.cbRelay3DeviceType.Size = new System.Drawing.Size(121, 21);
            this.cbRelay3DeviceType.TabIndex = 22;
            this.cbRelay3DeviceType.Tag = "3";
            this.cbRelay3DeviceType.Text = "Disabled";
            this.cbRelay3DeviceType.SelectedIndexChanged += new System.EventHandler(this.cbRelay1DeviceType_SelectedIndexChanged);
            // 
            // cbRelay4DeviceType
            // 
            this.cbRelay4DeviceType.FormattingEnabled = true;
            this.cbRelay4DeviceType.Items.AddRange(new object[] {
            "Disabled",
            "Sample",
            "Flow - High",
            "Flow - Low",
            "pH - High",
            "pH - Low"});
            this.cbRelay4DeviceType.Location = new System.Drawing.Point(346, 376);
            this.cbRelay4DeviceType.Name = "cbRelay4DeviceType";
            this.cbRelay4DeviceType.Size = new System.Drawing.Size(121, 21);
            this.cbRelay4DeviceType.TabIndex = 26;
            this.cbRelay4DeviceType.Tag = "4";
            this.cbRelay4DeviceType.Text = "Disabled";
            this.cbRelay4DeviceType.SelectedIndexChanged += new System.EventHandler(this.cbRelay1DeviceType_SelectedIndexChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(24, 461);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(31, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Total";
            // 
            // tbTotal
            // 
            this.tbTotal.Location = new System.Drawing.Point(110, 458);
            this.tbTotal.Name = "tbTotal";
            this.tbTotal.Size = new System.Drawing.Size(100, 20);
            this.tbTotal.TabIndex = 30;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(272, 464);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(76, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "4-20mA: 20mA";
            // 
            // tb20mA
            // 
            this.tb20mA.Location = new System.Drawing.Point(358, 461);
            this.tb20mA.Name = "tb20mA";
            this.tb20mA.Size = new System.Drawing.Size(100, 20);
            this.tb20mA.TabIndex = 31;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(24, 513);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(20, 13);
            this.label32.TabIndex = 0;
            this.label32.Text = "At:";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(272, 513);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(29, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Day:";
            // 
            // tbReportTime
            // 
            this.tbReportTime.Location = new System.Drawing.Point(110, 510);
            this.tbReportTime.Name = "tbReportTime";
            this.tbReportTime.Size = new System.Drawing.Size(100, 20);
            this.tbReportTime.TabIndex = 34;
            // 
            // tbReportDay
            // 
            this.tbReportDay.Location = new System.Drawing.Point(358, 510);
            this.tbReportDay.Name = "tbReportDay";
            this.tbReportDay.Size = new System.Drawing.Size(100, 20);
            this.tbReportDay.TabIndex = 35;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(24, 487);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(63, 13);
            this.label34.TabIndex = 0;
            this.label34.Text = "Log Interval";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(272, 487);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(77, 13);
            this.label35.TabIndex = 0;
            this.label35.Text = "Report Interval";
            // 
            // tbLog
            // 
            this.tbLog.Location = new System.Drawing.Point(110, 484);
            this.tbLog.Name = "tbLog";
            this.tbLog.Size = new System.Drawing.Size(100, 20);
            this.tbLog.TabIndex = 32;
            // 
            // tbReportInterval
            // 
            this.tbReportInterval.Location = new System.Drawing.Point(358, 484);
            this.tbReportInterval.Name = "tbReportInterval";
            this.tbReportInterval.Size = new System.Drawing.Size(100, 20);
            this.tbReportInterval.TabIndex = 33;
            // 
            // chPrinter
            // 
            this.chPrinter.AutoSize = true;
            this.chPrinter.Location = new System.Drawing.Point(27, 547);
            this.chPrinter.Name = "chPrinter";
            this.chPrinter.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chPrinter.Size = new System.Drawing.Size(98, 17);
            this.chPrinter.TabIndex = 36;
            this.chPrinter.Text = "Printer Enabled";
            this.chPrinter.UseVisualStyleBackColor = true;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(24, 573);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(54, 13);
            this.label36.TabIndex = 0;
            this.label36.Text = "pH Scaler";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(252, 573);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(52, 13);
            this.label37.TabIndex = 0;
            this.label37.Text = "pH Offset";
            // 
            // tbPhScaler
            // 
            this.tbPhScaler.Location = new System.Drawing.Point(110, 570);
            this.tbPhScaler.Name = "tbPhScaler";
            this.tbPhScaler.Size = new System.Drawing.Size(100, 20);
            this.tbPhScaler.TabIndex = 37;
            // 
            // tbPhOffset
            // 
            this.tbPhOffset.Location = new System.Drawing.Point(358, 570);
            this.tbPhOffset.Name = "tbPhOffset";
            this.tbPhOffset.Size = new System.Drawing.Size(100, 20);
            this.tbPhOffset.TabIndex = 38;
            // 
            // lbRelay3On
            // 
            this.lbRelay3On.AutoSize = true;
            this.lbRelay3On.Location = new System.Drawing.Point(33, 406);
            this.lbRelay3On.Name = "lbRelay3On";
            this.lbRelay3On.Size = new System.Drawing.Size(21, 13);
            this.lbRelay3On.TabIndex = 0;
            this.lbRelay3On.Text = "On";
            this.lbRelay3On.Visible = false;
            // 
            // lbRelay4On
            // 
            this.lbRelay4On.AutoSize = true;
            this.lbRelay4On.Location = new System.Drawing.Point(281, 406);
            this.lbRelay4On.Name = "lbRelay4On";
            this.lbRelay4On.Size = new System.Drawing.Size(21, 13);
            this.lbRelay4On.TabIndex = 0;
            this.lbRelay4On.Text = "On";
            this.lbRelay4On.Visible = false;
            // 
            // lbRelay3Off
            // 
            this.lbRelay3Off.AutoSize = true;
            this.lbRelay3Off.Location = new System.Drawing.Point(33, 432);
            this.lbRelay3Off.Name = "lbRelay3Off";
            this.lbRelay3Off.Size = new System.Drawing.Size(21, 13);
            this.lbRelay3Off.TabIndex = 0;
            this.lbRelay3Off.Text = "Off";
            this.lbRelay3Off.Visible = false;
            // 
            // lbRelay4Off
            // 
            this.lbRelay4Off.AutoSize = true;
            this.lbRelay4Off.Location = new System.Drawing.Point(281, 432);
            this.lbRelay4Off.Name = "lbRelay4Off";
            this.lbRelay4Off.Size = new System.Drawing.Size(21, 13);
            this.lbRelay4Off.TabIndex = 0;
            this.lbRelay4Off.Text = "Off";
            this.lbRelay4Off.Visible = false;
            // 
            // btSave
            // 
            this.btSave.Location = new System.Drawing.Point(130, 607);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(96, 44);
            this.btSave.TabIndex = 39;
            this.btSave.Text = "Save";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(275, 607);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(96, 44);
            this.btCancel.TabIndex = 40;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lbRelay1At
            // 
            this.lbRelay1At.AutoSize = true;
            this.lbRelay1At.Location = new System.Drawing.Point(33, 326);
            this.lbRelay1At.Name = "lbRelay1At";
            this.lbRelay1At.Size = new System.Drawing.Size(17, 13);
            this.lbRelay1At.TabIndex = 0;
            this.lbRelay1At.Text = "At";
            this.lbRelay1At.Visible = false;
            // 
            // tbRelay1At
            // 
            this.tbRelay1At.Location = new System.Drawing.Point(119, 323);
            this.tbRelay1At.Name = "tbRelay1At";
            this.tbRelay1At.Size = new System.Drawing.Size(100, 20);
            this.tbRelay1At.TabIndex = 16;
            this.tbRelay1At.Visible = false;
            // 
            // lbRelay2At
            // 
            this.lbRelay2At.AutoSize = true;
            this.lbRelay2At.Location = new System.Drawing.Point(281, 326);
            this.lbRelay2At.Name = "lbRelay2At";
            this.lbRelay2At.Size = new System.Drawing.Size(17, 13);
            this.lbRelay2At.TabIndex = 0;
            this.lbRelay2At.Text = "At";
            this.lbRelay2At.Visible = false;
            // 
            // tbRelay2At
            // 
            this.tbRelay2At.Location = new System.Drawing.Point(367, 323);
            this.tbRelay2At.Name = "tbRelay2At";
            this.tbRelay2At.Size = new System.Drawing.Size(100, 20);
            this.tbRelay2At.TabIndex = 20;
            this.tbRelay2At.Visible = false;
            // 
            // lbRelay3At
            // 
            this.lbRelay3At.AutoSize = true;
            this.lbRelay3At.Location = new System.Drawing.Point(33, 421);
            this.lbRelay3At.Name = "lbRelay3At";
            this.lbRelay3At.Size = new System.Drawing.Size(17, 13);
            this.lbRelay3At.TabIndex = 0;
            this.lbRelay3At.Text = "At";
            this.lbRelay3At.Visible = false;
            // 
            // lbRelay4At
            // 
            this.lbRelay4At.AutoSize = true;
            this.lbRelay4At.Location = new System.Drawing.Point(281, 421);
            this.lbRelay4At.Name = "lbRelay4At";
            this.lbRelay4At.Size = new System.Drawing.Size(17, 13);
            this.lbRelay4At.TabIndex = 0;
            this.lbRelay4At.Text = "At";
            this.lbRelay4At.Visible = false;
            // 
            // tbRelay3At
            // 
            this.tbRelay3At.Location = new System.Drawing.Point(119, 418);
            this.tbRelay3At.Name = "tbRelay3At";
            this.tbRelay3At.Size = new System.Drawing.Size(100, 20);
            this.tbRelay3At.TabIndex = 24;
            this.tbRelay3At.Visible = false;
            // 
            // tbRelay4At
            // 
            this.tbRelay4At.Location = new System.Drawing.Point(367, 418);
            this.tbRelay4At.Name = "tbRelay4At";
            this.tbRelay4At.Size = new System.Drawing.Size(100, 20);
            this.tbRelay4At.TabIndex = 28;
            this.tbRelay4At.Visible = false;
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
            this.cbDeviceUnits.Location = new System.Drawing.Point(119, 100);
            this.cbDeviceUnits.Name = "cbDeviceUnits";
            this.cbDeviceUnits.Size = new System.Drawing.Size(100, 21);
            this.cbDeviceUnits.TabIndex = 5;
            this.cbDeviceUnits.Text = "L/s";
            this.cbDeviceUnits.SelectedIndexChanged += new System.EventHandler(this.cbDeviceType_SelectedIndexChanged);
            // 
            // EnterHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 654);
            this.Controls.Add(this.tbRelay4Off);
            this.Controls.Add(this.tbRelay4At);
            this.Controls.Add(this.tbRelay3Off);
            this.Controls.Add(this.tbRelay3At);
            this.Controls.Add(this.tbRelay2Off);
            this.Controls.Add(this.tbRelay2At);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.chPrinter);
            this.Controls.Add(this.chTempAuto);
            this.Controls.Add(this.cbRelay4DeviceType);
            this.Controls.Add(this.cbRelay3DeviceType);
            this.Controls.Add(this.cbRelay2DeviceType);
            this.Controls.Add(this.cbRelay1DeviceType);
            this.Controls.Add(this.cbDeviceUnits);
            this.Controls.Add(this.cbDeviceType);
            this.Controls.Add(this.tbSoundVelocity);
            this.Controls.Add(this.tbReportInterval);
            this.Controls.Add(this.tbDeviceParam3);
            this.Controls.Add(this.tbLog);
            this.Controls.Add(this.tb20mA);
            this.Controls.Add(this.tbDeviceParam1);
            this.Controls.Add(this.tbRelay1Off);
            this.Controls.Add(this.tbBlanking);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.tbDeviceMaxFlow);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.tbOffset);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lbDeviceParam3);
            this.Controls.Add(this.lbRelay4Off);
            this.Controls.Add(this.lbRelay2Off);
            this.Controls.Add(this.label34);
            this.Controls.Add(this.label31);
            this.Controls.Add(this.lbDeviceParam1);
            this.Controls.Add(this.lbRelay3Off);
            this.Controls.Add(this.lbRelay1Off);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbReportDay);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbReportTime);
            this.Controls.Add(this.tbDeviceParam2);
            this.Controls.Add(this.tbTemperature);
            this.Controls.Add(this.label33);
            this.Controls.Add(this.tbDeviceNoFlow);
            this.Controls.Add(this.lbDeviceParam2);
            this.Controls.Add(this.label32);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbRelay4On);
            this.Controls.Add(this.tbDeadband);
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
            this.Controls.Add(this.label3);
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
            this.Controls.Add(this.tbHeadtype);
            this.Controls.Add(this.label1);
            this.Name = "EnterHeader";
            this.Text = "EnterHeader";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbHeadtype;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbOffset;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbDeadband;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbBlanking;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbDeviceType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbDeviceNoFlow;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lbDeviceParam1;
        private System.Windows.Forms.TextBox tbDeviceMaxFlow;
        private System.Windows.Forms.TextBox tbDeviceParam1;
        private System.Windows.Forms.Label lbDeviceParam2;
        private System.Windows.Forms.TextBox tbDeviceParam2;
        private System.Windows.Forms.Label lbDeviceParam3;
        private System.Windows.Forms.TextBox tbDeviceParam3;
        private System.Windows.Forms.CheckBox chTempAuto;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbTemperature;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbSoundVelocity;
        private System.Windows.Forms.Label lbRelay1On;
        private System.Windows.Forms.TextBox tbRelay1On;
        private System.Windows.Forms.Label lbRelay1Off;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbRelay1Off;
        private System.Windows.Forms.ComboBox cbRelay1DeviceType;
        private System.Windows.Forms.Label lbRelay2On;
        private System.Windows.Forms.TextBox tbRelay2On;
        private System.Windows.Forms.Label lbRelay2Off;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox tbRelay2Off;
        private System.Windows.Forms.ComboBox cbRelay2DeviceType;
        private System.Windows.Forms.TextBox tbRelay3On;
        private System.Windows.Forms.TextBox tbRelay4On;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox tbRelay3Off;
        private System.Windows.Forms.TextBox tbRelay4Off;
        private System.Windows.Forms.ComboBox cbRelay3DeviceType;
        private System.Windows.Forms.ComboBox cbRelay4DeviceType;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox tbTotal;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tb20mA;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox tbReportTime;
        private System.Windows.Forms.TextBox tbReportDay;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbLog;
        private System.Windows.Forms.TextBox tbReportInterval;
        private System.Windows.Forms.CheckBox chPrinter;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tbPhScaler;
        private System.Windows.Forms.TextBox tbPhOffset;
        private System.Windows.Forms.Label lbRelay3On;
        private System.Windows.Forms.Label lbRelay4On;
        private System.Windows.Forms.Label lbRelay3Off;
        private System.Windows.Forms.Label lbRelay4Off;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lbRelay1At;
        private System.Windows.Forms.TextBox tbRelay1At;
        private System.Windows.Forms.Label lbRelay2At;
        private System.Windows.Forms.TextBox tbRelay2At;
        private System.Windows.Forms.Label lbRelay3At;
        private System.Windows.Forms.Label lbRelay4At;
        private System.Windows.Forms.TextBox tbRelay3At;
        private System.Windows.Forms.TextBox tbRelay4At;
        private System.Windows.Forms.ComboBox cbDeviceUnits;
    }
}
