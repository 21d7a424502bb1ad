/*
 * Lays out sixteen ClassicButton children in three fixed columns (x = 3, 152 and 496), captioned
 * t0 to t15, inside a 590 by 353 user control. Its only behaviour beyond layout is StratDisplay,
 * which forwards a value to ClassicButton's static StratDisplay.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	/// <summary>
	/// Summary description for ButtonPanel.
	/// </summary>
	public class ButtonPanel : System.Windows.Forms.UserControl
	{
		#region Attributes
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The field numbers do not follow screen order: classicButton1 to 5 fill the left column,
		/// 6 to 11 the middle and 12 to 16 the right.
		/// </summary>
		private ClassicButton classicButton1;
		private ClassicButton classicButton2;
		private ClassicButton classicButton3;
		private ClassicButton classicButton4;
		private ClassicButton classicButton5;
		private ClassicButton classicButton6;
		private ClassicButton classicButton7;
		private ClassicButton classicButton8;
		private ClassicButton classicButton9;
		private ClassicButton classicButton10;
		private ClassicButton classicButton11;
		private ClassicButton classicButton12;
		private ClassicButton classicButton13;
		private ClassicButton classicButton14;
		private ClassicButton classicButton15;
		private ClassicButton classicButton16;
		#endregion

		#region Constructor
		public ButtonPanel()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; finalizer calls skip
			// straight to the base.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.classicButton5 = new PRIRORA.Controls.ClassicButton();
            this.classicButton4 = new PRIRORA.Controls.ClassicButton();
            this.classicButton3 = new PRIRORA.Controls.ClassicButton();
            this.classicButton2 = new PRIRORA.Controls.ClassicButton();
            this.classicButton8 = new PRIRORA.Controls.ClassicButton();
            this.classicButton11 = new PRIRORA.Controls.ClassicButton();
            this.classicButton10 = new PRIRORA.Controls.ClassicButton();
            this.classicButton9 = new PRIRORA.Controls.ClassicButton();
            this.classicButton7 = new PRIRORA.Controls.ClassicButton();
            this.classicButton15 = new PRIRORA.Controls.ClassicButton();
            this.classicButton16 = new PRIRORA.Controls.ClassicButton();
            this.classicButton14 = new PRIRORA.Controls.ClassicButton();
            this.classicButton13 = new PRIRORA.Controls.ClassicButton();
            this.classicButton12 = new PRIRORA.Controls.ClassicButton();
            this.classicButton6 = new PRIRORA.Controls.ClassicButton();
            this.classicButton1 = new PRIRORA.Controls.ClassicButton();
            this.SuspendLayout();
            // 
            // classicButton5
            // 
            this.classicButton5.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton5.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton5.AutoScroll = false;
            this.classicButton5.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton5.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton5.Location = new System.Drawing.Point(3, 199);
            this.classicButton5.Name = "classicButton5";
            this.classicButton5.Size = new System.Drawing.Size(143, 151);
            this.classicButton5.TabIndex = 0;
            this.classicButton5.Text = "t4";
            this.classicButton5.TextDesignerOnly = "t4";
            this.classicButton5.UsesTheme = true;
            // 
            // classicButton4
            // 
            this.classicButton4.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton4.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton4.AutoScroll = false;
            this.classicButton4.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton4.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton4.Location = new System.Drawing.Point(3, 150);
            this.classicButton4.Name = "classicButton4";
            this.classicButton4.Size = new System.Drawing.Size(143, 43);
            this.classicButton4.TabIndex = 0;
            this.classicButton4.Text = "t3";
            this.classicButton4.TextDesignerOnly = "t3";
            this.classicButton4.UsesTheme = true;
            // 
            // classicButton3
            // 
            this.classicButton3.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton3.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton3.AutoScroll = false;
            this.classicButton3.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton3.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton3.Location = new System.Drawing.Point(3, 101);
            this.classicButton3.Name = "classicButton3";
            this.classicButton3.Size = new System.Drawing.Size(143, 43);
            this.classicButton3.TabIndex = 0;
            this.classicButton3.Text = "t2";
            this.classicButton3.TextDesignerOnly = "t2";
            this.classicButton3.UsesTheme = true;
            // 
            // classicButton2
            // 
            this.classicButton2.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton2.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton2.AutoScroll = false;
            this.classicButton2.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton2.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton2.Location = new System.Drawing.Point(3, 52);
            this.classicButton2.Name = "classicButton2";
            this.classicButton2.Size = new System.Drawing.Size(143, 43);
            this.classicButton2.TabIndex = 0;
            this.classicButton2.Text = "t1";
            this.classicButton2.TextDesignerOnly = "t1";
            this.classicButton2.UsesTheme = true;
            // 
            // classicButton8
            // 
            this.classicButton8.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton8.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton8.AutoScroll = false;
            this.classicButton8.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton8.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton8.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton8.Location = new System.Drawing.Point(152, 101);
            this.classicButton8.Name = "classicButton8";
            this.classicButton8.Size = new System.Drawing.Size(338, 92);
            this.classicButton8.TabIndex = 0;
            this.classicButton8.Text = "t7";
            this.classicButton8.TextDesignerOnly = "t7";
            this.classicButton8.UsesTheme = true;
            // 
            // classicButton11
            // 
            this.classicButton11.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton11.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton11.AutoScroll = false;
            this.classicButton11.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton11.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton11.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton11.Location = new System.Drawing.Point(152, 297);
            this.classicButton11.Name = "classicButton11";
            this.classicButton11.Size = new System.Drawing.Size(338, 53);
            this.classicButton11.TabIndex = 0;
            this.classicButton11.Text = "t10";
            this.classicButton11.TextDesignerOnly = "t10";
            this.classicButton11.UsesTheme = true;
            // 
            // classicButton10
            // 
            this.classicButton10.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton10.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton10.AutoScroll = false;
            this.classicButton10.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton10.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton10.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton10.Location = new System.Drawing.Point(152, 248);
            this.classicButton10.Name = "classicButton10";
            this.classicButton10.Size = new System.Drawing.Size(338, 43);
            this.classicButton10.TabIndex = 0;
            this.classicButton10.Text = "t9";
            this.classicButton10.TextDesignerOnly = "t9";
            this.classicButton10.UsesTheme = true;
            // 
            // classicButton9
            // 
            this.classicButton9.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton9.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton9.AutoScroll = false;
            this.classicButton9.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton9.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton9.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton9.CornerRadius = 6;
            this.classicButton9.Location = new System.Drawing.Point(152, 199);
            this.classicButton9.Name = "classicButton9";
            this.classicButton9.Size = new System.Drawing.Size(338, 43);
            this.classicButton9.TabIndex = 0;
            this.classicButton9.Text = "t8";
            this.classicButton9.TextDesignerOnly = "t8";
            this.classicButton9.UsesTheme = true;
            // 
            // classicButton7
            // 
            this.classicButton7.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton7.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton7.AutoScroll = false;
            this.classicButton7.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton7.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton7.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton7.Location = new System.Drawing.Point(152, 52);
            this.classicButton7.Name = "classicButton7";
            this.classicButton7.Size = new System.Drawing.Size(338, 43);
            this.classicButton7.TabIndex = 0;
            this.classicButton7.Text = "t6";
            this.classicButton7.TextDesignerOnly = "t6";
            this.classicButton7.UsesTheme = true;
            // 
            // classicButton15
            // 
            this.classicButton15.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton15.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton15.AutoScroll = false;
            this.classicButton15.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton15.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton15.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton15.Location = new System.Drawing.Point(496, 150);
            this.classicButton15.Name = "classicButton15";
            this.classicButton15.Size = new System.Drawing.Size(91, 141);
            this.classicButton15.TabIndex = 0;
            this.classicButton15.Text = "t14";
            this.classicButton15.TextDesignerOnly = "t14";
            this.classicButton15.UsesTheme = true;
            // 
            // classicButton16
            // 
            this.classicButton16.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton16.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton16.AutoScroll = false;
            this.classicButton16.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton16.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton16.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton16.Location = new System.Drawing.Point(496, 297);
            this.classicButton16.Name = "classicButton16";
            this.classicButton16.Size = new System.Drawing.Size(91, 43);
            this.classicButton16.TabIndex = 0;
            this.classicButton16.Text = "t15";
            this.classicButton16.TextDesignerOnly = "t15";
            this.classicButton16.UsesTheme = true;
            // 
            // classicButton14
            // 
            this.classicButton14.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton14.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton14.AutoScroll = false;
            this.classicButton14.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton14.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton14.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton14.Location = new System.Drawing.Point(496, 101);
            this.classicButton14.Name = "classicButton14";
            this.classicButton14.Size = new System.Drawing.Size(91, 43);
            this.classicButton14.TabIndex = 0;
            this.classicButton14.Text = "t13";
            this.classicButton14.TextDesignerOnly = "t13";
            this.classicButton14.UsesTheme = true;
            // 
            // classicButton13
            // 
            this.classicButton13.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton13.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton13.AutoScroll = false;
            this.classicButton13.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton13.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton13.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton13.Location = new System.Drawing.Point(496, 52);
            this.classicButton13.Name = "classicButton13";
            this.classicButton13.Size = new System.Drawing.Size(91, 43);
            this.classicButton13.TabIndex = 0;
            this.classicButton13.Text = "t12";
            this.classicButton13.TextDesignerOnly = "t12";
            this.classicButton13.UsesTheme = true;
            // 
            // classicButton12
            // 
            this.classicButton12.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton12.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton12.AutoScroll = false;
            this.classicButton12.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton12.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton12.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton12.Location = new System.Drawing.Point(496, 3);
            this.classicButton12.Name = "classicButton12";
            this.classicButton12.Size = new System.Drawing.Size(91, 43);
            this.classicButton12.TabIndex = 0;
            this.classicButton12.Text = "t11";
            this.classicButton12.TextDesignerOnly = "t11";
            this.classicButton12.UsesTheme = true;
            // 
            // classicButton6
            // 
            this.classicButton6.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton6.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton6.AutoScroll = false;
            this.classicButton6.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton6.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton6.Location = new System.Drawing.Point(152, 3);
            this.classicButton6.Name = "classicButton6";
            this.classicButton6.Size = new System.Drawing.Size(338, 43);
            this.classicButton6.TabIndex = 0;
            this.classicButton6.Text = "t5";
            this.classicButton6.TextDesignerOnly = "t5";
            this.classicButton6.UsesTheme = true;
            // 
            // classicButton1
            // 
            this.classicButton1.AutoScaleDimensions = new System.Drawing.SizeF(0F, 0F);
            this.classicButton1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.classicButton1.AutoScroll = false;
            this.classicButton1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.classicButton1.AutoScrollPosition = new System.Drawing.Point(0, 0);
            this.classicButton1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.classicButton1.Location = new System.Drawing.Point(3, 3);
            this.classicButton1.Name = "classicButton1";
            this.classicButton1.Size = new System.Drawing.Size(143, 43);
            this.classicButton1.TabIndex = 0;
            this.classicButton1.Text = "t0";
            this.classicButton1.TextDesignerOnly = "t0";
            this.classicButton1.UsesTheme = true;
            // 
            // ButtonPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.classicButton5);
            this.Controls.Add(this.classicButton4);
            this.Controls.Add(this.classicButton3);
            this.Controls.Add(this.classicButton2);
            this.Controls.Add(this.classicButton8);
            this.Controls.Add(this.classicButton11);
            this.Controls.Add(this.classicButton10);
            this.Controls.Add(this.classicButton9);
            this.Controls.Add(this.classicButton7);
            this.Controls.Add(this.classicButton15);
            this.Controls.Add(this.classicButton16);
            this.Controls.Add(this.classicButton14);
            this.Controls.Add(this.classicButton13);
            this.Controls.Add(this.classicButton12);
            this.Controls.Add(this.classicButton6);
            this.Controls.Add(this.classicButton1);
            this.Name = "ButtonPanel";
            this.Size = new System.Drawing.Size(590, 353);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Write-only; setting it goes through the type name, so it changes
		/// ClassicButton.StratDisplay for every ClassicButton, not only these sixteen.
		/// </summary>
		public int StratDisplay
		{
			set
			{
				ClassicButton.StratDisplay = value;
			}
		}
    }
}
