/*
 * Collects an engineer name, a service date and a list of titled comments, lets the device
 * settings passed in be edited in place, and writes all of them into one PDF with the daily report
 * grid and the graph's charts. The comments live in a BindingList that is also the list box's data
 * source, so the add and remove buttons change what the list shows and what the PDF prints
 * together. The report, graph and settings are held as given. The PDF button asks for a file name,
 * writes the document and then opens the saved file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Inquisitor10.ReadFile;
using Inquisitor10.Settings;
using Inquisitor10.VALVIRO.Aqualogger;
using Inquisitor10.VALVIRO.USI;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Inquisitor10.VALVIRO
{
    /// <summary>
    /// The VALVIRO service report: engineer, service date and comments, the device settings (edited
    /// with the device's own editor), then a PDF of the cover page, the comments, the settings, the
    /// daily report and the graphs.
    /// </summary>
    public class ConfigureValviroReport : Form
    {
        private readonly FileType fileType;
        private readonly Report reportDaily;
        private readonly Graph graph;
        private readonly DeviceSettings deviceSettings;
        /// <summary>
        /// Holds the comments in the order they were added, which is the order they are printed.
        /// </summary>
        private readonly BindingList<ServiceComment> serviceComments = new BindingList<ServiceComment>();

        private Label lbEngineer;
        private TextBox tbEngineer;
        private Label lbServiceDate;
        private DateTimePicker dtServiceDate;
        private Label lbComments;
        private ListBox lbxComments;
        private Label lbTitle;
        private TextBox tbTitle;
        private Label lbComment;
        private TextBox tbComment;
        private Button btAddComment;
        private Button btRemoveComment;
        private Button btSettings;
        private Button btPdf;
        private Button btClose;

        public ConfigureValviroReport(FileType fileType, Report reportDaily, Graph graph, DeviceSettings deviceSettings)
        {
            InitializeComponent();
            this.fileType = fileType;
            this.reportDaily = reportDaily;
            this.graph = graph;
            this.deviceSettings = deviceSettings;
            // The list box shows each comment's Title, but its items are still the ServiceComment
            // objects, which the remove handler casts back.
            lbxComments.DisplayMember = "Title";
            lbxComments.DataSource = serviceComments;
            // Only the Aqualogger header and the USI Flow configuration have an editor.
            btSettings.Enabled = (fileType == FileType.Aqualogger && deviceSettings is DeviceSettingsAqualogger)
                || (fileType == FileType.UsiFlow && deviceSettings is DeviceSettingsUsiFlow);
        }

        private void BtAddComment_Click(object sender, EventArgs e)
        {
            // Adds whatever is typed, empty title or text included, then clears both boxes for the
            // next entry.
            serviceComments.Add(new ServiceComment { Title = tbTitle.Text, Comment = tbComment.Text });
            tbTitle.Clear();
            tbComment.Clear();
        }

        private void BtRemoveComment_Click(object sender, EventArgs e)
        {
            // With nothing selected, as when the list is empty, the click does nothing; removing
            // from the bound list also drops the row from the list box.
            if (lbxComments.SelectedItem != null)
            {
                serviceComments.Remove((ServiceComment)lbxComments.SelectedItem);
            }
        }

        /// <summary>
        /// Both editors write into the settings and rebuild their categories when saved.
        /// </summary>
        private void BtSettings_Click(object sender, EventArgs e)
        {
            // The constructor enables this button only when fileType and the runtime type of the
            // settings agree, which is what lets the casts in both branches succeed.
            if (fileType == FileType.Aqualogger)
            {
                using (var form = new EnterHeader((DeviceSettingsAqualogger)deviceSettings))
                {
                    form.ShowDialog(this);
                }
            }
            else if (fileType == FileType.UsiFlow)
            {
                using (var form = new USILevelSetings((DeviceSettingsUsiFlow)deviceSettings))
                {
                    form.UpdateFields();
                    form.ShowDialog(this);
                }
            }
        }

        private void BtPdf_Click(object sender, EventArgs e)
        {
            // Example: site full name "Aqua 8" and a service date of the first day of a month give
            // "Service Report - Aqua 8 - " followed by the date as yyyy-MM-dd and ".pdf". The
            // dialog may change the name and returns it through ref.
            var fileName = "Service Report - " + Configuration.Site.SiteFullName + " - " + dtServiceDate.Value.ToString("yyyy-MM-dd") + ".pdf";
            if (Toolbox.OpenPdfSaveDialog(Configuration.FilesDirectory, ref fileName))
            {
                // Nothing is written or opened when the dialog returns false; the file is opened
                // only after it has been saved.
                WriteServiceReport(fileName);
                PdfSharpBridge.OpenPdf(fileName);
            }
        }

        /// <summary>
        /// Writes the service report. Print keeps its paging position between calls, so it is reset
        /// before each part.
        /// </summary>
        internal void WriteServiceReport(string fileName)
        {
            using (var pdfDocument = new PdfDocument())
            {
                PdfPage page = pdfDocument.AddPage();
                var firstPage = new FirstPageDimension(XGraphics.FromPdfPage(page), new SizeF(21f, 29.7f), 72);
                Print.DrawValviroFirstPage(firstPage, Configuration.Site, tbEngineer.Text, dtServiceDate.Value.ToString("dd MMMM yyyy"));

                // The number of comment pages is known only once they are drawn, so each page shows
                // its own number as the total.
                Print.Reset();
                // The comments are copied to an array for paging, and start, passed by ref,
                // carries where the previous page stopped.
                var comments = serviceComments.ToArray();
                int start = 0;
                int commentPage = 1;
                PageDimension pageDimension = PageDimension.AddA4Page(pdfDocument);
                Print.DrawServiceCommentsHeader(pageDimension, Configuration.Site, commentPage, commentPage);
                // Each true return means comments remain, so another page and its header are added
                // before the next call. An empty list still yields one header page, drawn before
                // the loop.
                while (Print.PrintServiceComment(pageDimension, comments, ref start))
                {
                    commentPage++;
                    pageDimension = PageDimension.AddA4Page(pdfDocument);
                    Print.DrawServiceCommentsHeader(pageDimension, Configuration.Site, commentPage, commentPage);
                }

                // Each call fills a new page and says whether another one follows.
                Print.Reset();
                start = 0;
                // The loop body is empty because each condition call adds and fills a page. The
                // page added for the call that returns false stays in the document, so the
                // settings take at least one page.
                while (Print.DrawValviroSettings(PageDimension.AddA4Page(pdfDocument), deviceSettings, Configuration.Site, ref start))
                {
                }

                Print.Reset();
                // The grid is taken from the Report control as it stands, so its current rows and
                // columns are what is printed.
                while (Print.DrawDataGridView1(PageDimension.AddA4Page(pdfDocument), reportDaily.GetDataGridView(), ReportTypes.Daily, Configuration.Site, true))
                {
                }

                Print.Reset();
                Chart[] charts = graph.GetCharts();
                // One chart goes on a single page. Any other count, zero included, goes through
                // the multi-chart loop, which adds at least one page.
                if (charts.Length == 1)
                {
                    Print.DrawSingleChart(PageDimension.AddA4Page(pdfDocument), charts[0], Configuration.Site);
                }
                else
                {
                    while (Print.DrawMultipleCharts(PageDimension.AddA4Page(pdfDocument), charts, Configuration.Site, true))
                    {
                    }
                }

                // Saved before the using block disposes the document.
                pdfDocument.Save(fileName);
            }
        }

        /// <summary>
        /// Lays out the controls and wires each button's Click. Close has no handler; as
        /// CancelButton with DialogResult.Cancel it closes the form when the form is shown as a
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            lbEngineer = new Label();
            tbEngineer = new TextBox();
            lbServiceDate = new Label();
            dtServiceDate = new DateTimePicker();
            lbComments = new Label();
            lbxComments = new ListBox();
            lbTitle = new Label();
            tbTitle = new TextBox();
            lbComment = new Label();
            tbComment = new TextBox();
            btAddComment = new Button();
            btRemoveComment = new Button();
            btSettings = new Button();
            btPdf = new Button();
            btClose = new Button();
            SuspendLayout();

            lbEngineer.AutoSize = true;
            lbEngineer.Location = new Point(12, 15);
            lbEngineer.Name = "lbEngineer";
            lbEngineer.Text = "Engineer";

            tbEngineer.Location = new Point(110, 12);
            tbEngineer.Name = "tbEngineer";
            tbEngineer.Size = new Size(250, 20);
            tbEngineer.TabIndex = 0;

            lbServiceDate.AutoSize = true;
            lbServiceDate.Location = new Point(12, 45);
            lbServiceDate.Name = "lbServiceDate";
            lbServiceDate.Text = "Service date";

            dtServiceDate.Location = new Point(110, 42);
            dtServiceDate.Name = "dtServiceDate";
            dtServiceDate.Size = new Size(250, 20);
            dtServiceDate.TabIndex = 1;

            lbComments.AutoSize = true;
            lbComments.Location = new Point(12, 80);
            lbComments.Name = "lbComments";
            lbComments.Text = "Service comments";

            lbxComments.Location = new Point(12, 100);
            lbxComments.Name = "lbxComments";
            lbxComments.Size = new Size(200, 186);
            lbxComments.TabIndex = 2;

            lbTitle.AutoSize = true;
            lbTitle.Location = new Point(225, 100);
            lbTitle.Name = "lbTitle";
            lbTitle.Text = "Title";

            tbTitle.Location = new Point(225, 118);
            tbTitle.Name = "tbTitle";
            tbTitle.Size = new Size(320, 20);
            tbTitle.TabIndex = 3;

            lbComment.AutoSize = true;
            lbComment.Location = new Point(225, 145);
            lbComment.Name = "lbComment";
            lbComment.Text = "Comment";

            tbComment.Location = new Point(225, 163);
            tbComment.Multiline = true;
            tbComment.Name = "tbComment";
            tbComment.ScrollBars = ScrollBars.Vertical;
            tbComment.Size = new Size(320, 90);
            tbComment.TabIndex = 4;

            btAddComment.Location = new Point(225, 259);
            btAddComment.Name = "btAddComment";
            btAddComment.Size = new Size(80, 27);
            btAddComment.TabIndex = 5;
            btAddComment.Text = "Add";
            btAddComment.Click += BtAddComment_Click;

            btRemoveComment.Location = new Point(311, 259);
            btRemoveComment.Name = "btRemoveComment";
            btRemoveComment.Size = new Size(80, 27);
            btRemoveComment.TabIndex = 6;
            btRemoveComment.Text = "Remove";
            btRemoveComment.Click += BtRemoveComment_Click;

            btSettings.Location = new Point(12, 305);
            btSettings.Name = "btSettings";
            btSettings.Size = new Size(150, 27);
            btSettings.TabIndex = 7;
            btSettings.Text = "Device settings...";
            btSettings.Click += BtSettings_Click;

            btPdf.Location = new Point(170, 305);
            btPdf.Name = "btPdf";
            btPdf.Size = new Size(150, 27);
            btPdf.TabIndex = 8;
            btPdf.Text = "Service report PDF...";
            btPdf.Click += BtPdf_Click;

            btClose.DialogResult = DialogResult.Cancel;
            btClose.Location = new Point(465, 305);
            btClose.Name = "btClose";
            btClose.Size = new Size(80, 27);
            btClose.TabIndex = 9;
            btClose.Text = "Close";

            CancelButton = btClose;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(557, 344);
            Controls.Add(lbEngineer);
            Controls.Add(tbEngineer);
            Controls.Add(lbServiceDate);
            Controls.Add(dtServiceDate);
            Controls.Add(lbComments);
            Controls.Add(lbxComments);
            Controls.Add(lbTitle);
            Controls.Add(tbTitle);
            Controls.Add(lbComment);
            Controls.Add(tbComment);
            Controls.Add(btAddComment);
            Controls.Add(btRemoveComment);
            Controls.Add(btSettings);
            Controls.Add(btPdf);
            Controls.Add(btClose);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfigureValviroReport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "VALVIRO Service Report";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
