/*
 * Singleton form that collects log text from any thread; Display marshals calls from other threads
 * onto the form's UI thread with Invoke, which waits until the text is appended.
 */
using System;
using System.Windows.Forms;

namespace NORROTIA.Framework.Server.Modbus.TCPIP
{
    public partial class Debug : Form
    {
        delegate void DisplayCallback(string text);
        static readonly Debug instance = new Debug();

        private Debug()
        {
            InitializeComponent();
            textBox.Text = string.Empty;
        }

        public static Debug Instance
        {
            get
            {
                return instance;
            }
        }

        public void Display(string text)
        {
            if (this.InvokeRequired == true)
            {
                DisplayCallback callback = Display;
                this.Invoke(callback, new object[] { text });
            }
            else
            {
                // Text is appended as given, with no line break added.
                textBox.AppendText(text);
            }
        }

        private void BtReceiveClear_Click(object sender, EventArgs e)
        {
            textBox.Text = String.Empty;
        }
    }
}
