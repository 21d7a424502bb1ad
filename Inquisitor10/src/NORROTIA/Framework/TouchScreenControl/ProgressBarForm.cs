/*
 * A small topmost dialog showing a caption, a "value/maximum" label and a progress bar. Its
 * setters hop through Invoke to the thread that owns the form, so worker threads may call them
 * directly.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// Class ProgressBarForm
    /// </summary>
    public class ProgressBarForm : Form
    {
        private IContainer components;
        private ProgressBar progressBar1;
        private Label label1;

        public delegate void DgIV(int parameter);
        public delegate void DgSV(string parameter);

        public ProgressBarForm()
        {
            InitializeComponent();
        }

        public void SetMaximum(int maximum)
        {
            if (InvokeRequired)
            {
                // Runs this same method again on the owning thread and returns, so the control is
                // only touched there.
                Invoke(new DgIV(SetMaximum), maximum);
                return;
            }

            // Zero or negative maximums fall back to 100.
            progressBar1.Maximum = maximum > 0 ? maximum : 100; 
        }

        public void Progress(int increment)
        {
            // The sum goes through SetValue, which caps it at Maximum.
            SetValue(progressBar1.Value + increment);
        }

        public void SetValue(int value)
        {
            if (InvokeRequired)
            {
                Invoke(new DgIV(SetValue), value);
                return;
            }

            // Only the top is capped: with Maximum 100, a value of 130 shows as 100 and the label
            // reads "100/100".
            if (value >= progressBar1.Maximum) { value = progressBar1.Maximum; }

            progressBar1.Value = value;

            label1.Text = value + "/" + progressBar1.Maximum;
        }

        /// <summary>
        /// Sets the caption; like SetValue, it can be called from any thread.
        /// </summary>
        public void SetText(string text)
        {
            if (InvokeRequired)
            {
                Invoke(new DgSV(SetText), text);
                return;
            }

            Text = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label shows "Please Wait..." until the first SetValue replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            progressBar1 = new ProgressBar();
            label1 = new Label();
            SuspendLayout();

            progressBar1.Location = new Point(3, 56);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(632, 20);
            progressBar1.TabIndex = 2;

            label1.Font = new Font("Tahoma", 18F);
            label1.Location = new Point(3, 3);
            label1.Name = "label1";
            label1.Size = new Size(632, 50);
            label1.TabIndex = 3;
            label1.Text = "Please Wait...";
            label1.TextAlign = ContentAlignment.TopCenter;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(638, 79);
            ControlBox = false;
            Controls.Add(progressBar1);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "ProgressBarUI2";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Reading USI Flow data";
            TopMost = true;
            ResumeLayout(false);
        }
    }
}
