namespace NORROTIA.Framework.Server.Modbus.TCPIP
{
    partial class Debug
    {
        private System.ComponentModel.IContainer components = null;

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
            this.btReceiveClear = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btReceiveClear
            // 
            this.btReceiveClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btReceiveClear.Location = new System.Drawing.Point(123, 389);
            this.btReceiveClear.Name = "btReceiveClear";
            this.btReceiveClear.Size = new System.Drawing.Size(72, 63);
            this.btReceiveClear.TabIndex = 2;
            this.btReceiveClear.Text = "Clear";
            this.btReceiveClear.Click += new System.EventHandler(this.BtReceiveClear_Click);
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.Location = new System.Drawing.Point(3, 3);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(293, 383);
            this.textBox.TabIndex = 5;
            // 
            // Debug
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(299, 455);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.btReceiveClear);
            this.Name = "Debug";
            this.Text = "Debug";
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.Button btReceiveClear;
        private System.Windows.Forms.TextBox textBox;

        #endregion
    }
}
