/*
 * A fixed-size modal dialog holding one ShowState control. The constructor is private, so the
 * static ShowDial is the only way to open it, and ShowDial disposes the form once the dialog
 * closes.
 */
namespace NORROTIA.Framework.Wrapper
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ShowRelayState : Form
    {
        private ShowState showState1;
        private IContainer components;

        private ShowRelayState()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.showState1 = new ShowState();
            base.SuspendLayout();
            this.showState1.Location = new Point(0x23, 8);
            this.showState1.Name = "showState1";
            this.showState1.Size = new Size(0x55, 250);
            this.showState1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.AutoScroll = true;
            base.ClientSize = new Size(0x9a, 0x10a);
            base.Controls.Add(this.showState1);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "ShowRelayState";
            this.Text = "Relay Status";
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Blocks the calling thread until the user closes the dialog.
        /// </summary>
        public static void ShowDial()
        {
            using (ShowRelayState state = new ShowRelayState())
            {
                state.ShowDialog();
            }
        }
    }
}
