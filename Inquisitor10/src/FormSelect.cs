/*
 * Lets the user build a list of log files. Add merges files picked in a multi-select dialog and
 * Remove drops the selected entries; after either, Open is enabled only while the list is not
 * empty. Open copies the list into filePaths and sets run before closing with OK.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Inquisitor10
{
    /// <summary>
    /// Asks for the log files to open when the program starts without any. On Open, filePaths
    /// holds the files listed and run is true; on Cancel or close, run stays false.
    /// </summary>
    public class FormSelect : Form
    {
        public string[] filePaths = new string[0];
        public bool run;

        private ListBox lbFiles;
        private Button btAdd;
        private Button btRemove;
        private Button btOpen;
        private Button btCancel;

        public FormSelect()
        {
            InitializeComponent();
        }

        private void BtAdd_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Title = "Select the log files";
                dialog.Filter = "Log files|*.txt;*.csv;*.emd;*.inq;*.ufd;*.usi;*.usp;*.usl;*.usv;*.usf;*.usc|All files|*.*";
                // Contains compares the path strings, so a file picked again under the same path
                // is listed only once.
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    lbFiles.Items.AddRange(dialog.FileNames.Where(f => !lbFiles.Items.Contains(f)).ToArray<object>());
            }
            btOpen.Enabled = lbFiles.Items.Count > 0;
        }

        private void BtRemove_Click(object sender, EventArgs e)
        {
            // The selection is copied with ToArray first because removing items changes
            // SelectedItems while the loop runs.
            foreach (var item in lbFiles.SelectedItems.Cast<object>().ToArray())
                lbFiles.Items.Remove(item);
            btOpen.Enabled = lbFiles.Items.Count > 0;
        }

        private void BtOpen_Click(object sender, EventArgs e)
        {
            filePaths = lbFiles.Items.Cast<string>().ToArray();
            run = true;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lbFiles = new ListBox();
            btAdd = new Button();
            btRemove = new Button();
            btOpen = new Button();
            btCancel = new Button();
            SuspendLayout();

            lbFiles.BackColor = SystemColors.Window;
            lbFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbFiles.HorizontalScrollbar = true;
            lbFiles.IntegralHeight = false;
            lbFiles.Location = new Point(12, 12);
            lbFiles.Name = "lbFiles";
            lbFiles.SelectionMode = SelectionMode.MultiExtended;
            lbFiles.Size = new Size(440, 200);
            lbFiles.TabIndex = 4;

            btAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btAdd.Location = new Point(462, 12);
            btAdd.Name = "btAdd";
            btAdd.Size = new Size(100, 27);
            btAdd.TabIndex = 0;
            btAdd.Text = "Add files...";
            btAdd.Click += BtAdd_Click;

            btRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btRemove.Location = new Point(462, 45);
            btRemove.Name = "btRemove";
            btRemove.Size = new Size(100, 27);
            btRemove.TabIndex = 1;
            btRemove.Text = "Remove";
            btRemove.Click += BtRemove_Click;

            btOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btOpen.Enabled = false;
            btOpen.Location = new Point(462, 152);
            btOpen.Name = "btOpen";
            btOpen.Size = new Size(100, 27);
            btOpen.TabIndex = 2;
            btOpen.Text = "Open";
            btOpen.Click += BtOpen_Click;

            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new Point(462, 185);
            btCancel.Name = "btCancel";
            btCancel.Size = new Size(100, 27);
            btCancel.TabIndex = 3;
            btCancel.Text = "Cancel";

            AcceptButton = btOpen;
            CancelButton = btCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(574, 224);
            Controls.Add(lbFiles);
            Controls.Add(btAdd);
            Controls.Add(btRemove);
            Controls.Add(btOpen);
            Controls.Add(btCancel);
            MinimumSize = new Size(400, 200);
            Name = "FormSelect";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Inquisitor - Select the files to open";
            ResumeLayout(false);
        }
    }
}
