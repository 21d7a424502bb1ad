namespace NORROTIA.Framework.Wrapper
{
    partial class SetupFtp
    {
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
            this.chEnabled = new PRIRORA.Controls.CheckboxIcon();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.betIpaddress = new PRIRORA.Controls.EditableLabel();
            this.betPort = new PRIRORA.Controls.LinkableLabelNumUnit();
            this.betUsername = new PRIRORA.Controls.EditableLabel();
            this.betPassword = new PRIRORA.Controls.EditableLabel();
            this.btClose = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.benBillingIncrement = new PRIRORA.Controls.LinkableLabelNumUnit();
            this.SuspendLayout();
            // 
            // chEnabled
            // 
            this.chEnabled.Location = new System.Drawing.Point(137, 3);
            this.chEnabled.Name = "chEnabled";
            this.chEnabled.Size = new System.Drawing.Size(50, 50);
            this.chEnabled.TabIndex = 0;
            this.chEnabled.Text = "checkBoxTS1";
            this.chEnabled.UsesTheme = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "Enabled";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "IP Address";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 130);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "Port";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 186);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "Username";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(6, 242);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.Text = "Password";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // betIpaddress
            // 
            this.betIpaddress.Location = new System.Drawing.Point(112, 59);
            this.betIpaddress.Name = "betIpaddress";
            this.betIpaddress.Size = new System.Drawing.Size(100, 50);
            this.betIpaddress.TabIndex = 8;
            this.betIpaddress.UsesTheme = true;
            // 
            // betPort
            // 
            this.betPort.Location = new System.Drawing.Point(112, 115);
            this.betPort.Name = "betPort";
            this.betPort.Size = new System.Drawing.Size(100, 50);
            this.betPort.Maximum = 65535D;
            this.betPort.TabIndex = 9;
            this.betPort.UsesTheme = true;
            // 
            // betUsername
            // 
            this.betUsername.Location = new System.Drawing.Point(112, 171);
            this.betUsername.Name = "betUsername";
            this.betUsername.Size = new System.Drawing.Size(100, 50);
            this.betUsername.TabIndex = 8;
            this.betUsername.UsesTheme = true;
            // 
            // betPassword
            // 
            this.betPassword.Location = new System.Drawing.Point(112, 227);
            this.betPassword.Name = "betPassword";
            this.betPassword.Size = new System.Drawing.Size(100, 50);
            this.betPassword.TabIndex = 8;
            this.betPassword.UsesTheme = true;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btClose.Location = new System.Drawing.Point(384, 287);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(97, 53);
            this.btClose.TabIndex = 15;
            this.btClose.Text = "Close";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(6, 283);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 50);
            this.label6.Text = "Billing Increment";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // benBillingIncrement
            // 
            this.benBillingIncrement.Location = new System.Drawing.Point(112, 283);
            this.benBillingIncrement.Name = "buttonEditableNumeric21";
            this.benBillingIncrement.Size = new System.Drawing.Size(100, 50);
            this.benBillingIncrement.TabIndex = 9;
            this.benBillingIncrement.UsesTheme = true;
            this.benBillingIncrement.Unit = "kB";
            this.benBillingIncrement.Maximum = int.MaxValue;
            // 
            // SetupFtp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(484, 343);
            this.Controls.Add(this.benBillingIncrement);
            this.Controls.Add(this.betPort);
            this.Controls.Add(this.betPassword);
            this.Controls.Add(this.betUsername);
            this.Controls.Add(this.betIpaddress);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chEnabled);
            this.Controls.Add(this.btClose);
            this.Name = "SetupFtp";
            this.Text = "Configure FTP access";
            this.ResumeLayout(false);
        }

        #endregion
        private PRIRORA.Controls.CheckboxIcon chEnabled;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private PRIRORA.Controls.EditableLabel betIpaddress;
        private PRIRORA.Controls.LinkableLabelNumUnit betPort;
        private PRIRORA.Controls.EditableLabel betUsername;
        private PRIRORA.Controls.EditableLabel betPassword;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label label6;
        private PRIRORA.Controls.LinkableLabelNumUnit benBillingIncrement;
    }
}
