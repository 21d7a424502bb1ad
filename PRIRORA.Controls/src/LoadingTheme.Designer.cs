namespace PRIRORA.Controls
{
	partial class LoadingTheme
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.loadingPattern1 = new PRIRORA.Controls.LoadingPattern();
			this.SuspendLayout();
			//
			// loadingPattern1
			//
			this.loadingPattern1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.loadingPattern1.Location = new System.Drawing.Point(3, 3);
			this.loadingPattern1.Name = "loadingPattern1";
			this.loadingPattern1.Size = new System.Drawing.Size(200, 200);
			this.loadingPattern1.TabIndex = 0;
			this.loadingPattern1.Text = "loadingPattern1";
			//
			// LoadingTheme
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(208, 209);
			this.Controls.Add(this.loadingPattern1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "LoadingTheme";
			this.Text = "LoadingTheme";
			this.ResumeLayout(false);
		}

		#endregion

		private LoadingPattern loadingPattern1;

	}
}
