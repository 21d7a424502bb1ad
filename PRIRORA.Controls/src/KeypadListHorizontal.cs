/*
 * A list keypad variant that only repositions and resizes the list, arrow and Enter/Cancel
 * controls inherited from its base classes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace PRIRORA.Controls {
	public class KeypadListHorizontal : ABS_KeypadList {
		#region VARIABLES
		private IContainer components = null;
		#endregion

		#region Methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// listBox
			// 
			this.listBox.Font = new Font("Tahoma", 10F, FontStyle.Regular);
			this.listBox.Location = new Point(3, 0);
			this.listBox.Size = new Size(303, 210);
			// 
			// upButton
			// 
			this.upButton.Font = new Font("Arial", 11F, FontStyle.Regular);
			this.upButton.Location = new Point(74, 215);
			// 
			// downButton
			// 
			this.downButton.Font = new Font("Arial", 11F, FontStyle.Regular);
			this.downButton.Location = new Point(163, 215);
			// 
			// KeypadListHorizontal
			// 
			this.cancelButton.Location = new Point(163, 291);
			this.cancelButton.Size = new Size(143, 54);
			this.enterButton.Location = new Point(3, 291);
			this.enterButton.Size = new Size(143, 54);
			this.dialog.Location = new Point(225, 225);
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Name = "KeypadListHorizontal";
			this.Size = new Size(315, 348);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// InitializeComponent runs after base(), because it edits controls that the base
		/// constructors create.
		/// </summary>
		public KeypadListHorizontal()
			: base() {
			InitializeComponent();
		}
		#endregion
	}
}
