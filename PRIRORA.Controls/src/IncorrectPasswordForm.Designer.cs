namespace PRIRORA.Controls
{
	[System.Diagnostics.DebuggerNonUserCode()]
	[System.Runtime.CompilerServices.CompilerGenerated()]
	public partial class IncorrectPasswordForm : CustomForm
	{
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{

#if DEBUG
			ThemeCollection.Instance.Save();
#endif

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private CustomLabel customLabel2;
		private CustomLabel customLabel1;
		private ClassicButton okButton;

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.customLabel2 = new CustomLabel();
			this.customLabel1 = new CustomLabel();
			this.okButton = new ClassicButton();
			this.SuspendLayout();
			// 
			// customLabel2
			// 
			this.customLabel2.BackColor = System.Drawing.Color.Transparent;
			this.customLabel2.BaseHeight = 0;
			this.customLabel2.Font = new System.Drawing.Font("Leelawadee", 9.0f, System.Drawing.FontStyle.Bold);
			this.customLabel2.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.customLabel2.HasShadow = false;
			this.customLabel2.HierarchyUI = HierarchyUI.Primary;
			this.customLabel2.IsFlat = true;
			this.customLabel2.IsPartOfButton = false;
			this.customLabel2.Location = new System.Drawing.Point(3, 10);
			this.customLabel2.MinSize = new System.Drawing.Rectangle(67, 0, 158, 16);
			this.customLabel2.MultiLine = false;
			this.customLabel2.Name = "customLabel2";
			this.customLabel2.Size = new System.Drawing.Size(292, 15);
			this.customLabel2.TabIndex = 4;
			this.customLabel2.TextAlignment = TextAlignment.CenterCenter;
			this.customLabel2.TextDesignerOnly = "This password is not valid. ";
			this.customLabel2.UseBaseHeight = false;
			this.customLabel2.UsesTheme = true;
			// 
			// customLabel1
			// 
			this.customLabel1.BackColor = System.Drawing.Color.Transparent;
			this.customLabel1.BaseHeight = 0;
			this.customLabel1.Font = new System.Drawing.Font("Leelawadee", 9.0f, System.Drawing.FontStyle.Bold);
			this.customLabel1.ForeColor = System.Drawing.Color.FromArgb(128, 128, 128);
			this.customLabel1.HasShadow = false;
			this.customLabel1.HierarchyUI = HierarchyUI.Primary;
			this.customLabel1.IsFlat = true;
			this.customLabel1.IsPartOfButton = false;
			this.customLabel1.Location = new System.Drawing.Point(3, 31);
			this.customLabel1.MinSize = new System.Drawing.Rectangle(96, 0, 100, 16);
			this.customLabel1.MultiLine = false;
			this.customLabel1.Name = "customLabel1";
			this.customLabel1.Size = new System.Drawing.Size(292, 15);
			this.customLabel1.TabIndex = 3;
			this.customLabel1.TextAlignment = TextAlignment.CenterCenter;
			this.customLabel1.TextDesignerOnly = "Please try again. ";
			this.customLabel1.UseBaseHeight = false;
			this.customLabel1.UsesTheme = true;
			// 
			// okButton
			// 
			this.okButton.CornerRadius = 3;
			this.okButton.DeltaShadowLuminosity = 20;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.None;
			this.okButton.Font = new System.Drawing.Font("Tahoma", 8.25f);
			this.okButton.HierarchyUI = HierarchyUI.Primary;
			this.okButton.IsFontSizeAdaptable = true;
			this.okButton.IsPressed = false;
			this.okButton.IsSelected = false;
			this.okButton.Location = new System.Drawing.Point(91, 63);
			this.okButton.MaxDeltaGradient = 15;
			this.okButton.Name = "okButton";
			this.okButton.RatioTextArea = 0.75f;
			this.okButton.ShadowHeigth = 2;
			this.okButton.Size = new System.Drawing.Size(117, 49);
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.UsesTheme = true;
			// 
			// IncorrectPasswordForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96.0f, 96.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(298, 115);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.customLabel2);
			this.Controls.Add(this.customLabel1);
			this.Menu = this.mainMenu1;
			this.Name = "IncorrectPasswordForm";
			this.Text = "Incorrect Password";
			this.ResumeLayout(false);

		}
	}
}
