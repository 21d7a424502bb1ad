#pragma warning disable 1591

namespace PRIRORA.Controls
{
	partial class RadioButtonIcon
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RadioButtonIcon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "RadioButtonIcon";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CheckboxIcon_MouseDown);
			this.Resize += new System.EventHandler(this.CheckBoxTS_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CheckboxIcon_MouseUp);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
#pragma warning restore 1591
