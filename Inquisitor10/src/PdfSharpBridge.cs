// Bridge from the PDFsharp 1.x GDI+ members this program calls onto PDFsharp 6 (Core build):
// XFontStyle, the RectangleF overloads, XImage.FromGdiPlusImage, XGraphics.FromGraphics, and a font
// resolver over Debian's font packages (fonts-liberation, fonts-dejavu-core); and the opening of a
// saved PDF on the desktop.
global using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets the compiler emit a module initializer on .NET Framework, which lacks this attribute.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace Inquisitor10
{
    internal static class PdfSharpBridge
    {
        /// <summary>Runs once when the program is loaded, before any XFont is made.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void UseFontResolver()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            else
                GlobalFontSettings.FontResolver = new FontResolver();
        }

        public static void DrawString(this XGraphics gfx, string text, XFont font, XBrush brush, RectangleF rectangle, XStringFormat format)
        {
            gfx.DrawString(text, font, brush, new XRect(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height), format);
        }

        public static void DrawRectangle(this XGraphics gfx, XPen pen, RectangleF rectangle)
        {
            gfx.DrawRectangle(pen, rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }

        extension(XImage)
        {
            /// <summary>
            /// Goes through a 32-bit BMP, whose header keeps the 96 dpi of a GDI+ bitmap, so that an image
            /// gets the size in points that the GDI+ build gave it (PDFsharp misreads indexed BMPs).
            /// </summary>
            public static XImage FromGdiPlusImage(Image image)
            {
                var stream = new MemoryStream();
                using (var bitmap = new Bitmap(image))
                    bitmap.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                return XImage.FromStream(stream);
            }
        }

        extension(XGraphics)
        {
            /// <summary>
            /// The Core build cannot draw on a GDI+ Graphics: this draws on a one-page PDF of that size
            /// in points, which DrawOn then turns into a bitmap on the Graphics.
            /// </summary>
            public static XGraphics FromGraphics(Graphics graphics, XSize size)
            {
                PdfPage page = new PdfDocument().AddPage();
                page.Width = XUnit.FromPoint(size.Width);
                page.Height = XUnit.FromPoint(size.Height);
                return XGraphics.FromPdfPage(page);
            }
        }

        /// <summary>
        /// Draws the page made by FromGraphics into bounds, rendered by pdftoppm (Debian's
        /// poppler-utils) at 200 dpi.
        /// </summary>
        public static void DrawOn(this XGraphics gfx, Graphics graphics, Rectangle bounds)
        {
            PdfDocument document = gfx.PdfPage.Owner;
            gfx.Dispose();
            var pdf = new MemoryStream();
            document.Save(pdf, false);
            var start = new ProcessStartInfo("pdftoppm", "-png -r 200 -singlefile -") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process pdftoppm = Process.Start(start))
            {
                pdftoppm.StandardInput.BaseStream.Write(pdf.ToArray(), 0, (int)pdf.Length);
                pdftoppm.StandardInput.Close();
                var png = new MemoryStream();
                pdftoppm.StandardOutput.BaseStream.CopyTo(png);
                pdftoppm.WaitForExit();
                using (Image image = Image.FromStream(png))
                {
                    graphics.DrawImage(image, bounds);
                }
            }
        }

        /// <summary>
        /// Opens a saved PDF in the desktop's viewer. Mono 6.8's Process.Start(file) gives up when the
        /// file itself cannot be run, before it tries xdg-open, so on Unix the file goes to xdg-open.
        /// </summary>
        public static void OpenPdf(string fileName)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                Process.Start("xdg-open", "\"" + fileName + "\"");
            }
            else
            {
                Process.Start(fileName);
            }
        }

        /// <summary>
        /// Verdana gets its packaged relative DejaVu Sans; every other name (Microsoft Sans Serif)
        /// gets Liberation Sans, which has Arial's metrics.
        /// </summary>
        private class FontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
            {
                string file = familyName == "Verdana"
                    ? "dejavu/DejaVuSans" + (bold || italic ? "-" : "") + (bold ? "Bold" : "") + (italic ? "Oblique" : "")
                    : "liberation/LiberationSans-" + (bold ? "Bold" : "") + (italic ? "Italic" : "") + (bold || italic ? "" : "Regular");
                return new FontResolverInfo("/usr/share/fonts/truetype/" + file + ".ttf");
            }

            public byte[] GetFont(string faceName)
            {
                return File.ReadAllBytes(faceName);
            }
        }
    }
}
