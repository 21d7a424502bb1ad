/*
 * Base control for the on-screen keypads: a container whose Font and refresh flag are passed down
 * to its child controls, with a Saved hook that does nothing here and can be overridden.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	public class Keypad : ABS_CustomControl
	{
		private System.ComponentModel.IContainer components;
		
		/// 
		/// Default constructor
		/// 
		public Keypad()
		{
			InitializeComponent();
		}
		
		public virtual void Saved()
		{
		}		
		
		internal void DisableOtherKeypad()
		{			
			// Calls Saved on every sibling Keypad under the same parent except this one, so Parent
			// must be set.
			foreach (Control c in Parent.Controls) 
            {
                if (c is Keypad && (Keypad)c != this)
                    (c as Keypad).Saved();
            }			
		}
		
		public override Font Font 
		{
			get {
				return base.Font;
			}
			set {
				base.Font = value;
				foreach (Control childControl in Controls) 
				{
					childControl.Font = value;
				}
			}
		}
		
		public override bool ToBeRefresh 
		{
			get {
				return base.ToBeRefresh;
			}
			set {
				base.ToBeRefresh = value;
				
				// Each child ABS_CustomControl is flagged true, whatever value is assigned to this
				// control.
				foreach (Control childControl in Controls) 
				{
					if (childControl is ABS_CustomControl) 
						(childControl as ABS_CustomControl).ToBeRefresh = true;
				}
			}		
		}
		
		/// 
		/// Dispose method
		/// 
		/// Is object been disposed ?
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Component Designer generated code

		/// 
		/// Method pour InitializeComponent
		/// 
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// 
			// Keypad
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Name = "Keypad";
			this.ResumeLayout(false);
		}
		
		#endregion
	}
}
