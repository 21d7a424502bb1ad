using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inquisitor10.License;
using PdfSharp.Pdf;

namespace Inquisitor10
{
    /// <summary>
    /// The table of the Daily and Detailed tabs. The group list shows or hides the columns of the
    /// measures of each group; the grid holds the rows within the date range and, under an
    /// expired licence, none recorded after the expiry date.
    /// </summary>
    public partial class Report : UserControl, IShowReport
    {
        /// <summary>
        /// Group title to the titles of its measures; built once from the detailed report and
        /// shared by both reports.
        /// </summary>
        private static readonly Dictionary<string, List<string>> groupCollection = new Dictionary<string, List<string>>();

        /// <summary>
        /// Measure title to the names of the grid columns that show it.
        /// </summary>
        private readonly Dictionary<string, List<string>> measureColumns = new Dictionary<string, List<string>>();
        private DataTable table = new DataTable();
        private bool daily;
        private DateTime start = DateTime.MinValue;
        private DateTime end = DateTime.MaxValue;
        private LicenseSettings license;

        public Report()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A measure without a group title forms a group of its own.
        /// </summary>
        public void BuildGroupList(DetailedReport detailedReport)
        {
            groupCollection.Clear();
            foreach (var measure in detailedReport.Measures)
            {
                var group = measure.GroupTitle == "" ? measure.Title : measure.GroupTitle;
                if (!groupCollection.ContainsKey(group))
                    groupCollection.Add(group, new List<string>());
                groupCollection[group].Add(measure.Title);
            }
        }

        /// <summary>
        /// One row a day; min/avg/max or start/end/difference for each measure.
        /// </summary>
        public void AssignReport(DailyReport dailyReport, string[] groups, DateTime start, DateTime end)
        {
            daily = true;
            var columns = new List<Tuple<string, string, SortedList<DateTime, double>, bool>>();
            foreach (var report in dailyReport.Reports)
            {
                var minAvgMax = report as SummaryReportMinAvgMax;
                var difference = report as SummaryReportDifference;
                if (minAvgMax != null)
                {
                    columns.Add(Tuple.Create(report.Title, report.Title + " Min", minAvgMax.Minimum, report.DefaultReportVisibility));
                    columns.Add(Tuple.Create(report.Title, report.Title + " Avg", minAvgMax.Average, report.DefaultReportVisibility));
                    columns.Add(Tuple.Create(report.Title, report.Title + " Max", minAvgMax.Maximum, report.DefaultReportVisibility));
                }
                else if (difference != null)
                {
                    columns.Add(Tuple.Create(report.Title, report.Title + " Start", difference.ValueAtStart, report.DefaultReportVisibility));
                    columns.Add(Tuple.Create(report.Title, report.Title + " End", difference.ValueAtEnd, report.DefaultReportVisibility));
                    columns.Add(Tuple.Create(report.Title, report.Title + " Difference", difference.Difference, report.DefaultReportVisibility));
                }
            }
            Fill(columns, groups, "yyyy-MM-dd", start, end);
        }

        /// <summary>
        /// One row for each time that any measure has a value, one column for each measure.
        /// </summary>
        public void AssignReport(DetailedReport detailedReport, string[] groups, DateTime start, DateTime end)
        {
            daily = false;
            var columns = new List<Tuple<string, string, SortedList<DateTime, double>, bool>>();
            foreach (var measure in detailedReport.Measures)
                columns.Add(Tuple.Create(measure.Title, measure.Title, measure.Values, measure.DefaultReportVisibility));
            Fill(columns, groups, "yyyy-MM-dd HH:mm:ss", start, end);
        }

        public DataGridView GetDataGridView()
        {
            return dataGridView1;
        }

        /// <summary>
        /// Shows or hides every column of the measure with that title.
        /// </summary>
        public void ChangeColumnVisibility(string columnTitle, bool visible)
        {
            List<string> names;
            if (measureColumns.TryGetValue(columnTitle, out names))
                foreach (var name in names)
                    dataGridView1.Columns[name].Visible = visible;
        }

        public void SetDateRange(DateTime start, DateTime end)
        {
            this.start = start;
            this.end = end;
            ApplyFilter();
        }

        public void SetLicense(LicenseSettings license)
        {
            this.license = license;
            ApplyFilter();
        }

        public int GetNumberOfPage()
        {
            return Print.GetNumberOfPageForReport(dataGridView1);
        }

        /// <summary>
        /// Each column is (measure title, column name, values by time, visible at first).
        /// </summary>
        private void Fill(List<Tuple<string, string, SortedList<DateTime, double>, bool>> columns, string[] groups, string dateFormat, DateTime start, DateTime end)
        {
            table = new DataTable();
            measureColumns.Clear();
            dataGridView1.DataSource = null;
            dataGridView1.Columns.Clear();

            table.Columns.Add("Date", typeof(DateTime));
            var dateColumn = AddGridColumn("Date", dateFormat, true);
            dateColumn.Frozen = true;
            dateColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dateColumn.Width = 130;
            var rows = new SortedList<DateTime, DataRow>();
            foreach (var column in columns)
            {
                table.Columns.Add(column.Item2, typeof(double));
                AddGridColumn(column.Item2, "0.###", column.Item4);
                if (!measureColumns.ContainsKey(column.Item1))
                    measureColumns.Add(column.Item1, new List<string>());
                measureColumns[column.Item1].Add(column.Item2);

                foreach (var value in column.Item3)
                {
                    DataRow row;
                    if (!rows.TryGetValue(value.Key, out row))
                    {
                        row = table.NewRow();
                        row[0] = value.Key;
                        rows.Add(value.Key, row);
                    }
                    row[column.Item2] = value.Value;
                }
            }
            foreach (var row in rows.Values)
                table.Rows.Add(row);
            dataGridView1.DataSource = table.DefaultView;

            // A group is ticked when one of its measures is shown; ticking shows them all.
            clbGroups.ItemCheck -= ClbGroups_ItemCheck;
            clbGroups.Items.Clear();
            foreach (var group in groups)
            {
                List<string> titles;
                bool shown = groupCollection.TryGetValue(group, out titles)
                    && titles.Exists(t => measureColumns.ContainsKey(t) && dataGridView1.Columns[measureColumns[t][0]].Visible);
                clbGroups.Items.Add(group, shown);
            }
            clbGroups.ItemCheck += ClbGroups_ItemCheck;

            SetDateRange(start, end);
        }

        private DataGridViewColumn AddGridColumn(string name, string format, bool visible)
        {
            var column = new DataGridViewTextBoxColumn { Name = name, HeaderText = name, DataPropertyName = name, Visible = visible };
            column.DefaultCellStyle.Format = format;
            dataGridView1.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Keeps the rows within the date range; under an expired licence, also none after the
        /// expiry date (for the daily rows, no day that ends after it).
        /// </summary>
        private void ApplyFilter()
        {
            var last = end;
            if (license != null && license.GetLicenseStatus() == LicenseStatus.Expired)
            {
                var limit = daily ? license.ExpiryDate.AddDays(-1) : license.ExpiryDate;
                if (limit < last)
                    last = limit;
            }
            table.DefaultView.RowFilter = string.Format(CultureInfo.InvariantCulture,
                "Date >= #{0:MM/dd/yyyy HH:mm:ss}# AND Date <= #{1:MM/dd/yyyy HH:mm:ss}#", start, last);
        }

        private void ClbGroups_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            List<string> titles;
            if (groupCollection.TryGetValue((string)clbGroups.Items[e.Index], out titles))
                foreach (var title in titles)
                    ChangeColumnVisibility(title, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Prints the grid as shown (visible columns, rows in range) on A4 pages, as the Graph tab
        /// prints its charts.
        /// </summary>
        private void BtPdf_Click(object sender, EventArgs e)
        {
            var reportType = daily ? ReportTypes.Daily : ReportTypes.Detailed;
            var fileName = reportType + " Report - " + Configuration.Site.SiteFullName + " - " + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
            Print.Reset();

            if (Toolbox.OpenPdfSaveDialog(Configuration.FilesDirectory, ref fileName))
            {
                using (var pdfDocument = new PdfDocument())
                {
                    while (Print.DrawDataGridView1(PageDimension.AddA4Page(pdfDocument), dataGridView1, reportType, Configuration.Site, true))
                    {
                    }

                    pdfDocument.Save(fileName);
                    PdfSharpBridge.OpenPdf(fileName);
                }
            }
        }

        /// <summary>
        /// Writes the grid as shown: the visible columns and the rows in range, as formatted.
        /// </summary>
        private void BtCsv_Click(object sender, EventArgs e)
        {
            var fileName = (daily ? ReportTypes.Daily : ReportTypes.Detailed) + " Report - " + Configuration.Site.SiteFullName + " - " + DateTime.Now.ToString("yyyy-MM-dd") + ".csv";

            if (Toolbox.OpenCsvSaveDialog(Configuration.FilesDirectory, ref fileName))
            {
                var columns = dataGridView1.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
                var lines = new List<string> { string.Join(",", columns.Select(c => c.HeaderText)) };
                foreach (DataGridViewRow row in dataGridView1.Rows)
                    lines.Add(string.Join(",", columns.Select(c => row.Cells[c.Index].FormattedValue)));
                File.WriteAllLines(fileName, lines);
            }
        }
    }
}
