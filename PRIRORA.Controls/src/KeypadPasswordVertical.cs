/*
 * Lays out the inherited password fields, digit keys and clear, back, enter and cancel buttons on
 * a 679 by 270 surface; it adds layout only.
 */
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	public class KeypadPasswordVertical : ABS_KeypadPassword
	{
		private System.ComponentModel.IContainer components;

		public KeypadPasswordVertical()
		{
			InitializeComponent();
		}

		protected override void Dispose (bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // passwordField4
            // 
            this.passwordField4.Font = new System.Drawing.Font("Arial", 10F);
            this.passwordField4.Location = new System.Drawing.Point(279, 69);
            // 
            // passwordField3
            // 
            this.passwordField3.Font = new System.Drawing.Font("Arial", 10F);
            this.passwordField3.Location = new System.Drawing.Point(200, 69);
            // 
            // passwordField2
            // 
            this.passwordField2.Font = new System.Drawing.Font("Arial", 10F);
            this.passwordField2.Location = new System.Drawing.Point(119, 69);
            // 
            // passwordField1
            // 
            this.passwordField1.Font = new System.Drawing.Font("Arial", 10F);
            this.passwordField1.Location = new System.Drawing.Point(42, 69);
            // 
            // clearButton
            // 
            this.clearButton.Font = new System.Drawing.Font("FontAwesome", 12F, System.Drawing.FontStyle.Bold);
            this.clearButton.Location = new System.Drawing.Point(582, 191);
            // 
            // backButton
            // 
            this.backButton.Font = new System.Drawing.Font("FontAwesome", 12F, System.Drawing.FontStyle.Bold);
            this.backButton.Location = new System.Drawing.Point(403, 191);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(428, 14);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(505, 14);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(582, 14);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(428, 70);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(505, 70);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(582, 70);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(428, 126);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(505, 126);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(582, 126);
            // 
            // button0
            // 
            this.button0.Location = new System.Drawing.Point(505, 191);
            // 
            // enterButton
            // 
            this.enterButton.Location = new System.Drawing.Point(12, 182);
            this.enterButton.Size = new System.Drawing.Size(175, 64);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(206, 182);
            this.cancelButton.Size = new System.Drawing.Size(177, 64);
            // 
            // KeypadPasswordVertical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "KeypadPasswordVertical";
            this.Size = new System.Drawing.Size(679, 270);
            this.ResumeLayout(false);

		}
	}
}
