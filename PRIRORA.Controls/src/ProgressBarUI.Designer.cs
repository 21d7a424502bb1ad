#pragma warning disable 1591

namespace PRIRORA.Controls
{
	partial class ProgressBarUI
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
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.label1 = new PRIRORA.Controls.CustomLabel();
			this.panel2 = new PRIRORA.Controls.CustomPanel();
			this.panel1 = new PRIRORA.Controls.CustomPanel();
			this.panel3 = new PRIRORA.Controls.CustomPanel();
			this.panel4 = new PRIRORA.Controls.CustomPanel();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(3, 53);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(632, 20);
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Leelawadee", 18F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(3, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(632, 50);
			this.label1.TabIndex = 6;
			this.label1.TextDesignerOnly = "Please Wait...";
			this.label1.UsesTheme = true;
			// 
			// panel2
			// 
			this.panel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.panel2.Location = new System.Drawing.Point(0, 77);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(638, 2);
			this.panel2.TabIndex = 7;
			this.panel2.UsesTheme = true;
			// 
			// panel1
			// 
			this.panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(638, 2);
			this.panel1.TabIndex = 7;
			this.panel1.UsesTheme = true;
			// 
			// panel3
			// 
			this.panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(2, 79);
			this.panel3.TabIndex = 8;
			this.panel3.UsesTheme = true;
			// 
			// panel4
			// 
			this.panel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
			this.panel4.Location = new System.Drawing.Point(636, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(2, 79);
			this.panel4.TabIndex = 8;
			this.panel4.UsesTheme = true;
			// 
			// ProgressBarUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(638, 79);
			this.ControlBox = false;
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ProgressBarUI";
			this.Text = "ProgressBarUI";
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.ProgressBar progressBar1;
		private PRIRORA.Controls.CustomLabel label1;
		private PRIRORA.Controls.CustomPanel panel2;
		private PRIRORA.Controls.CustomPanel panel1;
		private PRIRORA.Controls.CustomPanel panel3;
		private PRIRORA.Controls.CustomPanel panel4;
	}
}
#pragma warning restore 1591
