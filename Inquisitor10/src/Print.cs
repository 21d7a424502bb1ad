/*
 * Lays out PDF report pages with PdfSharp: a grid copied from a DataGridView, charts rendered to
 * bitmaps, a device settings listing, service comment pages and a title page. Each multi-page
 * method draws one page onto the PageDimension's XGraphics and returns true while more remains, so
 * the caller creates pages and calls it until it returns false. Progress between calls lives in
 * static fields: current page, first row and column, first chart, and the resume line of a cut
 * comment. Methods that work through lists of entries also take a ref start index. Reset puts the
 * static position back, so one report's progress does not carry into the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Inquisitor10.Settings;
using Inquisitor10.VALVIRO;
using PdfSharp.Drawing;

namespace Inquisitor10
{
    /// <summary>
    /// All members and positions are static, so only one report can be paged at a time;
    /// interleaving two would mix their positions.
    /// </summary>
    static class Print
    {
        /// <summary>
        /// 1-based page number shown in headers and footers. Grid and chart paging both use it, and
        /// it is advanced only while below the page total.
        /// </summary>
        private static int currentPageInReport = 1;
        /// <summary>
        /// Data columns per grid page, not counting the date column drawn at the left of every
        /// page.
        /// </summary>
        private static int numberOfColumnPerPage = 6;
        /// <summary>
        /// Grid rows per page; the content height is split into this many slots plus two for the
        /// two-slot-tall column headers.
        /// </summary>
        private static int numberOfLinePerPage = 31;
        /// <summary>
        /// Index of the first grid column of the current page. Reset sets it to 1 because column 0
        /// holds the dates, which are drawn on every page.
        /// </summary>
        private static int startColumn = 0;
        /// <summary>
        /// Index of the first chart on the current page; it moves by four per page.
        /// </summary>
        private static int startGraph = 0;
        /// <summary>
        /// Index of the first grid row of the current page; it moves by numberOfLinePerPage once
        /// every column band of that row band is drawn.
        /// </summary>
        private static int startLine = 0;
        /// <summary>
        /// Lines of the service comment at start that earlier pages already hold.
        /// </summary>
        private static int startCommentLine = 0;

        /// <summary>
        /// Draws one grid page and moves the static position on, running across the columns first.
        /// With 13 visible columns (12 besides dates) and 40 rows, pages show columns 1–6 then 7–12
        /// of rows 0–30, then the same two bands for rows 31–39: four pages in all. Returns false
        /// when no further columns or rows remain.
        /// </summary>
        public static bool DrawDataGridView1(PageDimension pageDimension, DataGridView dgv, ReportTypes reportType, ConfigurationSite site, bool drawFooter)
        {
            bool pageLeft = false;
            SizeF sizeCell = new SizeF(0, 0);
            // Seven equal widths, one for dates and six for data; with 700 points of content each
            // cell is 100 wide.
            sizeCell.Width = pageDimension.Content.Width / (numberOfColumnPerPage + 1);
            sizeCell.Height = pageDimension.Content.Height / (numberOfLinePerPage + 2);
            int columnNumber = NumberOfDisplayedColumn(dgv);
            int totalNumberOfPage = GetNumberOfPageForReport(dgv);

            PreparePage(pageDimension, reportType + " Report", totalNumberOfPage, site);
            DrawDailyReport(pageDimension, dgv, numberOfColumnPerPage, sizeCell, numberOfLinePerPage);
            if (drawFooter)
            {
                DrawFooter(pageDimension, currentPageInReport, totalNumberOfPage);
            }

            // The page counter never passes the computed total.
            if (currentPageInReport < totalNumberOfPage)
            {
                currentPageInReport++;
                pageLeft = true;
            }
            // startColumn has already been pushed past hidden columns by DrawDailyReport, so this
            // test looks for a visible column from the real next one on.
            if (dgv.Columns.Cast<DataGridViewColumn>().Skip(numberOfColumnPerPage + startColumn).Any(c => c.Visible))
            {
                pageLeft = true;
                startColumn = startColumn + numberOfColumnPerPage;
            }
            else
            {
                // With no further visible column, the next page starts the next band of rows at
                // column 1, just right of the dates.
                if (numberOfLinePerPage + startLine < dgv.Rows.Count)
                {
                    pageLeft = true;
                    startLine = startLine + numberOfLinePerPage;
                    startColumn = 1;
                }
            }

            return pageLeft;
        }

        /// <summary>
        /// Draws comments from index start down to the content's bottom and leaves start at the
        /// first entry not wholly drawn; returns true while entries remain for another page, where
        /// a cut entry goes on from its next line.
        /// </summary>
        public static bool PrintServiceComment(PageDimension pageDimension, ServiceComment[] equipments, ref int start)
        {
            bool pageExist = false;
            // Only the logo is drawn here; the header comes from DrawServiceCommentsHeader, which
            // takes the page numbers from the caller.
            DrawLogo(pageDimension);
            float currentY = pageDimension.Content.Top;
            int lineNumber = 0;
            while (start < equipments.Length)
            {
                XSize sizeTitle = pageDimension.Gfx.MeasureString(equipments[start].Title, pageDimension.FontEquipmentTitle);
                if (!DrawCommentLine(pageDimension, equipments[start].Title, pageDimension.FontEquipmentTitle, sizeTitle.Height, ref currentY, ref lineNumber))
                    return true;

                // Normalising Windows line ends lets both \r\n and \n split paragraphs. Blank
                // paragraphs are dropped and get no line number.
                String[] eachLine = equipments[start].Comment.Replace("\r\n", "\n").Split('\n');
                foreach (String line in eachLine)
                {
                    if (line != string.Empty)
                    {
                        String[] eachWord = line.Split(' ');
                        StringBuilder currentLine = new StringBuilder();
                        for (int i = 0; i < eachWord.Length; i++)
                        {
                            // Measures the line as it would be with the next word added; the
                            // leading space is included even for the first word.
                            sizeTitle = pageDimension.Gfx.MeasureString(currentLine.ToString() + " " + eachWord[i], pageDimension.FontEquipment);
                            // If the next word would pass the content width, the line so far is
                            // drawn and that word starts a new line.
                            if (sizeTitle.Width > pageDimension.Content.Width)
                            {
                                if (!DrawCommentLine(pageDimension, currentLine.ToString(), pageDimension.FontEquipment, sizeTitle.Height, ref currentY, ref lineNumber))
                                    return true;
                                currentLine.Clear();
                            }
                            currentLine.Append(eachWord[i] + ' ');
                        }
                        // Draws the paragraph's remaining words, which still end in a trailing
                        // space.
                        if (!DrawCommentLine(pageDimension, currentLine.ToString(), pageDimension.FontEquipment, sizeTitle.Height, ref currentY, ref lineNumber))
                            return true;
                    }
                }
                // Two blank lines separate entries, using the height last measured: the body
                // font's unless the entry had no body text.
                currentY = currentY + (float)sizeTitle.Height;
                currentY = currentY + (float)sizeTitle.Height;
                start++;
                // Line counting and the resume point restart for the next entry, since they only
                // apply to an entry cut by a page break.
                lineNumber = 0;
                startCommentLine = 0;
            }

            if (start < equipments.Length)
            {
                pageExist = true;
            }

            return pageExist;
        }

        /// <summary>
        /// Draws one line of a comment entry at currentY, unless an earlier page already holds it
        /// (line below startCommentLine). A line that would pass the content's bottom is not
        /// drawn: it is kept as the next page's first and false is returned.
        /// </summary>
        private static bool DrawCommentLine(PageDimension pageDimension, string text, XFont font, double height, ref float currentY, ref int line)
        {
            if (line++ < startCommentLine)
            {
                return true;
            }
            if (currentY + height > pageDimension.Content.Bottom)
            {
                // line has already been incremented, so line - 1 is the index of the line that did
                // not fit.
                startCommentLine = line - 1;
                return false;
            }
            RectangleF rectangle = new RectangleF(pageDimension.Content.Left, currentY, pageDimension.Content.Width, (float)height);
            pageDimension.Gfx.DrawString(text, font, XBrushes.Black, rectangle, XStringFormats.TopLeft);
            currentY = currentY + (float)height;
            return true;
        }

        public static void DrawServiceCommentsHeader(PageDimension pageDimension, ConfigurationSite site, int totalNumberOfPages, int currentPage)
        {
            DrawHeader(pageDimension, "Service Comments", currentPage, totalNumberOfPages, site);
        }

        public static void DrawFooter(PageDimension pageDimension, int currentPage, int totalNumberOfPages)
        {
            // The footer is outlined and split into sixths: "Report" is centred in the left sixth
            // and "Page: n/total" in the right sixth.
            pageDimension.Gfx.DrawRectangle(XPens.Gray, pageDimension.Footer);
            RectangleF reportFooter = new RectangleF(pageDimension.Footer.Left, pageDimension.Footer.Top, pageDimension.Footer.Width / 6, pageDimension.Footer.Height);
            RectangleF pageFooter = new RectangleF(pageDimension.Footer.Left + pageDimension.Footer.Width * 5 / 6, pageDimension.Footer.Top, pageDimension.Footer.Width / 6, pageDimension.Footer.Height);
            pageDimension.Gfx.DrawString("Report", pageDimension.FontFooter, XBrushes.Black, reportFooter, XStringFormats.Center);
            pageDimension.Gfx.DrawString("Page: " + currentPage + "/" + totalNumberOfPages, pageDimension.FontFooter, XBrushes.Black, pageFooter, XStringFormats.Center);
        }

        /// <summary>
        /// Draws up to four charts on one page and returns true while more remain; 9 charts give 3
        /// pages holding charts 0–3, 4–7 and 8.
        /// </summary>
        public static bool DrawMultipleCharts(PageDimension pageDimension, Chart[] charts, ConfigurationSite site, bool drawFooter)
        {
            bool pageLeft = false;
            int totalNumberOfPageForChart = GetNumberOfPageForMultipleGraph(charts);

            PreparePage(pageDimension, "Graph Report", totalNumberOfPageForChart, site);

            // The screen Graphics only supplies the display DPI. mult turns page units into bitmap
            // pixels at the scale PageDimension sets.
            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            double mult = g.DpiX / pageDimension.Ppi * pageDimension.Mult;

            Rectangle size = new Rectangle();
            size.X = 0;
            size.Y = 0;
            size.Width = (int)(pageDimension.Content.Width * mult);
            // Each chart gets a fifth of the content height and slots are a fifth apart from the
            // top, so the bottom fifth stays empty.
            size.Height = (int)((pageDimension.Content.Height / 5) * mult);

            for (int i = 0; (i + startGraph) < charts.Length && i < 4; i++)
            {
                Bitmap image = new Bitmap(size.Width, size.Height);
                Graphics graph = Graphics.FromImage(image);
                // The chart paints itself into the bitmap through its printing support, and the
                // bitmap is then placed on the PDF page as an image.
                charts[i + startGraph].Printing.PrintPaint(graph, size);

                XImage imageGraph = XImage.FromGdiPlusImage(image);
                pageDimension.Gfx.DrawImage(imageGraph, pageDimension.Content.Left, pageDimension.Content.Top + i * pageDimension.Content.Height / 5);
            }

            if (drawFooter)
            {
                DrawFooter(pageDimension, currentPageInReport, totalNumberOfPageForChart);
            }

            if (currentPageInReport < totalNumberOfPageForChart)
            {
                currentPageInReport++;
                // startGraph moves only when another page follows, so after the last page it stays
                // on that page's first chart until Reset.
                startGraph += 4;
                pageLeft = true;
            }

            return pageLeft;
        }

        public static void DrawReportPageNumber(PageDimension pageDimension, int currentPageNumber, int totalPageNumber)
        {
            // The page number sits in the lower half of the header's left quarter, under the
            // report title.
            float height = pageDimension.Header.Height / 2;
            float width = pageDimension.Header.Width / 4;
            RectangleF pageNumber = new RectangleF(pageDimension.Header.Left, pageDimension.Header.Top + height, width, height);
            // A single-page report shows no page number.
            if (totalPageNumber > 1)
            {
                pageDimension.Gfx.DrawString(currentPageNumber + "/" + totalPageNumber, pageDimension.FontHeader2, XBrushes.Black, pageNumber, XStringFormats.Center);
            }
        }

        /// <summary>
        /// Draws one chart filling the content area; a page total of 1 means the header shows no
        /// number. Unlike DrawMultipleCharts, mult here leaves out pageDimension.Mult.
        /// </summary>
        public static void DrawSingleChart(PageDimension pageDimension, Chart chart, ConfigurationSite site)
        {
            PreparePage(pageDimension, "Graph Report", 1, site);

            Graphics g = Graphics.FromHwnd(IntPtr.Zero);
            double mult = g.DpiX / pageDimension.Ppi;

            Rectangle size = new Rectangle();
            size.X = 0;
            size.Y = 0;
            size.Width = (int)(pageDimension.Content.Width * mult);
            size.Height = (int)(pageDimension.Content.Height * mult);

            Bitmap image = new Bitmap(size.Width, size.Height);
            Graphics graph = Graphics.FromImage(image);
            chart.Printing.PrintPaint(graph, size);

            XImage imageGraph = XImage.FromGdiPlusImage(image);
            pageDimension.Gfx.DrawImage(imageGraph, pageDimension.Content.Left, pageDimension.Content.Top);
        }

        /// <summary>
        /// Title page: the logo is scaled to the footer rectangle's height, and centred lines carry
        /// title, date, site, Id and engineer. The Id line stays empty when the site has no Id.
        /// </summary>
        public static void DrawValviroFirstPage(FirstPageDimension page, ConfigurationSite site, string engineerName, string serviceDate)
        {
            XFont font = new XFont("Verdana", 24 * page.Mult, XFontStyle.BoldItalic);
            DrawImage(page.Gfx, page.Footer, "valviroFirstPageLogo_S.jpg", page.Mult);
            page.Gfx.DrawString("Trade Effluent Service Report", font, XBrushes.Black, page.Line1, XStringFormats.Center);
            page.Gfx.DrawString("Date: " + serviceDate, font, XBrushes.Black, page.Line2, XStringFormats.Center);
            page.Gfx.DrawString("Company: " + site.Site, font, XBrushes.Black, page.Line3, XStringFormats.Center);
            if (!string.IsNullOrEmpty(site.Id))
            {
                page.Gfx.DrawString("Id: " + site.Id, font, XBrushes.Black, page.Line4, XStringFormats.Center);
            }
            page.Gfx.DrawString("Engineer: " + engineerName, font, XBrushes.Black, page.Line5, XStringFormats.Center);
        }

        /// <summary>
        /// Lists settings categories in two half-width columns and returns true while categories
        /// remain. start is the first category to draw and is left at the first one that did not
        /// fit. A page total of 1 is passed, so no page number is shown.
        /// </summary>
        public static bool DrawValviroSettings(PageDimension pageDimension, DeviceSettings settings, ConfigurationSite site, ref int start)
        {
            bool pageLeft = false;

            PreparePage(pageDimension, "Settings", 1, site);

            int numberOfColumn = 0;
            int width = (int)(pageDimension.Content.Width / 2);
            int x = (int)pageDimension.Content.Left;
            float y = pageDimension.Content.Top;
            while (start < settings.Categories.Count)
            {
                XSize sizeTitle = pageDimension.Gfx.MeasureString(settings.Categories[start].Title, pageDimension.FontEquipmentTitle);
                // A category's height is its title plus one line per parameter, all at the title
                // font's height; a 12-high title with 5 parameters needs 72. If that passes the
                // footer top, the second column is begun; if the second column is already in use,
                // the page ends.
                if (y + (sizeTitle.Height * (settings.Categories[start].Parameters.Count + 1)) > pageDimension.Footer.Y)
                {
                    if (numberOfColumn == 0)
                    {
                        numberOfColumn++;
                        x = x + width;
                        y = pageDimension.Content.Top;
                    }
                    else
                    {
                        break;
                    }
                }

                RectangleF rectangleTitle = new RectangleF(x, y, width, (float)sizeTitle.Height);
                pageDimension.Gfx.DrawString(settings.Categories[start].Title, pageDimension.FontEquipmentTitle, XBrushes.Black, rectangleTitle, XStringFormats.TopLeft);
                y += (float)sizeTitle.Height;
                foreach (Setting parameter in settings.Categories[start].Parameters)
                {
                    rectangleTitle = new RectangleF(x, y, width, (float)sizeTitle.Height);
                    pageDimension.Gfx.DrawString(parameter.ToString(), pageDimension.FontEquipment, XBrushes.Black, rectangleTitle, XStringFormats.TopLeft);
                    y = y + (float)sizeTitle.Height;
                }
                // Two blank lines separate categories.
                y = y + (float)sizeTitle.Height;
                y = y + (float)sizeTitle.Height;
                start++;
            }

            if (start < settings.Categories.Count)
            {
                pageLeft = true;
            }

            return pageLeft;
        }

        public static int GetNumberOfPageForMultipleGraph(Chart[] charts)
        {
            // Four charts per page, rounded up; 9 charts give 3.
            return (int)Math.Ceiling(charts.Length / 4.0);
        }

        public static int GetNumberOfPageForReport(System.Windows.Forms.DataGridView dgv)
        {
            // Visible columns minus the date column are taken in sixes, times row bands of
            // numberOfLinePerPage, each rounded up. 13 visible columns and 40 rows give 2 × 2 = 4
            // pages, and a grid with no rows gives 0.
            int numberOfPageForColumn = (int)Math.Ceiling((double)(NumberOfDisplayedColumn(dgv) - 1) / 6);
            int numberOfPageForLine = (int)Math.Ceiling((double)(dgv.Rows.Count) / numberOfLinePerPage);
            int totalNumberOfPage = numberOfPageForColumn * numberOfPageForLine;

            return totalNumberOfPage;
        }

        /// <summary>
        /// Draws the header using the shared currentPageInReport, then the logo into
        /// pageDimension.Logo.
        /// </summary>
        public static void PreparePage(PageDimension pageDimension, string reportTitle, int totalNumberOfPageInReport, ConfigurationSite site)
        {
            DrawHeader(pageDimension, reportTitle, currentPageInReport, totalNumberOfPageInReport, site);
            DrawLogo(pageDimension);
        }

        /// <summary>
        /// Puts every paging position back to the start of a report, ready for its first page.
        /// </summary>
        public static void Reset()
        {
            startColumn = 1;
            startLine = 0;
            currentPageInReport = 1;
            startGraph = 0;
            startCommentLine = 0;
        }

        /// <summary>
        /// Draws text centred in a silver-bordered cell. Text wider than the cell is broken at
        /// spaces into lines filling at most 90% of the width, and the cell height is shared
        /// equally among them: three lines in a 30-high cell get 10 each.
        /// </summary>
        private static void DrawCell(XGraphics gfx, String text, XFont font, RectangleF rectangle)
        {
            gfx.DrawRectangle(XPens.Silver, rectangle);
            XSize textSize = gfx.MeasureString(text, font);
            List<StringBuilder> allLines = new List<StringBuilder>();
            allLines.Add(new StringBuilder());
            if (textSize.Width > rectangle.Width)
            {
                String[] words = text.Split(' ');
                double currentWidth = 0;
                for (int i = 0; i < words.Length; i++)
                {
                    double wordWidth = gfx.MeasureString(words[i] + ' ', font).Width;
                    if (currentWidth + wordWidth > rectangle.Width * 0.9)
                    {
                        allLines.Add(new StringBuilder());
                        currentWidth = 0;
                    }
                    allLines[allLines.Count - 1].Append(words[i] + ' ');
                    currentWidth += wordWidth;
                }
            }
            else
            {
                allLines[allLines.Count - 1].Append(text);
            }

            for (int i = 0; i < allLines.Count; i++)
            {
                RectangleF rect = new RectangleF(rectangle.Left, rectangle.Top + rectangle.Height / allLines.Count * i, rectangle.Width, rectangle.Height / allLines.Count);
                gfx.DrawString(allLines[i].ToString(), font, XBrushes.Black, rect, XStringFormats.Center);
            }
        }

        /// <summary>
        /// Draws one grid page: dates down the left, then up to numberOfColumnData visible columns
        /// from startColumn, each for up to numberOfLine rows from startLine.
        /// </summary>
        private static void DrawDailyReport(PageDimension pageDimension, DataGridView dgv, int numberOfColumnData, SizeF sizeCell, int numberOfLine)
        {
            //titre dates
            RectangleF cellRect = GetCellRectangle(pageDimension, sizeCell, 0, 0, 2, 1);
            DrawCell(pageDimension.Gfx, dgv.Columns[0].HeaderText, pageDimension.FontDaily, cellRect);

            //on écrit les dates
            for (int i = 0; (i < numberOfLine) && ((i + startLine) < dgv.Rows.Count); i++)
            {
                cellRect = GetCellRectangle(pageDimension, sizeCell, 0, i + 2, 1, 1);
                DrawCell(pageDimension.Gfx, dgv.Rows[i + startLine].Cells[0].FormattedValue.ToString(), pageDimension.FontDaily, cellRect);
            }

            int deleted = 0;

            for (int i = 0; i < numberOfColumnData && i + startColumn < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i + startColumn].Visible == true)
                {
                    cellRect = GetCellRectangle(pageDimension, sizeCell, i + 1 + deleted, 0, 2, 1);
                    DrawCell(pageDimension.Gfx, dgv.Columns[i + startColumn].HeaderText, pageDimension.FontDaily, cellRect);
                    for (int j = 0; (j < numberOfLine) && ((j + startLine) < dgv.Rows.Count); j++)
                    {
                        cellRect = GetCellRectangle(pageDimension, sizeCell, i + 1 + deleted, j + 2, 1, 1);
                        DrawCell(pageDimension.Gfx, dgv.Rows[j + startLine].Cells[i + startColumn].FormattedValue.ToString(), pageDimension.FontDaily, cellRect);
                    }
                }
                else
                {
                    // A hidden column takes no slot: the loop bound grows by one so six visible
                    // columns are still drawn, and deleted pulls later columns one slot left. From
                    // startColumn 1 with column 3 hidden, columns 1, 2 and 4–7 are drawn.
                    // startColumn ends at 2, and adding six in DrawDataGridView1 gives 8.
                    numberOfColumnData++;
                    deleted--;
                }
            }
            startColumn -= deleted;
        }

        /// <summary>
        /// Splits the header into quarters. The left quarter holds the title above the page number,
        /// the middle half the site above the Id, and the right quarter "Date" above today's date,
        /// whose month name follows the current culture. Only the three outer boxes are outlined.
        /// </summary>
        private static void DrawHeader(PageDimension pageDimension, string reportType, int currentPageNumber, int totalPageNumber, ConfigurationSite site)
        {
            float height = pageDimension.Header.Height / 2;
            float width = pageDimension.Header.Width / 4;
            RectangleF logo = new RectangleF(pageDimension.Header.Left, pageDimension.Header.Top, width, pageDimension.Header.Height);
            RectangleF left = new RectangleF(pageDimension.Header.Left, pageDimension.Header.Top, width, height);
            RectangleF site1 = new RectangleF(left.Right, pageDimension.Header.Top, width * 2, pageDimension.Header.Height);
            RectangleF site2 = new RectangleF(left.Right, pageDimension.Header.Top, width * 2, height);
            RectangleF site3 = new RectangleF(left.Right, pageDimension.Header.Top + height, width * 2, height);
            RectangleF date = new RectangleF(site2.Right, pageDimension.Header.Top, width, pageDimension.Header.Height);
            RectangleF dateTitle = new RectangleF(site2.Right, pageDimension.Header.Top, width, height);
            RectangleF dateValue = new RectangleF(site2.Right, pageDimension.Header.Top + height, width, height);

            string title;

            pageDimension.Gfx.DrawRectangle(XPens.Gray, logo);
            pageDimension.Gfx.DrawRectangle(XPens.Gray, site1);
            pageDimension.Gfx.DrawRectangle(XPens.Gray, date);

            title = reportType;
            pageDimension.Gfx.DrawString(title, pageDimension.FontHeader2, XBrushes.Black, left, XStringFormats.Center);
            DrawReportPageNumber(pageDimension, currentPageNumber, totalPageNumber);
            pageDimension.Gfx.DrawString("Site: " + site.Site, pageDimension.FontHeader1, XBrushes.Black, site2, XStringFormats.Center);
            if (!string.IsNullOrEmpty(site.Id))
            {
                pageDimension.Gfx.DrawString("Id: " + site.Id, pageDimension.FontHeader1, XBrushes.Black, site3, XStringFormats.Center);
            }
            pageDimension.Gfx.DrawString("Date", pageDimension.FontHeader2, XBrushes.Black, dateTitle, XStringFormats.Center);
            pageDimension.Gfx.DrawString(DateTime.Now.ToString("dd MMMM yyyy"), pageDimension.FontHeader2, XBrushes.Black, dateValue, XStringFormats.Center);
        }

        /// <summary>
        /// Loads an embedded image resource and scales it to the rectangle's full height, keeping
        /// its aspect ratio, centred horizontally and top-aligned. mult cancels out: a 200 × 100
        /// point image in a 50-high rectangle is drawn 100 × 50.
        /// </summary>
        private static void DrawImage(XGraphics gfx, RectangleF rectangle, String fileName, double mult)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Bitmap image = new Bitmap(assembly.GetManifestResourceStream("Inquisitor10.Image." + fileName));
            XImage imageGfx = XImage.FromGdiPlusImage(image);

            double imageHeight = imageGfx.PointHeight * mult;
            double mult2 = imageHeight / rectangle.Height;
            double newImageWidth = imageGfx.PointWidth * mult / mult2;
            double newImageHeight = imageGfx.PointHeight * mult / mult2;

            gfx.DrawImage(imageGfx, rectangle.Left + (rectangle.Width - newImageWidth) / 2, rectangle.Top, newImageWidth, newImageHeight);
        }

        /// <summary>
        /// Same scaling as DrawImage, fitting the embedded logo to pageDimension.Logo.
        /// </summary>
        private static void DrawLogo(PageDimension pageDimension)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Bitmap image = new Bitmap(assembly.GetManifestResourceStream("Inquisitor10.Image.logo.jpg"));
            XImage imageGfx = XImage.FromGdiPlusImage(image);

            double imageHeight = imageGfx.PointHeight * pageDimension.Mult;
            double mult = imageHeight / pageDimension.Logo.Height;
            double newImageWidth = imageGfx.PointWidth * pageDimension.Mult / mult;
            double newImageHeight = imageGfx.PointHeight * pageDimension.Mult / mult;

            pageDimension.Gfx.DrawImage(imageGfx, pageDimension.Logo.Left + (pageDimension.Logo.Width - newImageWidth) / 2, pageDimension.Logo.Top, newImageWidth, newImageHeight);
        }

        /// <summary>
        /// row sets the horizontal position in cell widths and column the vertical one in cell
        /// heights; rowSpan multiplies the height and colSpan the width.
        /// </summary>
        private static RectangleF GetCellRectangle(PageDimension pageDimension, SizeF sizeCell, int row, int column, int rowSpan, int colSpan)
        {
            return new RectangleF(row * sizeCell.Width + pageDimension.Content.Left, column * sizeCell.Height + pageDimension.Content.Top, sizeCell.Width * colSpan, sizeCell.Height * rowSpan);
        }

        /// <summary>
        /// Counts visible columns, including the date column when it is visible.
        /// </summary>
        private static int NumberOfDisplayedColumn(DataGridView dgv)
        {
            int numberOfColumn = 0;

            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (dgv.Columns[i].Visible == true)
                {
                    numberOfColumn++;
                }
            }
            return numberOfColumn;
        }
    }
}
