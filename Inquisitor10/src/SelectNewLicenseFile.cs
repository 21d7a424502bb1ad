/*
 * Lets the user browse to a licence file, reads it, shows its details and status, and enables OK
 * only when the licence type is not None. Browse opens a file dialog, and ReadLicense then fills
 * the path box, stores the parsed licence in CurrentLicense and updates the display and status
 * label. CurrentLicense keeps the last file read, even one of type None. OK and Cancel close the
 * form through their DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Inquisitor10.License;

namespace Inquisitor10
{
    /// <summary>
    /// Asks for another licence file and reads it. A licence of type None cannot be taken; the
    /// one taken is returned by CurrentLicense.
    /// </summary>
    public class SelectNewLicenseFile : Form
    {
        private Label lbInfo;
        private TextBox tbPath;
        private Button btBrowse;
        private DisplayLicense displayLicense1;
        private Label lbStatus;
        private Button btOk;
        private Button btCancel;

        public SelectNewLicenseFile()
        {
            InitializeComponent();
        }

        public LicenseSettings CurrentLicense { get; private set; }

        private void BtBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Title = "Select your licence file";
                dialog.Filter = "Licence (*.license)|*.license|All files|*.*";
                // Cancelling the file dialog leaves the previous path, licence and OK state as
                // they were.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ReadLicense(dialog.FileName);
            }
        }

        private void ReadLicense(string path)
        {
            tbPath.Text = path;
            CurrentLicense = LicenseFile.ReadLicenseFile(path);
            displayLicense1.SetLicenseSettings(CurrentLicense);
            displayLicense1.Visible = true;
            if (CurrentLicense.LicenseType == LicenseTypes.None)
                lbStatus.Text = "This licence does not allow the use of Inquisitor. Please select another file.";
            else
                lbStatus.Text = "Status: " + CurrentLicense.GetLicenseStatus();
            // OK is set again on every read, so a valid file read after an invalid one enables it,
            // and the reverse disables it.
            btOk.Enabled = CurrentLicense.LicenseType != LicenseTypes.None;
        }

        private void InitializeComponent()
        {
            lbInfo = new Label();
            tbPath = new TextBox();
            btBrowse = new Button();
            displayLicense1 = new DisplayLicense();
            lbStatus = new Label();
            btOk = new Button();
            btCancel = new Button();
            SuspendLayout();

            lbInfo.Location = new Point(12, 9);
            lbInfo.Name = "lbInfo";
            lbInfo.Size = new Size(420, 20);
            lbInfo.Text = "Please select your Inquisitor licence file.";

            tbPath.Location = new Point(12, 32);
            tbPath.Name = "tbPath";
            tbPath.ReadOnly = true;
            tbPath.Size = new Size(330, 20);
            tbPath.TabIndex = 0;

            btBrowse.Location = new Point(348, 30);
            btBrowse.Name = "btBrowse";
            btBrowse.Size = new Size(84, 24);
            btBrowse.TabIndex = 1;
            btBrowse.Text = "Browse...";
            btBrowse.Click += BtBrowse_Click;

            displayLicense1.Location = new Point(12, 60);
            displayLicense1.Name = "displayLicense1";
            displayLicense1.Size = new Size(226, 87);
            displayLicense1.Visible = false;

            lbStatus.Location = new Point(12, 150);
            lbStatus.Name = "lbStatus";
            lbStatus.Size = new Size(420, 32);

            btOk.Enabled = false;
            btOk.Location = new Point(266, 190);
            btOk.Name = "btOk";
            btOk.Size = new Size(80, 27);
            btOk.TabIndex = 2;
            btOk.Text = "OK";
            btOk.DialogResult = DialogResult.OK;

            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(352, 190);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(80, 27);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";

            AcceptButton = btOk;
            CancelButton = btCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(444, 229);
            Controls.Add(lbInfo);
            Controls.Add(tbPath);
            Controls.Add(btBrowse);
            Controls.Add(displayLicense1);
            Controls.Add(lbStatus);
            Controls.Add(btOk);
            Controls.Add(btCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectNewLicenseFile";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Inquisitor - Licence";
            ResumeLayout(false);
        }
    }
}
