/*
 * Shows six relay states as a two-column grid of panels, red for on and black for off. The
 * constructor subscribes to RelayLed.Updated and paints the current state at once, and every
 * update repaints all six panels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORROTIA.Framework.Wrapper
{
	public class ShowState : UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(40, 80);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Location = new System.Drawing.Point(0, 85);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(40, 80);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.Location = new System.Drawing.Point(0, 170);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(40, 80);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Black;
            this.panel4.Location = new System.Drawing.Point(45, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(40, 80);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Black;
            this.panel5.Location = new System.Drawing.Point(45, 85);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(40, 80);
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.Black;
            this.panel6.Location = new System.Drawing.Point(45, 170);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(40, 80);
            // 
            // ShowState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel1);
            this.Name = "ShowState";
            this.Size = new System.Drawing.Size(85, 250);
            this.ResumeLayout(false);

		}

		public ShowState()
		{
			InitializeComponent();

			RelayLed.Updated += new EventHandler(RelayLed_Updated);
			// Shows the relays as they are now, not only from their next change.
			UpdateState();
		}

		void RelayLed_Updated(object sender, EventArgs e)
		{
			UpdateState();
		}

		/// <summary>
		/// RelayState[0..2] map top to bottom onto the left column and [3..5] onto the right
		/// column.
		/// </summary>
		public void UpdateState()
		{
			panel1.BackColor = RelayLed.RelayState[0] ? Color.Red : Color.Black;
			panel2.BackColor = RelayLed.RelayState[1] ? Color.Red : Color.Black;
			panel3.BackColor = RelayLed.RelayState[2] ? Color.Red : Color.Black;
			panel4.BackColor = RelayLed.RelayState[3] ? Color.Red : Color.Black;
			panel5.BackColor = RelayLed.RelayState[4] ? Color.Red : Color.Black;
			panel6.BackColor = RelayLed.RelayState[5] ? Color.Red : Color.Black;
		}

	}
}
