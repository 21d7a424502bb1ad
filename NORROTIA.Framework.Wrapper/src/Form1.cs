/*
 * Test form for the SPI bus. It initializes SPI with 3 at construction; each button sends a
 * two-byte frame with sensor type 3 and shows the first two reply bytes as hex.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

// Using SPI.
using NORROTIA.Framework.Wrapper;

namespace NORROTIA.Framework.Wrapper
{
    public class Form1 : Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btSend;
        private System.Windows.Forms.TextBox textBox1;

        public Form1()
        {
            InitializeComponent();
            SPI.Initialize(Convert.ToByte("3"));

        }

        /// <summary>
        /// Sends two zero bytes and shows the reply as two-digit hex, so bytes 0x01 and 0xA0 give
        /// "01 : A0". The reply needs at least two bytes, or the indexing throws.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            int sensorType= 3;  // Temperature.
            byte[] dataRead;
            byte[] dataSend = new byte[2];


            // Temperature.
            // Temperature sensorType=3.
            dataRead = SPI.Send((byte)sensorType, dataSend);
            label1.Text = dataRead[0].ToString("X2") + " : " + dataRead[1].ToString("X2");

        }
        private void BtClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Reads the text box as four hex digits, so "1A2B" gives 0x1A and 0x2B. Text shorter than
        /// four characters makes Substring throw, and non-hex characters make Convert.ToByte throw.
        /// </summary>
        private void BtSend_Click(object sender, EventArgs e)
        {
            int sensorType= 3;  // Temperature.
            byte[] dataRead;
            byte[] dataSend = new byte[2];

            dataSend[0] = Convert.ToByte(textBox1.Text.Substring(0, 2), 16);
            dataSend[1] = Convert.ToByte(textBox1.Text.Substring(2, 2), 16);

            // Temperature.
            // Temperature sensorType=3.
            dataRead = SPI.Send((byte)sensorType, dataSend);
            label1.Text = dataRead[0].ToString("X2") + " : " + dataRead[1].ToString("X2");
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {

            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btSend = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 53);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(160, 74);
            this.button1.TabIndex = 0;
            this.button1.Text = "Temperature";
            this.button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 329);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(632, 65);
            this.label1.Text = "label1";
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(539, 397);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(96, 56);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "Close";
            this.btClose.Click += new System.EventHandler(this.BtClose_Click);
            // 
            // btSend
            // 
            this.btSend.Location = new System.Drawing.Point(409, 63);
            this.btSend.Name = "btSend";
            this.btSend.Size = new System.Drawing.Size(108, 64);
            this.btSend.TabIndex = 3;
            this.btSend.Text = "Send";
            this.btSend.Click += new System.EventHandler(this.BtSend_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(396, 16);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 23);
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "textBox1";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.btSend);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }
    }
}
