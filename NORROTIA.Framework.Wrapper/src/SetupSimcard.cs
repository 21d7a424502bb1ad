/*
 * Touch-screen dialog that edits a ConfigurationGprs in place. The constructor lays out the
 * controls, adds on-screen keypads, copies the current settings into the editors and then hooks
 * their TextChanged events. Each handler writes its editor's value straight back to the shared
 * settings object, so changes take effect as they are typed, and Close only dismisses the form
 * with DialogResult.OK.
 */
using NORROTIA.Framework.TouchScreenControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORROTIA.Framework.Wrapper.Cloud;
using NORROTIA.Framework;
using System.Xml.Serialization;

namespace NORROTIA.Framework.Wrapper
{
    public class SetupSimcard : Form
    {
        private ConfigurationGprs gprs;

        private System.ComponentModel.IContainer components;

        private ButtonEditableText2 betPassword;
        private ButtonEditableText2 betUsername;
        private ButtonEditableText2 betApn;
        private Label lbPassword;
        private Label lbUsername;
        private Label lbApn;
        private Button btClose;
        private Label label1;
        private ButtonEditableNumeric2 benSmsAllocation;
        private Label label2;
        private ButtonEditableNumeric2 benStartDate;

        public SetupSimcard(ConfigurationGprs gprs)
        {
            this.InitializeComponent();
            this.gprs = gprs;

            // setup a keypad for the form
            KeypadTS2 keyBoard = new KeypadTS2();
            keyBoard.Visible = false;
            keyBoard.Size = new Size(233, 328);
            keyBoard.Top = 2;
            // Right-aligns the hidden keypad 25 pixels inside the form's right edge, using the
            // width set by InitializeComponent: Left = Width - 233 - 25.
            keyBoard.Left = this.Width - keyBoard.Width - 25;
            this.Controls.Add(keyBoard);
            // Raised in z-order so it draws over the editor buttons when it is shown.
            keyBoard.BringToFront();

            KeyPadNumericTS2 keyKeypadNumeric = new KeyPadNumericTS2();
            keyKeypadNumeric.Visible = false;
            keyKeypadNumeric.Size = new Size(233, 328);
            keyKeypadNumeric.Top = 2;
            keyKeypadNumeric.Left = this.Width - keyKeypadNumeric.Width - 25;
            this.Controls.Add(keyKeypadNumeric);
            keyKeypadNumeric.BringToFront();

            KeyPadUpDown keyUpDown = new KeyPadUpDown();
            keyUpDown.Visible = false;
            keyUpDown.Size = new Size(233, 328);
            keyUpDown.Top = 2;
            keyUpDown.Left = this.Width - keyUpDown.Width - 25;
            this.Controls.Add(keyUpDown);
            keyUpDown.BringToFront();

            // The three text editors share one full keyboard; the two numeric editors below share
            // the numeric pad.
            betApn.Keypad = betPassword.Keypad = betUsername.Keypad = keyBoard;
            betApn.Text = this.gprs.Apn;
            betUsername.Text = this.gprs.Login.Username;
            betPassword.Text = this.gprs.Login.Password;
            // Handlers are attached only after the initial values are copied in, so filling the
            // form does not write back into gprs.
            betPassword.TextChanged += new EventHandler(BetPassword_TextChanged);
            betApn.TextChanged += new EventHandler(BetApn_TextChanged);
            betUsername.TextChanged += new EventHandler(BetUsername_TextChanged);

            benSmsAllocation.Keypad = keyKeypadNumeric;
            benSmsAllocation.ValueInBase = gprs.SmsAllocation;
            benSmsAllocation.TextChanged += new EventHandler(BenSmsAllocation_TextChanged);
            benStartDate.Keypad = keyKeypadNumeric;
            benStartDate.ValueInBase = gprs.StartDate;
            benStartDate.TextChanged += new EventHandler(BenStartDate_TextChanged);
        }

        private void BenStartDate_TextChanged(object sender, EventArgs e)
        {
            // Assigning StartDate can compute and save a refill date when none exists yet; the
            // editor limits the day to 1 through 31.
            gprs.StartDate = (int)benStartDate.ValueInBase;
        }

        private void BenSmsAllocation_TextChanged(object sender, EventArgs e)
        {
            gprs.SmsAllocation = (int) benSmsAllocation.ValueInBase;
        }

        private void BetUsername_TextChanged(object sender, EventArgs e)
        {
            // Edits the Credential object held by gprs directly rather than replacing it.
            gprs.Login.Username = betUsername.Text;
        }

        private void BetApn_TextChanged(object sender, EventArgs e)
        {
            gprs.Apn = betApn.Text;
        }

        private void BetPassword_TextChanged(object sender, EventArgs e)
        {
            gprs.Login.Password = betPassword.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: labels at x=4 and editors at x=110, rows 56 pixels apart, with
        /// a maximum of 1000 SMS per month and a start day limited to 1 through 31.
        /// </summary>
        private void InitializeComponent()
        {
            this.betPassword = new NORROTIA.Framework.TouchScreenControl.ButtonEditableText2();
            this.betUsername = new NORROTIA.Framework.TouchScreenControl.ButtonEditableText2();
            this.betApn = new NORROTIA.Framework.TouchScreenControl.ButtonEditableText2();
            this.lbPassword = new System.Windows.Forms.Label();
            this.lbUsername = new System.Windows.Forms.Label();
            this.lbApn = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.benSmsAllocation = new NORROTIA.Framework.TouchScreenControl.ButtonEditableNumeric2();
            this.label2 = new System.Windows.Forms.Label();
            this.benStartDate = new NORROTIA.Framework.TouchScreenControl.ButtonEditableNumeric2();
            this.SuspendLayout();
            // 
            // betPassword
            // 
            this.betPassword.Location = new System.Drawing.Point(110, 138);
            this.betPassword.Name = "betPassword";
            this.betPassword.Size = new System.Drawing.Size(100, 50);
            this.betPassword.TabIndex = 15;
            // 
            // betUsername
            // 
            this.betUsername.Location = new System.Drawing.Point(110, 82);
            this.betUsername.Name = "betUsername";
            this.betUsername.Size = new System.Drawing.Size(100, 50);
            this.betUsername.TabIndex = 14;
            // 
            // betApn
            // 
            this.betApn.Location = new System.Drawing.Point(110, 26);
            this.betApn.Name = "betApn";
            this.betApn.Size = new System.Drawing.Size(100, 50);
            this.betApn.TabIndex = 16;
            // 
            // lbPassword
            // 
            this.lbPassword.Location = new System.Drawing.Point(4, 153);
            this.lbPassword.Name = "lbPassword";
            this.lbPassword.Size = new System.Drawing.Size(100, 20);
            this.lbPassword.Text = "Password";
            this.lbPassword.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbUsername
            // 
            this.lbUsername.Location = new System.Drawing.Point(4, 97);
            this.lbUsername.Name = "lbUsername";
            this.lbUsername.Size = new System.Drawing.Size(100, 20);
            this.lbUsername.Text = "Username";
            this.lbUsername.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbApn
            // 
            this.lbApn.Location = new System.Drawing.Point(4, 41);
            this.lbApn.Name = "lbApn";
            this.lbApn.Size = new System.Drawing.Size(100, 20);
            this.lbApn.Text = "APN";
            this.lbApn.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(384, 287);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(97, 53);
            this.btClose.TabIndex = 22;
            this.btClose.Text = "Close";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 209);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "SMS per month";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // benSmsAllocation
            // 
            this.benSmsAllocation.Location = new System.Drawing.Point(110, 194);
            this.benSmsAllocation.Maximum = 1000D;
            this.benSmsAllocation.Name = "benSmsAllocation";
            this.benSmsAllocation.Size = new System.Drawing.Size(100, 50);
            this.benSmsAllocation.TabIndex = 27;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Start Date";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // benStartDate
            // 
            this.benStartDate.Location = new System.Drawing.Point(110, 250);
            this.benStartDate.Maximum = 31D;
            this.benStartDate.Minimum = 1D;
            this.benStartDate.Name = "benStartDate";
            this.benStartDate.Size = new System.Drawing.Size(100, 50);
            this.benStartDate.TabIndex = 27;
            // 
            // SetupSimcard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(484, 343);
            this.Controls.Add(this.benStartDate);
            this.Controls.Add(this.benSmsAllocation);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.betPassword);
            this.Controls.Add(this.betUsername);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.betApn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbPassword);
            this.Controls.Add(this.lbUsername);
            this.Controls.Add(this.lbApn);
            this.Name = "SetupSimcard";
            this.Text = "Configure SIM card";
            this.ResumeLayout(false);
        }
    }
}
