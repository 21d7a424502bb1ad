/*
 * Keypad list laid out vertically: the inherited list box on the left, up and down buttons to its
 * right, enter and cancel buttons below.
 */
namespace PRIRORA.Controls {
	public class KeypadListVertical : ABS_KeypadList, IKeypadList, IKeypad	{

		#region builder
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.listBox.Size = new System.Drawing.Size(197, 212);
			// 
			// upButton
			// 
			this.upButton.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
			this.upButton.Location = new System.Drawing.Point(210, 46);
			this.upButton.Size = new System.Drawing.Size(67, 62);
			// 
			// downButton
			// 
			this.downButton.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular);
			this.downButton.Location = new System.Drawing.Point(210, 121);
			this.downButton.Size = new System.Drawing.Size(67, 62);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(156, 225);
			this.cancelButton.Size = new System.Drawing.Size(141, 54);
			// 
			// enterButton
			// 
			this.enterButton.Location = new System.Drawing.Point(5, 225);
			this.enterButton.Size = new System.Drawing.Size(141, 54);
			// 
			// KeypadListVertical
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "KeypadListVertical";
			this.Size = new System.Drawing.Size(303, 282);
			this.ResumeLayout(false);

		}
		#endregion

		#region constructor
		public KeypadListVertical() {
			InitializeComponent();
		}
		#endregion

	}
}
