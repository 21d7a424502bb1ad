using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using Inquisitor10.License;


namespace Inquisitor10
{
    /// <summary>
    /// A class that handles the graphical presentation of reports.
    /// </summary>
    /// <remarks>
    /// It is highly dependent on PdfSharp, the MS Charting dll,
    /// and Inquisitor's InqFile and NORROTIA's Configuration library.
    /// </remarks>
    public partial class Graph : UserControl
    {
        public Graph()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Assign the specified detailed report and charts to the ChartsWrapper.
        /// </summary>
        /// <param name="detailedReport"></param>
        /// <param name="titles"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void AssignReport(DetailedReport detailedReport, string[] titles, DateTime start, DateTime end)
        {
            chartsWrapper1.AssignReport(detailedReport, titles, start, end);
        }

        /// <summary>
        /// Return all charts contained.
        /// </summary>
        /// <returns></returns>
        public Chart[] GetCharts()
        {
            return chartsWrapper1.GetCharts();
        }

        /// <summary>
        /// Return the number of pages necessary to print all graph.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfPages()
        {
            int numberOfPages = Print.GetNumberOfPageForMultipleGraph(GetCharts());
            
            return numberOfPages;
        }

        /// <summary>
        /// Set the x bounds of charts to the specified dates.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void SetDateRange(DateTime start, DateTime end)
        {
            chartsWrapper1.SetDateRange(start, end);
        }

        /// <summary>
        /// Assign the license settings.
        /// </summary>
        /// <remarks>
        /// If the licence expired disable printing.
        /// </remarks>
        /// <param name="license"></param>
        public void SetLicense(LicenseSettings license)
        {
            // Only an expired licence disables export; every other status re-enables both buttons,
            // so calling this again after a licence change restores them.
            btPdf.Enabled = btPrint.Enabled = !(license.GetLicenseStatus() == LicenseStatus.Expired);

            chartsWrapper1.SetLicense(license);
        }
        
        private void BtPdf_Click(object sender, EventArgs e)
        {
            var fileName = "Graph Report - " + Configuration.Site.SiteFullName + " - " + DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
            // Print keeps its position across DrawMultipleCharts calls, so resetting first makes
            // each export begin with the first chart.
            Print.Reset();
            
            // Returns false when the user cancels, and may replace fileName with the chosen path.
            if (Toolbox.OpenPdfSaveDialog(Configuration.FilesDirectory, ref fileName))
            {
                using (var pdfDocument = new PdfDocument())
                {
                    PdfPage page = pdfDocument.AddPage();
                    // Points per inch, which is 72 for any PDF page whatever its size.
                    double wFactor = page.Width.Point / page.Width.Inch;
                    var pageDimension = new PageDimension(new SizeF(21f, 29.7f), 72, wFactor, XGraphics.FromPdfPage(page));
                    
                    // True means charts remain; each further page needs its own XGraphics before
                    // drawing continues.
                    while (Print.DrawMultipleCharts(pageDimension, chartsWrapper1.GetCharts(), Configuration.Site, true))
                    {
                        page = pdfDocument.AddPage();
                        pageDimension = new PageDimension(new SizeF(21f, 29.7f), 72, wFactor, XGraphics.FromPdfPage(page));
                    }
                    
                    pdfDocument.Save(fileName);
                    
                    // Opens the saved file in the default PDF viewer, so it must follow Save.
                    PdfSharpBridge.OpenPdf(fileName);
                }
            }
        }
        
        private void BtPrint_Click(object sender, EventArgs e)
        {
            Print.Reset();
            printDocument1.DocumentName = "Graph Report - " + Configuration.Site.SiteFullName + " - " +
                                          DateTime.Now.ToString("yyyy-MM-dd") + ".pdf";
            printPreviewDialog1.Document = printDocument1;
            printPreviewDialog1.ClientSize = new Size(1024, 900);
            printPreviewDialog1.DesktopLocation = new Point(0, 0);
            printPreviewDialog1.ShowDialog();
        }
        
        private void PrintDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            var graphics = XGraphics.FromGraphics(e.Graphics, new XSize(e.PageBounds.Width, e.PageBounds.Height));
            // PageBounds is in hundredths of an inch and 8.2677 is the A4 width in inches (21 /
            // 2.54), so an 827-wide page gives about 100 units per inch.
            double wFactor = e.PageBounds.Width / 8.26771653543307;
            var pageDimension = new PageDimension(new SizeF(21f, 29.7f), 100, wFactor, graphics);
            
            if (Print.DrawMultipleCharts(pageDimension, chartsWrapper1.GetCharts(), Configuration.Site, true))
            {
                // Makes the print system raise PrintPage again for the remaining charts; left
                // false, the job ends.
                e.HasMorePages = true;
            }
            graphics.DrawOn(e.Graphics, e.PageBounds);
        }
    }
}
