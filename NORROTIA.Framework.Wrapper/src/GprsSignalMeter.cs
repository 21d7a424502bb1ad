/*
 * A user control that shows a signal level in dBm as label text, as a background color and as an
 * antenna icon with up to five bars. SetSignalPower maps a reading onto the threshold table built
 * in the constructor and stores the bar count and color. It then calls Refresh, which makes
 * OnPaint redraw the icon from the stored count.
 */
namespace NORROTIA.Framework.Wrapper
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class GprsSignalMeter : UserControl
    {
        /// <summary>
        /// Maps the lowest dBm of each level to its color. Entries are added in ascending order,
        /// and SetSignalPower keeps the color of the last threshold matched, so that order matters.
        /// </summary>
        private Dictionary<int, Color> step = new Dictionary<int, Color>();
        private int bars;
        private IContainer components;
        private Label label1;

        public GprsSignalMeter()
        {
            this.InitializeComponent();
            this.step.Add(-113, Color.Red);
            this.step.Add(-109, Color.Orange);
            this.step.Add(-101, Color.Yellow);
            this.step.Add(-93, Color.YellowGreen);
            this.step.Add(-83, Color.GreenYellow);
            this.step.Add(-71, Color.Green);
            // Red matches the label's starting text of -113 dBm until the first reading arrives.
            this.BackColor = Color.Red;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the dBm label at x = 30, to the right of the icon that OnPaint draws. It is
        /// anchored on all four sides, so it stretches with the control.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            base.SuspendLayout();
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.label1.Location = new Point(30, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x40, 20);
            this.label1.Text = "-113 dBm";
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.label1);
            base.Name = "GprsSignalMeter";
            base.Size = new Size(0x5e, 20);
            base.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The icon is drawn from the fixed origin (3, 3) with a 2 px black pen: three lines
            // form a funnel on top of a mast at x = 9 that runs from y = 3 to y = 18.
            int left = 3;
            int top = 3;
            Pen pen = new Pen(Color.Black, 2f);
            e.Graphics.DrawLine(pen, left, top, left + 12, top);
            e.Graphics.DrawLine(pen, left, top, left + 6, top + 6);
            e.Graphics.DrawLine(pen, left + 11, top, left + 5, top + 6);
            e.Graphics.DrawLine(pen, left + 6, top, left + 6, top + 15);
            // Bar i stands at x = 12 + 3i and rises from y = 18 to y = 14 - 3i, so each bar is 3
            // px taller than the one before it. With bars = 5, the last bar (i = 4) sits at x = 24
            // and reaches y = 2.
            for (int i = 0; i < this.bars; i++)
            {
                e.Graphics.DrawLine(pen, left + 9 + (i * 3), top + 15, left + 9 + (i * 3), (top + 11) - (3 * i));
            }
        }

        public void SetSignalPower(int signalPower)
        {
            this.label1.Text = signalPower.ToString() + " dBm";
            // Starts at -1 so that passing only the lowest threshold gives zero bars. Example: -95
            // dBm passes -113, -109 and -101 but not -93, giving bars = 2 and Yellow. A reading
            // below -113 matches nothing, so bars stays -1, no bars are drawn and the background
            // is red.
            this.bars = -1;
            Color red = Color.Red;
            foreach (KeyValuePair<int, Color> pair in this.step)
            {
                if (signalPower >= pair.Key)
                {
                    this.bars++;
                    red = pair.Value;
                }
            }
            this.BackColor = red;
            // Refresh repaints at once, so OnPaint draws the new bar count straight away.
            this.Refresh();
        }
    }
}
