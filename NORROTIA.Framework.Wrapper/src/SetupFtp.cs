/*
 * Edits an FTP configuration in place. The constructor copies the enabled flag, address, port,
 * login and billing increment into the designer controls. It then hooks each control's change
 * event so every edit writes straight back into the ftp field. Two hidden on-screen keypads, one
 * for text and one for numbers, are added on the right and attached to the fields. There is no
 * separate save step; Close only ends the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace NORROTIA.Framework.Wrapper
{
    public partial class SetupFtp : Form
    {
        private ConfigurationFtp ftp;
        public SetupFtp(ConfigurationFtp ftp)
        {
            InitializeComponent();
            this.ftp = ftp;
            PRIRORA.Controls.KeypadText keypad = new PRIRORA.Controls.KeypadText();
            keypad.Visible = false;
            keypad.Size = new System.Drawing.Size(233, 328);
            keypad.Top = 2;
            // Placed at the right edge with a 25-pixel margin and brought to the front, so it
            // covers the fields when shown.
            keypad.Left = this.Width - keypad.Width - 25;
            this.Controls.Add(keypad);
            keypad.BringToFront();

            PRIRORA.Controls.KeypadNumber numericKeypad = new PRIRORA.Controls.KeypadNumber();
            numericKeypad.Visible = false;
            numericKeypad.Size = new System.Drawing.Size(233, 328);
            numericKeypad.Top = 2;
            numericKeypad.Left = this.Width - numericKeypad.Width - 25;
            this.Controls.Add(numericKeypad);
            numericKeypad.BringToFront();

            // The three text fields share one keypad, and the port uses the numeric one.
            betIpaddress.SetKeypad(keypad);
            betUsername.SetKeypad(keypad);
            betPassword.SetKeypad(keypad);
            betPort.SetKeypad(numericKeypad);
            keypad.UsesTheme = numericKeypad.UsesTheme = true;

            chEnabled.Checked = this.ftp.IsEnabled;
            // The checkbox, username and password handlers are attached after their initial values
            // are set. The IP address and port handlers are attached before, so loading those two
            // values fires them and writes the same values back.
            chEnabled.CheckedStateChanged += new EventHandler(ChEnabled_CheckedStateChanged);
            betIpaddress.TextChanged += new EventHandler(BetIpaddress_TextChanged);
            betIpaddress.Text = this.ftp.Address.Address;
            betPort.TextChanged += new EventHandler(BetPort_TextChanged);
            betPort.ValueInBase = this.ftp.Address.Port;
            betUsername.Text = this.ftp.Login.Username;
            betUsername.TextChanged += new EventHandler(BetUsername_TextChanged);
            betPassword.Text = this.ftp.Login.Password;
            betPassword.IsPassword = true;
            betPassword.TextChanged += new EventHandler(BetPassword_TextChanged);
            benBillingIncrement.ValueInBase = this.ftp.BillingIncrementInBytes;
            // 0.0009765625 is 1/1024, so a stored 2048 bytes displays as 2. The handler is
            // attached last, so this setup writes nothing back.
            benBillingIncrement.ConvertingFactorFromBaseToUnit = 0.0009765625;
            benBillingIncrement.Unit = "kbits";
            benBillingIncrement.TextChanged += new EventHandler(BenBillingIncrement_TextChanged);
        }

        private void BenBillingIncrement_TextChanged(object sender, System.EventArgs e)
        {
            // ValueInBase is already in bytes and is truncated to int, the same cast the port
            // handler uses.
            ftp.BillingIncrementInBytes = (int)benBillingIncrement.ValueInBase;
        }

        #region Event handlers
        private void ChEnabled_CheckedStateChanged(object sender, EventArgs e)
        {
            ftp.IsEnabled = chEnabled.Checked;
        }



        private void BetUsername_TextChanged(object sender, EventArgs e)
        {
            ftp.Login.Username = betUsername.Text;
        }

        private void BetPort_TextChanged(object sender, EventArgs e)
        {
            ftp.Address.Port = (int)betPort.ValueInBase;
        }

        private void BetIpaddress_TextChanged(object sender, EventArgs e)
        {
            ftp.Address.Address = betIpaddress.Text;
        }

        private void BetPassword_TextChanged(object sender, EventArgs e)
        {
            ftp.Login.Password = betPassword.Text;
        }
        #endregion
    }
}
