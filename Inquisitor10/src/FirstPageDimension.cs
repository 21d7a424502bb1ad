/*
 * Lays out a page in pixels from a page size in centimetres and a dpi. It produces the whole page,
 * a content area, five equal rows stacked from the content's top, and a footer below the content.
 * Each measure goes through DimensionPixelCm, so each is truncated to whole pixels on its own.
 * Each row is placed from the previous row's truncated Bottom. Gfx and Mult are kept for drawing
 * code.
 */
using System.Drawing;
using PdfSharp.Drawing;

namespace Inquisitor10
{
    class FirstPageDimension
    {
        public FirstPageDimension(XGraphics gfx, SizeF pageSize, double dpi)
        {
            // Mult scales point sizes to the target dpi: 1 at 72 dpi, 2 at 144.
            Mult = dpi / 72;

            Gfx = gfx;

            DimensionPixelCm hCm = new DimensionPixelCm(dpi);
            DimensionPixelCm wCm = new DimensionPixelCm(dpi);
            DimensionPixelCm spacingX = new DimensionPixelCm(dpi);
            DimensionPixelCm marginX = new DimensionPixelCm(dpi);
            DimensionPixelCm lineH = new DimensionPixelCm(dpi);
            DimensionPixelCm interlineY = new DimensionPixelCm(dpi);
            DimensionPixelCm footerH = new DimensionPixelCm(dpi);
            DimensionPixelCm marginY = new DimensionPixelCm(dpi);
            DimensionPixelCm rowH = new DimensionPixelCm(dpi);
            DimensionPixelCm contentH = new DimensionPixelCm(dpi);
            DimensionPixelCm contentW = new DimensionPixelCm(dpi);
            

            // pageSize is read as centimetres, Height first, e.g. 21 by 29.7 for A4.
            hCm.Cm = pageSize.Height;
            wCm.Cm = pageSize.Width;
            spacingX.Cm = 1.5;
            marginX.Cm = 1.5;
            lineH.Cm = 5;
            interlineY.Cm = 1;
            footerH.Cm = 5;
            marginY.Cm = 0.4;
            rowH.Cm = 1.5;
            

            // Derived in centimetres, then truncated once: an A4 height of 29.7 gives 29.7 − 5 − 5
            // − 1 − 0.8 = 17.9 cm.
            contentH.Cm = hCm.Cm - lineH.Cm - footerH.Cm - interlineY.Cm - (2 * marginY.Cm);
            contentW.Cm = wCm.Cm - spacingX.Cm - marginX.Cm;

            

            Page = new RectangleF(0, 0, wCm.Pixel, hCm.Pixel);

            Content = new RectangleF(spacingX.Pixel, lineH.Pixel, contentW.Pixel, contentH.Pixel);

            Line1 = new RectangleF(spacingX.Pixel, lineH.Pixel, contentW.Pixel, rowH.Pixel);
            // At 72 dpi Line1 spans 141 to 183, and after an 11-pixel gap Line2 starts at 194.
            Line2 = new RectangleF(spacingX.Pixel, Line1.Bottom + marginY.Pixel, contentW.Pixel, rowH.Pixel);
            Line3 = new RectangleF(spacingX.Pixel, Line2.Bottom + marginY.Pixel, contentW.Pixel, rowH.Pixel);
            Line4 = new RectangleF(spacingX.Pixel, Line3.Bottom + marginY.Pixel, contentW.Pixel, rowH.Pixel);
            Line5 = new RectangleF(spacingX.Pixel, Line4.Bottom + marginY.Pixel, contentW.Pixel, rowH.Pixel);
            Footer = new RectangleF(spacingX.Pixel, Content.Bottom + marginY.Pixel, contentW.Pixel, footerH.Pixel);

        }

        public RectangleF Page { get; set; }
        public XGraphics Gfx { get; set; }
        public RectangleF Content { get; set; }
        public RectangleF Footer { get; set; }
        public RectangleF Line1 { get; set; }
        public RectangleF Line2 { get; set; }
        public RectangleF Line3 { get; set; }
        public RectangleF Line4 { get; set; }
        public RectangleF Line5 { get; set; }
        public double Mult { get; set; }

    }
}
