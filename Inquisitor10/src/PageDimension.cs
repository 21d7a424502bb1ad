/*
 * Builds the drawing context for one report page: fonts scaled to the output dpi and four stacked
 * pixel rectangles for logo, header, content and footer. AddA4Page is the shortcut for PDF output.
 * It adds a PdfSharp page and lays it out at 72 dpi, so one pixel equals one PDF point. Every
 * rectangle shares the same left edge and width. Each one after the logo starts one marginY gap
 * below the Bottom of the one before it.
 */
using System.Drawing;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Inquisitor10
{
    internal class PageDimension
    {
        /// <summary>
        /// Adds an A4 page to the document, laid out as Graph's PDF lays it out.
        /// </summary>
        internal static PageDimension AddA4Page(PdfDocument pdfDocument)
        {
            PdfPage page = pdfDocument.AddPage();
            // PdfSharp measures in points, 72 to the inch, so this ratio is 72.
            double wFactor = page.Width.Point / page.Width.Inch;
            return new PageDimension(new SizeF(21f, 29.7f), 72, wFactor, XGraphics.FromPdfPage(page));
        }

        public PageDimension(SizeF pageSize, double dpi, double ppi, XGraphics gfx) 
        {
            Mult = dpi / 72;
            // Ppi is stored as given and takes no part in the layout below.
            Ppi = ppi;

            Gfx = gfx;

            // Sizes are in points at 72 dpi; at 144 dpi Mult is 2 and the 8-point footer font
            // becomes 16.
            FontFooter = new XFont("Microsoft Sans Serif", 8*Mult, XFontStyle.Regular);
            FontHeader1 = new XFont("Microsoft Sans Serif", 12*Mult, XFontStyle.Regular);
            FontHeader2 = new XFont("Microsoft Sans Serif", 10*Mult, XFontStyle.Regular);
            FontEquipmentTitle = new XFont("Microsoft Sans Serif", 14*Mult, XFontStyle.Bold);
            FontEquipment = new XFont("Microsoft Sans Serif", 10*Mult, XFontStyle.Regular);
            FontDaily = new XFont("Microsoft Sans Serif", 8*Mult, XFontStyle.Regular);

            

            DimensionPixelCm hCm = new DimensionPixelCm(dpi);
            DimensionPixelCm wCm = new DimensionPixelCm(dpi);
            DimensionPixelCm spacingX = new DimensionPixelCm(dpi);
            DimensionPixelCm marginX = new DimensionPixelCm(dpi);
            DimensionPixelCm marginTop = new DimensionPixelCm(dpi);
            DimensionPixelCm marginBottom = new DimensionPixelCm(dpi);
            DimensionPixelCm logoH = new DimensionPixelCm(dpi);
            DimensionPixelCm headerH = new DimensionPixelCm(dpi);
            DimensionPixelCm footerH = new DimensionPixelCm(dpi);
            DimensionPixelCm marginY = new DimensionPixelCm(dpi);
            DimensionPixelCm contentH = new DimensionPixelCm(dpi);
            DimensionPixelCm contentW = new DimensionPixelCm(dpi);
            

            hCm.Cm = pageSize.Height;
            wCm.Cm = pageSize.Width;
            spacingX.Cm = 1.5;
            marginX.Cm = 1.5;
            marginTop.Cm = 1;
            marginBottom.Cm = 1.5;
            logoH.Cm = 2.5;
            headerH.Cm = 1.2;
            footerH.Cm = 0.7;
            marginY.Cm = 0.4;
            

            // For A4: 29.7 − 1 − 2.5 − 1.2 − 0.7 − 1.5 − 0.8 = 22 cm, or 623 pixels at 72 dpi.
            contentH.Cm = hCm.Cm - marginTop.Cm - logoH.Cm - headerH.Cm - footerH.Cm - marginBottom.Cm - (2 * marginY.Cm);
            // Removes both side margins: 21 − 3 = 18 cm, 510 pixels at 72 dpi.
            contentW.Cm = wCm.Cm - spacingX.Cm - marginX.Cm;

            

            Page = new RectangleF(0, 0, wCm.Pixel, hCm.Pixel);
                        
            Logo = new RectangleF(spacingX.Pixel, marginTop.Pixel, contentW.Pixel, logoH.Pixel);
            // At 72 dpi the logo spans 28 to 98, so the header starts at 109 and the content at
            // 154.
            Header = new RectangleF(spacingX.Pixel, Logo.Bottom + marginY.Pixel, contentW.Pixel, headerH.Pixel);
            Content = new RectangleF(spacingX.Pixel, Header.Bottom + marginY.Pixel, contentW.Pixel, contentH.Pixel);
            Footer = new RectangleF(spacingX.Pixel, Content.Bottom + marginY.Pixel, contentW.Pixel, footerH.Pixel);
            
        }

        public RectangleF Page { get; set; }
        public XGraphics Gfx { get; set; }
        public RectangleF Content { get; set; }
        public XFont FontDaily { get; set; }
        public XFont FontEquipmentTitle { get; set; }
        public XFont FontEquipment { get; set; }
        public XFont FontFooter { get; set; }
        public XFont FontHeader1 { get; set; }
        public XFont FontHeader2 { get; set; }
        public RectangleF Footer { get; set; }
        public RectangleF Header { get; set; }
        public RectangleF Logo { get; set; }
        public double Mult { get; set; }
        public double Ppi { get; set; }
        
    }
}
