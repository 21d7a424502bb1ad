/*
 * Touch-screen dialog that edits a ConfigurationHttp in place. Each control writes to the shared
 * object as soon as its value changes, so there is no cancel step, and the Close button only
 * returns DialogResult.OK. The constructor adds a text keypad shared by the URL and password
 * fields, and a numeric keypad for the port.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using NORROTIA.Framework.TouchScreenControl;

namespace NORROTIA.Framework.Wrapper
{
    public class SetupHttp : Form
    {
        private System.ComponentModel.IContainer components;
        private ButtonEditableNumeric2 benPort;
        private ButtonEditableText2 betPassword;
        private ButtonEditableText2 betIpaddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private CheckBoxTS chEnabled;

        ConfigurationHttp http;

        private System.Windows.Forms.Button btClose;
        protected override void Dispose(bool disposing)
        {
            if (disposing )
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.benPort = new NORROTIA.Framework.TouchScreenControl.ButtonEditableNumeric2();
            this.betPassword = new NORROTIA.Framework.TouchScreenControl.ButtonEditableText2();
            this.betIpaddress = new NORROTIA.Framework.TouchScreenControl.ButtonEditableText2();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chEnabled = new NORROTIA.Framework.TouchScreenControl.CheckBoxTS();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // benPort
            // 
            this.benPort.Location = new System.Drawing.Point(111, 115);
            this.benPort.Name = "benPort";
            this.benPort.Size = new System.Drawing.Size(100, 50);
            this.benPort.TabIndex = 21;
            // 
            // betPassword
            // 
            this.betPassword.Location = new System.Drawing.Point(111, 171);
            this.betPassword.Name = "betPassword";
            this.betPassword.Size = new System.Drawing.Size(100, 50);
            this.betPassword.TabIndex = 19;
            // 
            // betIpaddress
            // 
            this.betIpaddress.Location = new System.Drawing.Point(111, 59);
            this.betIpaddress.Name = "betIpaddress";
            this.betIpaddress.Size = new System.Drawing.Size(100, 50);
            this.betIpaddress.TabIndex = 18;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(5, 186);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Password";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(5, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Port";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(5, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "URL";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Enabled";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // chEnabled
            // 
            this.chEnabled.Location = new System.Drawing.Point(136, 3);
            this.chEnabled.Name = "chEnabled";
            this.chEnabled.Size = new System.Drawing.Size(50, 50);
            this.chEnabled.TabIndex = 16;
            this.chEnabled.Text = "checkBoxTS1";
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(383, 287);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(97, 53);
            this.btClose.TabIndex = 27;
            this.btClose.Text = "Close";
            // 
            // SetupHttp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(484, 343);
            this.Controls.Add(this.benPort);
            this.Controls.Add(this.betPassword);
            this.Controls.Add(this.betIpaddress);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chEnabled);
            this.Controls.Add(this.btClose);
            this.Name = "SetupHttp";
            this.Text = "SetupHttp";
            this.ResumeLayout(false);

        }


        public SetupHttp( ConfigurationHttp http)
        {
            InitializeComponent();
            this.http = http;

            //control
            KeypadTS2 keypad = new KeypadTS2();
            keypad.Visible = false;
            keypad.Size = new System.Drawing.Size(233, 328);
            keypad.Top = 2;
            // Both keypads sit 25 pixels in from the form's right edge; with a Width of 484, the
            // 233-wide keypad gets Left 226.
            keypad.Left = this.Width - keypad.Width - 25;
            this.Controls.Add(keypad);
            keypad.BringToFront();


            KeyPadNumericTS2 keypadNumeric = new KeyPadNumericTS2();
            keypadNumeric.Visible = false;
            keypadNumeric.Size = new System.Drawing.Size(233, 328);
            keypadNumeric.Top = 2;
            keypadNumeric.Left = this.Width - keypadNumeric.Width - 25;
            this.Controls.Add(keypadNumeric);
            keypadNumeric.BringToFront();

            betIpaddress.Keypad = betPassword.Keypad = keypad;
            benPort.Keypad = keypadNumeric;

            // The enabled state is loaded before its handler is attached, so loading it does not
            // write back.
            chEnabled.Checked = this.http.IsEnabled;
            chEnabled.CheckedStateChanged += new EventHandler(ChEnabled_CheckedStateChanged);
            // The URL and port handlers are attached before their initial values are set, so
            // loading writes the same values straight back into http. The password text is set
            // before its handler is attached.
            betIpaddress.TextChanged += new EventHandler(BetUrl_TextChanged);
            betIpaddress.Text = this.http.Url;
            benPort.ValueChanged += new EventHandler(BenPort_TextChanged);
            benPort.ValueInBase = this.http.Port;
            betPassword.Text = this.http.Password;
            betPassword.IsPassword = true;
            betPassword.TextChanged += new EventHandler(BetPassword_TextChanged);
        }
        void ChEnabled_CheckedStateChanged(object sender, EventArgs e)
        {
            http.IsEnabled = chEnabled.Checked;
        }
        void BenPort_TextChanged(object sender, EventArgs e)
        {
            http.Port = (int)benPort.ValueInBase;
        }
        void BetUrl_TextChanged(object sender, EventArgs e)
        {
            http.Url = (betIpaddress.Text);
        }
        void BetPassword_TextChanged(object sender, EventArgs e)
        {
            http.Password = (betPassword.Text);
        }
    }
}
