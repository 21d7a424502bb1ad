/*
 * A settings form that edits a ConfigurationHttp in place through an Enabled checkbox, a URL
 * field, a port field and a password field. Each control's change handler writes its value
 * straight into the http object, so edits take effect as they are made, and Close only returns OK.
 * The URL and password fields share one hidden text keypad, and the port field uses a numeric
 * keypad placed at the same spot.
 */
using NORROTIA.Framework;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework.Wrapper;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public class SetupHttp : CustomForm
    {
        private ConfigurationHttp http;

        private System.ComponentModel.IContainer components;
        private CustomLabel lbEnabled;
        private CustomLabel lbURL;
        private CustomLabel lbPort;
        private CustomLabel lbPassword;
        private ClassicButton btClose;
        private CheckboxIcon chEnabled;
        private KeypadText keypadText;
        private KeypadNumber keypadNum;
        private LinkableLabelNumUnit lnPort;
        private EditableLabel lbURLValue;
        private EditableLabel lbPasswordValue;

        public SetupHttp(ConfigurationHttp http)
        {
            InitializeComponent();            			
            this.http = http;
            // ctor manual addition
            lbPasswordValue.SetKeypad(keypadText);
            lbURLValue.SetKeypad(keypadText);
            lnPort.SetKeypad(keypadNum);
            keypadNum.UsesTheme = true;
            keypadText.UsesTheme = true;
            // Checked is loaded before its handler is attached, so loading it writes nothing back.
            chEnabled.Checked = this.http.IsEnabled;
            chEnabled.CheckedStateChanged += new EventHandler(chEnabled_CheckedStateChanged);            
            // The URL and port handlers are attached before their values are loaded, so a load
            // that changes the field writes the same value back; the password handler is attached
            // only after its load.
            lbURLValue.TextChanged += new EventHandler(betUrl_TextChanged);
            lbURLValue.Text = this.http.Url;            
            lnPort.ValueChanged +=new EventHandler(benPort_TextChanged);
            lnPort.ValueInBase = this.http.Port;            
            lbPasswordValue.Text = this.http.Password;            
            // Masking is turned on after the value is set, and this setter repaints the field with
            // asterisks.
            lbPasswordValue.IsPassword = true;
            lbPasswordValue.TextChanged += new EventHandler(betPassword_TextChanged);
            UsesTheme = true;
        }
        
        private void chEnabled_CheckedStateChanged(object sender, EventArgs e)
        {
            http.IsEnabled = chEnabled.Checked;
        }
        
        private void benPort_TextChanged(object sender, EventArgs e)
        {
            // The port field is set to the range 0 to 65535 with precision 0, and the cast drops
            // any fraction; for example, 8080.0 gives 8080.
            http.Port = (int)lnPort.ValueInBase;
        }
		
		private void betUrl_TextChanged(object sender, EventArgs e)
        {
            http.Url = lbURLValue.Text;
        }
        
        private void betPassword_TextChanged(object sender, EventArgs e)
        {
            http.Password = lbPasswordValue.Text;
        }

        /// 
        /// Dispose method
        /// 
        /// Is object been disposed ?
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lbEnabled = new CustomLabel();
            this.lbURL = new CustomLabel();
            this.lbPort = new CustomLabel();
            this.lbPassword = new CustomLabel();
            this.btClose = new ClassicButton();
            this.chEnabled = new CheckboxIcon();
            this.keypadText = new KeypadText();
            this.keypadNum = new KeypadNumber();
            this.lnPort = new LinkableLabelNumUnit();
            this.lbURLValue = new EditableLabel();
            this.lbPasswordValue = new EditableLabel();
            this.SuspendLayout();
            // 
            // lbEnabled
            // 
            this.lbEnabled.BackColor = System.Drawing.Color.Transparent;
            this.lbEnabled.BaseHeight = 0;
            this.lbEnabled.Font = new System.Drawing.Font("Leelawadee", 9F, System.Drawing.FontStyle.Bold);
            this.lbEnabled.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbEnabled.HasShadow = false;
            this.lbEnabled.HierarchyUI = HierarchyUI.Primary;
            this.lbEnabled.IsFlat = true;
            this.lbEnabled.IsPartOfButton = false;
            this.lbEnabled.Location = new System.Drawing.Point(5, 18);
            this.lbEnabled.MinSize = new System.Drawing.Rectangle(44, 2, 54, 16);
            this.lbEnabled.MultiLine = false;
            this.lbEnabled.Name = "lbEnabled";
            this.lbEnabled.Size = new System.Drawing.Size(100, 20);
            this.lbEnabled.TabIndex = 28;
            this.lbEnabled.TextAlignment = TextAlignment.CenterRight;
            this.lbEnabled.TextDesignerOnly = "Enabled";
            this.lbEnabled.UseBaseHeight = false;
            this.lbEnabled.UsesTheme = true;
            // 
            // lbURL
            // 
            this.lbURL.BackColor = System.Drawing.Color.Transparent;
            this.lbURL.BaseHeight = 0;
            this.lbURL.Font = new System.Drawing.Font("Leelawadee", 9F, System.Drawing.FontStyle.Bold);
            this.lbURL.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbURL.HasShadow = false;
            this.lbURL.HierarchyUI = HierarchyUI.Primary;
            this.lbURL.IsFlat = true;
            this.lbURL.IsPartOfButton = false;
            this.lbURL.Location = new System.Drawing.Point(5, 74);
            this.lbURL.MinSize = new System.Drawing.Rectangle(69, 2, 29, 16);
            this.lbURL.MultiLine = false;
            this.lbURL.Name = "lbURL";
            this.lbURL.Size = new System.Drawing.Size(100, 20);
            this.lbURL.TabIndex = 28;
            this.lbURL.TextAlignment = TextAlignment.CenterRight;
            this.lbURL.TextDesignerOnly = "URL";
            this.lbURL.UseBaseHeight = false;
            this.lbURL.UsesTheme = true;
            // 
            // lbPort
            // 
            this.lbPort.BackColor = System.Drawing.Color.Transparent;
            this.lbPort.BaseHeight = 0;
            this.lbPort.Font = new System.Drawing.Font("Leelawadee", 9F, System.Drawing.FontStyle.Bold);
            this.lbPort.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbPort.HasShadow = false;
            this.lbPort.HierarchyUI = HierarchyUI.Primary;
            this.lbPort.IsFlat = true;
            this.lbPort.IsPartOfButton = false;
            this.lbPort.Location = new System.Drawing.Point(5, 130);
            this.lbPort.MinSize = new System.Drawing.Rectangle(68, 2, 30, 16);
            this.lbPort.MultiLine = false;
            this.lbPort.Name = "lbPort";
            this.lbPort.Size = new System.Drawing.Size(100, 20);
            this.lbPort.TabIndex = 28;
            this.lbPort.TextAlignment = TextAlignment.CenterRight;
            this.lbPort.TextDesignerOnly = "Port";
            this.lbPort.UseBaseHeight = false;
            this.lbPort.UsesTheme = true;
            // 
            // lbPassword
            // 
            this.lbPassword.BackColor = System.Drawing.Color.Transparent;
            this.lbPassword.BaseHeight = 0;
            this.lbPassword.Font = new System.Drawing.Font("Leelawadee", 9F, System.Drawing.FontStyle.Bold);
            this.lbPassword.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbPassword.HasShadow = false;
            this.lbPassword.HierarchyUI = HierarchyUI.Primary;
            this.lbPassword.IsFlat = true;
            this.lbPassword.IsPartOfButton = false;
            this.lbPassword.Location = new System.Drawing.Point(5, 186);
            this.lbPassword.MinSize = new System.Drawing.Rectangle(34, 2, 64, 16);
            this.lbPassword.MultiLine = false;
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(100, 20);
            this.lbPassword.TabIndex = 28;
            this.lbPassword.TextAlignment = TextAlignment.CenterRight;
            this.lbPassword.TextDesignerOnly = "Password";
            this.lbPassword.UseBaseHeight = false;
            this.lbPassword.UsesTheme = true;
            // 
            // btClose
            // 
            this.btClose.CornerRadius = 3;
            this.btClose.DeltaShadowLuminosity = 20;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.btClose.HierarchyUI = HierarchyUI.Primary;
            this.btClose.IsFontSizeAdaptable = false;
            this.btClose.IsPressed = false;
            this.btClose.IsSelected = false;
            this.btClose.Location = new System.Drawing.Point(383, 287);
            this.btClose.MaxDeltaGradient = 15;
            this.btClose.Name = "btClose";
            this.btClose.RatioTextArea = 0.75F;
            this.btClose.ShadowHeigth = 2;
            this.btClose.Size = new System.Drawing.Size(97, 53);
            this.btClose.TabIndex = 29;
            this.btClose.Text = "Close";
            this.btClose.UsesTheme = true;
            // 
            // chEnabled
            // 
            this.chEnabled.BackColor = System.Drawing.Color.White;
            this.chEnabled.Checked = false;
            this.chEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            this.chEnabled.ForeColor = System.Drawing.Color.Black;
            this.chEnabled.HierarchyUI = HierarchyUI.Primary;
            this.chEnabled.Location = new System.Drawing.Point(136, 3);
            this.chEnabled.Name = "chEnabled";
            this.chEnabled.Size = new System.Drawing.Size(50, 50);
            this.chEnabled.TabIndex = 30;
            this.chEnabled.UsesTheme = true;
            // 
            // keypadText
            // 
            this.keypadText.BackColor = System.Drawing.Color.White;
            this.keypadText.DataType = NORROTIA.Framework.TouchScreenControl.eKTSType.Text;
            this.keypadText.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.keypadText.HierarchyUI = HierarchyUI.Primary;
            this.keypadText.IsFlat = true;
            this.keypadText.IsNumerical = false;
            this.keypadText.IsShifted = true;
            this.keypadText.Location = new System.Drawing.Point(217, 3);
            this.keypadText.MaxLength = 32767;
            this.keypadText.Name = "keypadText";
            this.keypadText.PreviousValue = " ";
            this.keypadText.Size = new System.Drawing.Size(263, 337);
            this.keypadText.TabIndex = 31;
            this.keypadText.TextDesignerOnly = " ";
            this.keypadText.UsesTheme = false;
            this.keypadText.Visible = false;
            // 
            // keypadNum
            // 
            this.keypadNum.BackColor = System.Drawing.Color.White;
            this.keypadNum.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.keypadNum.HierarchyUI = HierarchyUI.Primary;
            this.keypadNum.IsFlat = true;
            this.keypadNum.Location = new System.Drawing.Point(217, 3);
            this.keypadNum.Maximum = 0D;
            this.keypadNum.Minimum = 0D;
            this.keypadNum.Name = "keypadNum";
            this.keypadNum.Precision = 2;
            this.keypadNum.Size = new System.Drawing.Size(263, 337);
            this.keypadNum.TabIndex = 32;
            this.keypadNum.TextDesignerOnly = "";
            this.keypadNum.UsesTheme = false;
            this.keypadNum.Value = 0D;
            this.keypadNum.Visible = false;
            // 
            // lnPort
            // 
            this.lnPort.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lnPort.BorderColor = System.Drawing.Color.Blue;
            this.lnPort.ConvertingFactorFromBaseToUnit = 1D;
            this.lnPort.CornerRadius = 3;
            this.lnPort.DeltaShadowLuminosity = 20;
            this.lnPort.EditFrameWidth = 2;
            this.lnPort.EditMode = false;
            this.lnPort.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.lnPort.HierarchyUI = HierarchyUI.Primary;
            this.lnPort.IsFontSizeAdaptable = false;
            this.lnPort.Location = new System.Drawing.Point(111, 115);
            this.lnPort.MaxDeltaGradient = 15;
            this.lnPort.Maximum = 65535D;
            this.lnPort.Minimum = 0D;
            this.lnPort.Name = "lnPort";
            this.lnPort.Precision = 0;
            this.lnPort.RatioTextArea = 0.75F;
            this.lnPort.ReadOnly = false;
            this.lnPort.ShadowHeigth = 2;
            this.lnPort.Size = new System.Drawing.Size(100, 50);
            this.lnPort.TabIndex = 33;
            this.lnPort.Unit = "";
            this.lnPort.UsesTheme = true;
            this.lnPort.ValueInBase = 50D;
            this.lnPort.ValueInUnit = 50D;
            // 
            // lbURLValue
            // 
            this.lbURLValue.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbURLValue.CornerRadius = 3;
            this.lbURLValue.DeltaShadowLuminosity = 20;
            this.lbURLValue.EditFrameWidth = 2;
            this.lbURLValue.EditMode = false;
            this.lbURLValue.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.lbURLValue.HierarchyUI = HierarchyUI.Primary;
            this.lbURLValue.IsFontSizeAdaptable = false;
            this.lbURLValue.IsPassword = false;
            this.lbURLValue.Location = new System.Drawing.Point(111, 59);
            this.lbURLValue.MaxDeltaGradient = 15;
            this.lbURLValue.MaxLength = 32767;
            this.lbURLValue.Name = "lbURLValue";
            this.lbURLValue.RatioTextArea = 0.75F;
            this.lbURLValue.ReadOnly = false;
            this.lbURLValue.ShadowHeigth = 2;
            this.lbURLValue.Size = new System.Drawing.Size(100, 50);
            this.lbURLValue.TabIndex = 34;
            this.lbURLValue.UsesTheme = true;
            // 
            // lbPasswordValue
            // 
            this.lbPasswordValue.BackColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.lbPasswordValue.CornerRadius = 3;
            this.lbPasswordValue.DeltaShadowLuminosity = 20;
            this.lbPasswordValue.EditFrameWidth = 2;
            this.lbPasswordValue.EditMode = false;
            this.lbPasswordValue.Font = new System.Drawing.Font("Leelawadee", 10F, System.Drawing.FontStyle.Bold);
            this.lbPasswordValue.HierarchyUI = HierarchyUI.Primary;
            this.lbPasswordValue.IsFontSizeAdaptable = false;
            this.lbPasswordValue.IsPassword = false;
            this.lbPasswordValue.Location = new System.Drawing.Point(111, 171);
            this.lbPasswordValue.MaxDeltaGradient = 15;
            this.lbPasswordValue.MaxLength = 32767;
            this.lbPasswordValue.Name = "lbPasswordValue";
            this.lbPasswordValue.RatioTextArea = 0.75F;
            this.lbPasswordValue.ReadOnly = false;
            this.lbPasswordValue.ShadowHeigth = 2;
            this.lbPasswordValue.Size = new System.Drawing.Size(100, 50);
            this.lbPasswordValue.TabIndex = 34;
            this.lbPasswordValue.UsesTheme = true;
            // 
            // SetupHttp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(484, 343);
            this.Controls.Add(this.lbPasswordValue);
            this.Controls.Add(this.lbURLValue);
            this.Controls.Add(this.lnPort);
            this.Controls.Add(this.chEnabled);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lbPort);
            this.Controls.Add(this.lbURL);
            this.Controls.Add(this.lbEnabled);
            this.Controls.Add(this.keypadNum);
            this.Controls.Add(this.keypadText);
            this.Controls.Add(this.btClose);
            this.Name = "SetupHttp";
            this.Text = "SetupHttp";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
