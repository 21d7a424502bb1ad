/*
 * Horizontal layout of the password keypad: four password fields across the top, digits in two
 * rows of five, clear and back below, and enter and cancel on the right.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NORROTIA.Framework.TouchScreenControl;

namespace PRIRORA.Controls
{
    public class KeypadPasswordHorizontal : ABS_KeypadPassword
    {
        private System.ComponentModel.IContainer components;

		public KeypadPasswordHorizontal()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}

		#region Component designer
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// passwordField4
			// 
			this.passwordField4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.passwordField4.Location = new System.Drawing.Point(288, 13);
			// 
			// passwordField3
			// 
			this.passwordField3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.passwordField3.Location = new System.Drawing.Point(209, 13);
			// 
			// passwordField2
			// 
			this.passwordField2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.passwordField2.Location = new System.Drawing.Point(128, 13);
			// 
			// passwordField1
			// 
			this.passwordField1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.passwordField1.Location = new System.Drawing.Point(51, 13);
			// 
			// clearButton
			// 
			this.clearButton.Font = new System.Drawing.Font("FontAwesome", 12F, System.Drawing.FontStyle.Bold);
			this.clearButton.Location = new System.Drawing.Point(218, 188);
			// 
			// backButton
			// 
			this.backButton.Font = new System.Drawing.Font("FontAwesome", 12F, System.Drawing.FontStyle.Bold);
			this.backButton.Location = new System.Drawing.Point(85, 188);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(10, 76);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(85, 76);
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(165, 76);
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(243, 76);
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(321, 76);
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(10, 132);
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(85, 132);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(165, 132);
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(243, 132);
			// 
			// button0
			// 
			this.button0.Location = new System.Drawing.Point(321, 132);
			// 
			// enterButton
			// 
			this.enterButton.Location = new System.Drawing.Point(443, 128);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(443, 13);
			this.cancelButton.Size = new System.Drawing.Size(157, 54);
			// 
			// KeypadPasswordHorizontal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "KeypadPasswordHorizontal";
			this.Size = new System.Drawing.Size(634, 248);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
