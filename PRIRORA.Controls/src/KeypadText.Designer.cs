namespace PRIRORA.Controls
{
    using NORROTIA.Framework.TouchScreenControl;

    public partial class KeypadText
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private EditableLabel textArea;
        private ClassicButton bt1;
        private ClassicButton bt2;
        private ClassicButton bt3;
        private ClassicButton bt4;
        private ClassicButton bt5;
        private ClassicButton bt6;
        private ClassicButton bt7;
        private ClassicButton bt8;
        private ClassicButton bt9;
        private ClassicButton bt0;
        private ClassicButton btBackspace;
        private ClassicButton btSwitchAlphaNumeric;
        private ClassicButton btShift;
        private ClassicButton btSpace;
        private ClassicButton btDot;
        private ClassicButton btEnter;
        private ClassicButton btCancel;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.textArea = new EditableLabel();
            this.bt1 = new ClassicButton();
            this.bt2 = new ClassicButton();
            this.bt3 = new ClassicButton();
            this.bt4 = new ClassicButton();
            this.bt5 = new ClassicButton();
            this.bt6 = new ClassicButton();
            this.bt7 = new ClassicButton();
            this.bt8 = new ClassicButton();
            this.bt9 = new ClassicButton();
            this.bt0 = new ClassicButton();
            this.btBackspace = new ClassicButton();
            this.btSwitchAlphaNumeric = new ClassicButton();
            this.btShift = new ClassicButton();
            this.btSpace = new ClassicButton();
            this.btDot = new ClassicButton();
            this.btEnter = new ClassicButton();
            this.btCancel = new ClassicButton();
            this.SuspendLayout();
            // 
            // textArea
            // 
            this.textArea.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.textArea.CornerRadius = 3;
            this.textArea.DeltaShadowLuminosity = 20;
            this.textArea.EditFrameWidth = 1;
            this.textArea.EditMode = false;
            this.textArea.Enabled = false;
            this.textArea.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.textArea.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.textArea.IsFontSizeAdaptable = false;
            this.textArea.IsPassword = false;
            this.textArea.Location = new System.Drawing.Point(3, 3);
            this.textArea.MaxDeltaGradient = 15;
            this.textArea.MaxLength = 32767;
            this.textArea.Name = "textArea";
            this.textArea.RatioTextArea = 0.85F;
            this.textArea.ReadOnly = false;
            this.textArea.ShadowHeigth = 2;
            this.textArea.Size = new System.Drawing.Size(335, 25);
            this.textArea.TabIndex = 1;
            this.textArea.UsesTheme = true;
            // 
            // bt1
            // 
            this.bt1.CornerRadius = 3;
            this.bt1.DeltaShadowLuminosity = 20;
            this.bt1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt1.IsFontSizeAdaptable = false;
            this.bt1.IsPressed = false;
            this.bt1.IsSelected = false;
            this.bt1.Location = new System.Drawing.Point(13, 43);
            this.bt1.MaxDeltaGradient = 15;
            this.bt1.Name = "bt1";
            this.bt1.RatioTextArea = 0.75F;
            this.bt1.ShadowHeigth = 2;
            this.bt1.Size = new System.Drawing.Size(62, 54);
            this.bt1.TabIndex = 19;
            this.bt1.Tag = "1";
            this.bt1.Text = "1";
            this.bt1.UsesTheme = true;
            this.bt1.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt1.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt2
            // 
            this.bt2.CornerRadius = 3;
            this.bt2.DeltaShadowLuminosity = 20;
            this.bt2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt2.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt2.IsFontSizeAdaptable = false;
            this.bt2.IsPressed = false;
            this.bt2.IsSelected = false;
            this.bt2.Location = new System.Drawing.Point(88, 43);
            this.bt2.MaxDeltaGradient = 15;
            this.bt2.Name = "bt2";
            this.bt2.RatioTextArea = 0.75F;
            this.bt2.ShadowHeigth = 2;
            this.bt2.Size = new System.Drawing.Size(55, 54);
            this.bt2.TabIndex = 20;
            this.bt2.Tag = "2";
            this.bt2.Text = "2 ABC";
            this.bt2.UsesTheme = true;
            this.bt2.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt2.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt3
            // 
            this.bt3.CornerRadius = 3;
            this.bt3.DeltaShadowLuminosity = 20;
            this.bt3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt3.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt3.IsFontSizeAdaptable = false;
            this.bt3.IsPressed = false;
            this.bt3.IsSelected = false;
            this.bt3.Location = new System.Drawing.Point(165, 43);
            this.bt3.MaxDeltaGradient = 15;
            this.bt3.Name = "bt3";
            this.bt3.RatioTextArea = 0.75F;
            this.bt3.ShadowHeigth = 2;
            this.bt3.Size = new System.Drawing.Size(55, 54);
            this.bt3.TabIndex = 21;
            this.bt3.Tag = "3";
            this.bt3.Text = "3 DEF";
            this.bt3.UsesTheme = true;
            this.bt3.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt3.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt4
            // 
            this.bt4.CornerRadius = 3;
            this.bt4.DeltaShadowLuminosity = 20;
            this.bt4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt4.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt4.IsFontSizeAdaptable = false;
            this.bt4.IsPressed = false;
            this.bt4.IsSelected = false;
            this.bt4.Location = new System.Drawing.Point(13, 107);
            this.bt4.MaxDeltaGradient = 15;
            this.bt4.Name = "bt4";
            this.bt4.RatioTextArea = 0.75F;
            this.bt4.ShadowHeigth = 2;
            this.bt4.Size = new System.Drawing.Size(62, 52);
            this.bt4.TabIndex = 22;
            this.bt4.Tag = "4";
            this.bt4.Text = "4 GHI";
            this.bt4.UsesTheme = true;
            this.bt4.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt4.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt5
            // 
            this.bt5.CornerRadius = 3;
            this.bt5.DeltaShadowLuminosity = 20;
            this.bt5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt5.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt5.IsFontSizeAdaptable = false;
            this.bt5.IsPressed = false;
            this.bt5.IsSelected = false;
            this.bt5.Location = new System.Drawing.Point(88, 107);
            this.bt5.MaxDeltaGradient = 15;
            this.bt5.Name = "bt5";
            this.bt5.RatioTextArea = 0.75F;
            this.bt5.ShadowHeigth = 2;
            this.bt5.Size = new System.Drawing.Size(55, 52);
            this.bt5.TabIndex = 23;
            this.bt5.Tag = "5";
            this.bt5.Text = "5 JKL";
            this.bt5.UsesTheme = true;
            this.bt5.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt5.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt6
            // 
            this.bt6.CornerRadius = 3;
            this.bt6.DeltaShadowLuminosity = 20;
            this.bt6.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt6.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt6.IsFontSizeAdaptable = false;
            this.bt6.IsPressed = false;
            this.bt6.IsSelected = false;
            this.bt6.Location = new System.Drawing.Point(165, 107);
            this.bt6.MaxDeltaGradient = 15;
            this.bt6.Name = "bt6";
            this.bt6.RatioTextArea = 0.75F;
            this.bt6.ShadowHeigth = 2;
            this.bt6.Size = new System.Drawing.Size(55, 52);
            this.bt6.TabIndex = 24;
            this.bt6.Tag = "6";
            this.bt6.Text = "6 MNO";
            this.bt6.UsesTheme = true;
            this.bt6.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt6.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt7
            // 
            this.bt7.CornerRadius = 3;
            this.bt7.DeltaShadowLuminosity = 20;
            this.bt7.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt7.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt7.IsFontSizeAdaptable = false;
            this.bt7.IsPressed = false;
            this.bt7.IsSelected = false;
            this.bt7.Location = new System.Drawing.Point(13, 166);
            this.bt7.MaxDeltaGradient = 15;
            this.bt7.Name = "bt7";
            this.bt7.RatioTextArea = 0.75F;
            this.bt7.ShadowHeigth = 2;
            this.bt7.Size = new System.Drawing.Size(62, 61);
            this.bt7.TabIndex = 25;
            this.bt7.Tag = "7";
            this.bt7.Text = "7 PQRS";
            this.bt7.UsesTheme = true;
            this.bt7.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt7.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt8
            // 
            this.bt8.CornerRadius = 3;
            this.bt8.DeltaShadowLuminosity = 20;
            this.bt8.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt8.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt8.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt8.IsFontSizeAdaptable = false;
            this.bt8.IsPressed = false;
            this.bt8.IsSelected = false;
            this.bt8.Location = new System.Drawing.Point(88, 166);
            this.bt8.MaxDeltaGradient = 15;
            this.bt8.Name = "bt8";
            this.bt8.RatioTextArea = 0.75F;
            this.bt8.ShadowHeigth = 2;
            this.bt8.Size = new System.Drawing.Size(55, 61);
            this.bt8.TabIndex = 26;
            this.bt8.Tag = "8";
            this.bt8.Text = "8 TUV";
            this.bt8.UsesTheme = true;
            this.bt8.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt8.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt9
            // 
            this.bt9.CornerRadius = 3;
            this.bt9.DeltaShadowLuminosity = 20;
            this.bt9.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt9.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt9.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt9.IsFontSizeAdaptable = false;
            this.bt9.IsPressed = false;
            this.bt9.IsSelected = false;
            this.bt9.Location = new System.Drawing.Point(165, 166);
            this.bt9.MaxDeltaGradient = 15;
            this.bt9.Name = "bt9";
            this.bt9.RatioTextArea = 0.75F;
            this.bt9.ShadowHeigth = 2;
            this.bt9.Size = new System.Drawing.Size(55, 61);
            this.bt9.TabIndex = 27;
            this.bt9.Tag = "9";
            this.bt9.Text = "9 WXYZ";
            this.bt9.UsesTheme = true;
            this.bt9.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt9.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // bt0
            // 
            this.bt0.CornerRadius = 3;
            this.bt0.DeltaShadowLuminosity = 20;
            this.bt0.DialogResult = System.Windows.Forms.DialogResult.None;
            this.bt0.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.bt0.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.bt0.IsFontSizeAdaptable = false;
            this.bt0.IsPressed = false;
            this.bt0.IsSelected = false;
            this.bt0.Location = new System.Drawing.Point(13, 233);
            this.bt0.MaxDeltaGradient = 15;
            this.bt0.Name = "bt0";
            this.bt0.RatioTextArea = 0.75F;
            this.bt0.ShadowHeigth = 2;
            this.bt0.Size = new System.Drawing.Size(62, 61);
            this.bt0.TabIndex = 28;
            this.bt0.Tag = "0";
            this.bt0.Text = "0";
            this.bt0.UsesTheme = true;
            this.bt0.DoubleClick += new System.EventHandler(this.BtDigit_Click);
            this.bt0.Click += new System.EventHandler(this.BtDigit_Click);
            // 
            // btBackspace
            // 
            this.btBackspace.CornerRadius = 3;
            this.btBackspace.DeltaShadowLuminosity = 20;
            this.btBackspace.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btBackspace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btBackspace.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btBackspace.IsFontSizeAdaptable = false;
            this.btBackspace.IsPressed = false;
            this.btBackspace.IsSelected = false;
            this.btBackspace.Location = new System.Drawing.Point(247, 43);
            this.btBackspace.MaxDeltaGradient = 15;
            this.btBackspace.Name = "btBackspace";
            this.btBackspace.RatioTextArea = 0.75F;
            this.btBackspace.ShadowHeigth = 2;
            this.btBackspace.Size = new System.Drawing.Size(64, 54);
            this.btBackspace.TabIndex = 29;
            this.btBackspace.UsesTheme = true;
            this.btBackspace.DoubleClick += new System.EventHandler(this.BtBackspace_Click);
            this.btBackspace.Click += new System.EventHandler(this.BtBackspace_Click);
            // 
            // btSwitchAlphaNumeric
            // 
            this.btSwitchAlphaNumeric.CornerRadius = 3;
            this.btSwitchAlphaNumeric.DeltaShadowLuminosity = 20;
            this.btSwitchAlphaNumeric.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSwitchAlphaNumeric.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btSwitchAlphaNumeric.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btSwitchAlphaNumeric.IsFontSizeAdaptable = false;
            this.btSwitchAlphaNumeric.IsPressed = false;
            this.btSwitchAlphaNumeric.IsSelected = false;
            this.btSwitchAlphaNumeric.Location = new System.Drawing.Point(247, 107);
            this.btSwitchAlphaNumeric.MaxDeltaGradient = 15;
            this.btSwitchAlphaNumeric.Name = "btSwitchAlphaNumeric";
            this.btSwitchAlphaNumeric.RatioTextArea = 0.75F;
            this.btSwitchAlphaNumeric.ShadowHeigth = 2;
            this.btSwitchAlphaNumeric.Size = new System.Drawing.Size(64, 52);
            this.btSwitchAlphaNumeric.TabIndex = 30;
            this.btSwitchAlphaNumeric.Text = "num / letter";
            this.btSwitchAlphaNumeric.UsesTheme = true;
            this.btSwitchAlphaNumeric.DoubleClick += new System.EventHandler(this.BtSwitchAlphaNumeric_Click);
            this.btSwitchAlphaNumeric.Click += new System.EventHandler(this.BtSwitchAlphaNumeric_Click);
            // 
            // btShift
            // 
            this.btShift.CornerRadius = 3;
            this.btShift.DeltaShadowLuminosity = 20;
            this.btShift.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btShift.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btShift.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btShift.IsFontSizeAdaptable = false;
            this.btShift.IsPressed = false;
            this.btShift.IsSelected = false;
            this.btShift.Location = new System.Drawing.Point(247, 166);
            this.btShift.MaxDeltaGradient = 15;
            this.btShift.Name = "btShift";
            this.btShift.RatioTextArea = 0.75F;
            this.btShift.ShadowHeigth = 2;
            this.btShift.Size = new System.Drawing.Size(64, 61);
            this.btShift.TabIndex = 31;
            this.btShift.Text = "Shift";
            this.btShift.UsesTheme = true;
            this.btShift.DoubleClick += new System.EventHandler(this.BtShift_Click);
            this.btShift.Click += new System.EventHandler(this.BtShift_Click);
            // 
            // btSpace
            // 
            this.btSpace.CornerRadius = 3;
            this.btSpace.DeltaShadowLuminosity = 20;
            this.btSpace.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btSpace.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btSpace.IsFontSizeAdaptable = false;
            this.btSpace.IsPressed = false;
            this.btSpace.IsSelected = false;
            this.btSpace.Location = new System.Drawing.Point(88, 233);
            this.btSpace.MaxDeltaGradient = 15;
            this.btSpace.Name = "btSpace";
            this.btSpace.RatioTextArea = 0.75F;
            this.btSpace.ShadowHeigth = 2;
            this.btSpace.Size = new System.Drawing.Size(132, 61);
            this.btSpace.TabIndex = 32;
            this.btSpace.Text = "Space";
            this.btSpace.UsesTheme = true;
            this.btSpace.DoubleClick += new System.EventHandler(this.BtSpace_Click);
            this.btSpace.Click += new System.EventHandler(this.BtSpace_Click);
            // 
            // btDot
            // 
            this.btDot.CornerRadius = 3;
            this.btDot.DeltaShadowLuminosity = 20;
            this.btDot.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btDot.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btDot.IsFontSizeAdaptable = false;
            this.btDot.IsPressed = false;
            this.btDot.IsSelected = false;
            this.btDot.Location = new System.Drawing.Point(247, 233);
            this.btDot.MaxDeltaGradient = 15;
            this.btDot.Name = "btDot";
            this.btDot.RatioTextArea = 0.75F;
            this.btDot.ShadowHeigth = 2;
            this.btDot.Size = new System.Drawing.Size(64, 61);
            this.btDot.TabIndex = 33;
            this.btDot.Text = ".";
            this.btDot.UsesTheme = true;
            this.btDot.DoubleClick += new System.EventHandler(this.BtDot_Click);
            this.btDot.Click += new System.EventHandler(this.BtDot_Click);
            // 
            // btEnter
            // 
            this.btEnter.CornerRadius = 3;
            this.btEnter.DeltaShadowLuminosity = 20;
            this.btEnter.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btEnter.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btEnter.IsFontSizeAdaptable = false;
            this.btEnter.IsPressed = false;
            this.btEnter.IsSelected = false;
            this.btEnter.Location = new System.Drawing.Point(13, 301);
            this.btEnter.MaxDeltaGradient = 15;
            this.btEnter.Name = "btEnter";
            this.btEnter.RatioTextArea = 0.75F;
            this.btEnter.ShadowHeigth = 2;
            this.btEnter.Size = new System.Drawing.Size(130, 49);
            this.btEnter.TabIndex = 34;
            this.btEnter.Text = "Enter";
            this.btEnter.UsesTheme = true;
            this.btEnter.DoubleClick += new System.EventHandler(this.BtSave_Click);
            this.btEnter.Click += new System.EventHandler(this.BtSave_Click);
            // 
            // btCancel
            // 
            this.btCancel.CornerRadius = 3;
            this.btCancel.DeltaShadowLuminosity = 20;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular);
            this.btCancel.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.btCancel.IsFontSizeAdaptable = false;
            this.btCancel.IsPressed = false;
            this.btCancel.IsSelected = false;
            this.btCancel.Location = new System.Drawing.Point(165, 301);
            this.btCancel.MaxDeltaGradient = 15;
            this.btCancel.Name = "btCancel";
            this.btCancel.RatioTextArea = 0.75F;
            this.btCancel.ShadowHeigth = 2;
            this.btCancel.Size = new System.Drawing.Size(146, 49);
            this.btCancel.TabIndex = 35;
            this.btCancel.Text = "Cancel";
            this.btCancel.UsesTheme = true;
            this.btCancel.DoubleClick += new System.EventHandler(this.BtCancel_Click);
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // KeypadText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btEnter);
            this.Controls.Add(this.btDot);
            this.Controls.Add(this.btSpace);
            this.Controls.Add(this.btShift);
            this.Controls.Add(this.btSwitchAlphaNumeric);
            this.Controls.Add(this.btBackspace);
            this.Controls.Add(this.bt0);
            this.Controls.Add(this.bt9);
            this.Controls.Add(this.bt8);
            this.Controls.Add(this.bt7);
            this.Controls.Add(this.bt6);
            this.Controls.Add(this.bt5);
            this.Controls.Add(this.bt4);
            this.Controls.Add(this.bt3);
            this.Controls.Add(this.bt2);
            this.Controls.Add(this.bt1);
            this.Controls.Add(this.textArea);
            this.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.Name = "KeypadText";
            this.Size = new System.Drawing.Size(341, 362);
            this.Resize += new System.EventHandler(this.KeypadText_Resize);
            this.ResumeLayout(false);
        }
    }
}
