/*
 * Builds a fixed dialog whose constructor fills the product label from the running assembly's
 * version and passes the given licence to the DisplayLicense control. The licence button opens
 * SelectNewLicenseFile, and a confirmed choice replaces License and redraws the control, so a
 * caller reads License once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Inquisitor10.License;

namespace Inquisitor10
{
    /// <summary>
    /// Shows the program's version and the licence in force, and can load another licence file;
    /// License is the licence in force when the box closes.
    /// </summary>
    public class AboutBox : Form
    {
        private Label lbProduct;
        private DisplayLicense displayLicense1;
        private Button btLicense;
        private Button btOk;

        public AboutBox(LicenseSettings license)
        {
            InitializeComponent();
            lbProduct.Text = "Inquisitor 11\r\nVersion " + Assembly.GetExecutingAssembly().GetName().Version;
            License = license;
            displayLicense1.SetLicenseSettings(license);
        }

        public LicenseSettings License { get; private set; }

        private void BtLicense_Click(object sender, EventArgs e)
        {
            using (var selectFileDlg = new SelectNewLicenseFile())
            {
                // Cancelling keeps License and the display as they were; only OK swaps in the
                // chosen licence.
                if (selectFileDlg.ShowDialog(this) == DialogResult.OK)
                {
                    License = selectFileDlg.CurrentLicense;
                    displayLicense1.SetLicenseSettings(License);
                }
            }
        }

        private void InitializeComponent()
        {
            lbProduct = new Label();
            displayLicense1 = new DisplayLicense();
            btLicense = new Button();
            btOk = new Button();
            SuspendLayout();

            lbProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            lbProduct.Location = new Point(12, 9);
            lbProduct.Name = "lbProduct";
            lbProduct.Size = new Size(300, 50);

            displayLicense1.Location = new Point(12, 62);
            displayLicense1.Name = "displayLicense1";
            displayLicense1.Size = new Size(226, 87);

            btLicense.Location = new Point(12, 160);
            btLicense.Name = "btLicense";
            btLicense.Size = new Size(140, 27);
            btLicense.TabIndex = 1;
            btLicense.Text = "Load a licence file...";
            btLicense.Click += BtLicense_Click;

            btOk.DialogResult = DialogResult.OK;
            btOk.Location = new Point(232, 160);
            btOk.Name = "btOk";
            btOk.Size = new Size(80, 27);
            btOk.TabIndex = 0;
            btOk.Text = "OK";

            AcceptButton = btOk;
            CancelButton = btOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(324, 199);
            Controls.Add(lbProduct);
            Controls.Add(displayLicense1);
            Controls.Add(btLicense);
            Controls.Add(btOk);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AboutBox";
            StartPosition = FormStartPosition.CenterParent;
            Text = "About Inquisitor";
            ResumeLayout(false);
        }
    }
}
