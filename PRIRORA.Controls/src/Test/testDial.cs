using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls.Test
{
    /// <summary>
    /// A test form that holds an empty main menu and one unthemed ClassicButton with adaptable font
    /// size and DialogResult OK. It only builds the layout and attaches no handlers.
    /// </summary>
    public class testDial : System.Windows.Forms.Form
    {

        private ClassicButton classicButton1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;

        public testDial()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.classicButton1 = new PRIRORA.Controls.ClassicButton();
            this.SuspendLayout();
            //
            // classicButton1
            //
            this.classicButton1.CornerRadius = 3;
            this.classicButton1.DeltaShadowLuminosity = 20;
            this.classicButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.classicButton1.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.classicButton1.IsFontSizeAdaptable = true;
            this.classicButton1.IsPressed = false;
            this.classicButton1.IsSelected = false;
            this.classicButton1.Location = new System.Drawing.Point(66, 154);
            this.classicButton1.MaxDeltaGradient = 15;
            this.classicButton1.Name = "classicButton1";
            this.classicButton1.RatioTextArea = 0.75F;
            this.classicButton1.ShadowHeigth = 2;
            this.classicButton1.Size = new System.Drawing.Size(184, 84);
            this.classicButton1.TabIndex = 0;
            this.classicButton1.Text = "classicButton1";
            this.classicButton1.UsesTheme = false;
            //
            // testDial
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.classicButton1);
            this.Menu = this.mainMenu1;
            this.Name = "testDial";
            this.Text = "testDial";
            this.ResumeLayout(false);
        }
    }
}
