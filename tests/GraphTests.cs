using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inquisitor10.License;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;

namespace Inquisitor10
{
    /// <summary>
    /// The Graph tab and the exports: charts of the shown measures within the dates, their A4 pages
    /// as PDF and as printed, and the report grid's pages.
    /// </summary>
    [TestClass]
    public class GraphTests
    {
        private static readonly DateTime Day1 = new DateTime(2015, 1, 1);

        /// <summary>
        /// Hourly values over four days for each title; measures named "hidden" are shown neither in
        /// graphs nor in reports.
        /// </summary>
        private static DetailedReport Detailed(params string[] titles)
        {
            var detailed = new DetailedReport();
            foreach (var title in titles)
            {
                var measure = new Measure(Processors.MinAvgMax, title, !title.StartsWith("hidden"), !title.StartsWith("hidden"));
                for (int h = 0; h < 96; h++)
                    measure.AddValue(Day1.AddHours(h), h);
                detailed.Measures.Add(measure);
            }
            return detailed;
        }

        /// <summary>
        /// Pages drawn the way the PDF buttons draw them: a new page while the drawing says more remain.
        /// </summary>
        private static int Pages(Func<PageDimension, bool> draw)
        {
            Print.Reset();
            using (var document = new PdfDocument())
            {
                do
                {
                    PdfPage page = document.AddPage();
                    var pageDimension = new PageDimension(new SizeF(21f, 29.7f), 72, page.Width.Point / page.Width.Inch, XGraphics.FromPdfPage(page));
                    if (!draw(pageDimension))
                        break;
                } while (true);
                return document.PageCount;
            }
        }

        [TestMethod]
        public void GraphPdfHasAChartPerShownMeasureFourAPage()
        {
            var detailed = Detailed("a", "b", "hidden", "c", "d", "e");
            using (var form = new Form())
            {
                var graph = new Graph();
                form.Controls.Add(graph);
                graph.AssignReport(detailed, detailed.Measures.Select(m => m.Title).ToArray(), Day1, DateTime.Now);
                graph.SetDateRange(Day1.AddDays(1), Day1.AddDays(2).AddSeconds(-1));

                var charts = graph.GetCharts();
                Assert.AreEqual(5, charts.Length);
                Assert.AreEqual(24, charts[0].Series[0].Points.Count);
                Assert.AreEqual(Day1.AddDays(1).ToOADate(), charts[0].Series[0].Points[0].XValue);
                var site = new ConfigurationSite("site", "id");
                Assert.AreEqual(2, Pages(p => Print.DrawMultipleCharts(p, charts, site, true)));

                // A page's four charts stand one under the other, a fifth of the content apart: the
                // bottom of each image (after the logo's) is the last number of its placement.
                Print.Reset();
                using (var document = new PdfDocument())
                using (var stream = new MemoryStream())
                {
                    PageDimension pageDimension = PageDimension.AddA4Page(document);
                    Print.DrawMultipleCharts(pageDimension, charts, site, true);
                    document.Save(stream, false);
                    var bottoms = ContentReader.ReadContent(PdfReader.Open(stream, PdfDocumentOpenMode.Import).Pages[0]).OfType<COperator>()
                        .Where(o => o.OpCode.Name == "cm").Skip(1).Select(o => o.Operands[5] is CReal ? ((CReal)o.Operands[5]).Value : ((CInteger)o.Operands[5]).Value).ToArray();
                    Assert.AreEqual(4, bottoms.Length);
                    for (int i = 1; i < 4; i++)
                        Assert.AreEqual(pageDimension.Content.Height / 5, bottoms[i - 1] - bottoms[i], 0.01);
                }

                // No value recorded after an expired licence's date is drawn.
                graph.SetLicense(new LicenseSettings { ExpiryDate = Day1.AddHours(30) });
                Assert.AreEqual(7, charts[0].Series[0].Points.Count);
            }
        }

        /// <summary>
        /// Print preview: the same page is drawn on the print graphics, and the second page ends the job.
        /// </summary>
        [TestMethod]
        public void PrintPageDrawsTheChartPageOnThePrinterGraphics()
        {
            var detailed = Detailed("a", "b", "c", "d", "e");
            using (var form = new Form())
            using (var bitmap = new Bitmap(827, 1169))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                var graph = new Graph();
                form.Controls.Add(graph);
                graph.AssignReport(detailed, detailed.Measures.Select(m => m.Title).ToArray(), Day1, Day1.AddDays(4));
                Configuration.Site = new ConfigurationSite("site", "id");
                var printPage = typeof(Graph).GetMethod("PrintDocument1_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic);
                Print.Reset();

                graphics.Clear(Color.White);
                var e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
                printPage.Invoke(graph, new object[] { null, e });
                Assert.IsTrue(e.HasMorePages);
                // The first chart's curve, a fifth of the way down the page.
                Assert.IsTrue(Enumerable.Range(250, 150).Any(y => bitmap.GetPixel(413, y).B > bitmap.GetPixel(413, y).R + 50));

                e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), null);
                printPage.Invoke(graph, new object[] { null, e });
                Assert.IsFalse(e.HasMorePages);
            }
        }

        /// <summary>
        /// Daily report: six shown columns of 40 days give two sheets; the hidden last columns give none.
        /// </summary>
        [TestMethod]
        public void ReportPdfHasASheetPerBlockOfShownColumnsAndRows()
        {
            var detailed = Detailed("a", "b", "hidden");
            for (int h = 96; h < 40 * 24; h += 24)
                detailed.Measures[0].AddValue(Day1.AddHours(h), h);
            using (var form = new Form())
            {
                var report = new Report();
                form.Controls.Add(report);
                report.BuildGroupList(detailed);
                report.AssignReport(DailyReport.Build(detailed), new[] { "a", "b", "hidden" }, Day1, Day1.AddDays(40));

                var grid = report.GetDataGridView();
                Assert.AreEqual(40, grid.Rows.Count);
                Assert.AreEqual(2, report.GetNumberOfPage());
                Assert.AreEqual(2, Pages(p => Print.DrawDataGridView1(p, grid, ReportTypes.Daily, new ConfigurationSite("site", "id"), true)));
            }
        }
    }
}
