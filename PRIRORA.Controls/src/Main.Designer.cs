namespace PRIRORA.Controls
{
	public partial class Main : CustomForm
	{
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.Runtime.CompilerServices.CompilerGenerated()]
		protected override void Dispose(bool disposing)
		{
#if DEBUG
			ThemeCollection.Instance.Save();
#endif
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.roundedButton1 = new RoundedButton();
			this.customLabel1 = new CustomLabel();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// roundedButton1
			// 
			this.roundedButton1.Alignment = TextAlignment.CenterLeft;
			this.roundedButton1.BackColor = System.Drawing.Color.FromArgb(216, 192, 216);
			this.roundedButton1.CornerRadius = 3;
			this.roundedButton1.Font = new System.Drawing.Font("Arial", 11.0f);
			this.roundedButton1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.roundedButton1.HasBorder = true;
			this.roundedButton1.HasShadow = false;
			this.roundedButton1.HierarchyUI = HierarchyUI.Primary;
			this.roundedButton1.Icon = IconCharset.Default;
			this.roundedButton1.IconBackColor = System.Drawing.Color.Transparent;
			this.roundedButton1.IconForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.roundedButton1.IconFrameColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.roundedButton1.IconFrameStyle = FrameStyle.None;
			this.roundedButton1.IconRatio = new System.Drawing.SizeF(0.3043478f, 0.7f);
			this.roundedButton1.IsBackGradient = true;
			this.roundedButton1.IsPressed = false;
			this.roundedButton1.IsSelected = false;
			this.roundedButton1.LabelBackColor = System.Drawing.Color.Transparent;
			this.roundedButton1.LabelForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.roundedButton1.Location = new System.Drawing.Point(558, 114);
			this.roundedButton1.Name = "roundedButton1";
			this.roundedButton1.ShadowHeight = 2;
			this.roundedButton1.Size = new System.Drawing.Size(195, 72);
			this.roundedButton1.TabIndex = 3;
			this.roundedButton1.TextDesignerOnly = "Data";
			this.roundedButton1.UsesTheme = true;
			this.roundedButton1.Click += new System.EventHandler(this.OnClick_roundedButton1);
			// 
			// customLabel1
			// 
			this.customLabel1.BackColor = System.Drawing.Color.Transparent;
			this.customLabel1.BaseHeight = 0;
			this.customLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			this.customLabel1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.customLabel1.HasShadow = false;
			this.customLabel1.HierarchyUI = HierarchyUI.Primary;
			this.customLabel1.IsPartOfButton = false;
			this.customLabel1.Location = new System.Drawing.Point(543, 208);
			this.customLabel1.MinSize = new System.Drawing.Rectangle(29, 2, 42, 11);
			this.customLabel1.MultiLine = false;
			this.customLabel1.Name = "customLabel1";
			this.customLabel1.Size = new System.Drawing.Size(100, 15);
			this.customLabel1.TabIndex = 4;
			this.customLabel1.TextAlignment = TextAlignment.CenterCenter;
			this.customLabel1.TextDesignerOnly = "eus5yhe";
			this.customLabel1.UseBaseHeight = false;
			this.customLabel1.UsesTheme = false;
			// 
			// comboBox3
			// 
			this.comboBox3.Location = new System.Drawing.Point(243, 163);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(265, 23);
			this.comboBox3.TabIndex = 1;
			this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_comboBox3);
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(243, 134);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(265, 23);
			this.comboBox1.TabIndex = 0;
			// 
			// comboBox2
			// 
			this.comboBox2.Location = new System.Drawing.Point(243, 105);
			this.comboBox2.Name = "comboBox2";
			this.comboBox2.Size = new System.Drawing.Size(265, 23);
			this.comboBox2.TabIndex = 1;
			// 
			// Main
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(798, 460);
			this.Controls.Add(this.customLabel1);
			this.Controls.Add(this.roundedButton1);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.comboBox2);
			this.Controls.Add(this.comboBox1);
			this.Font = new System.Drawing.Font("Leelawadee", 8.25f);
			this.Name = "Main";
			this.Text = "Main";
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private RoundedButton roundedButton1;
		private CustomLabel customLabel1;
		private System.Windows.Forms.ComboBox comboBox3;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.ComboBox comboBox2;
	}
}
