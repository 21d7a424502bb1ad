/*
 * Draws a one-line reading: an optional icon glyph and a title on the left, then either a value
 * with its unit or a status string on the right, with a repeated filler string between them. Every
 * property setter stores its value and calls InvokeRefresh, which repaints on the UI thread.
 * OnPaint renders into an offscreen bitmap that is kept between paints and copies it to the
 * screen. Colors come from the current theme's CustomLabel style on each paint, while ChangeColor
 * switches the fonts to the theme font name.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;
using System.Drawing;
using System.Text;

namespace PRIRORA.Controls
{
    /// <summary>
	/// Class that represents a label displaying a titled reading with its value and unit
	/// </summary>
	public class LabelReading : ABS_CustomControl
	{
        // Parameters

        [Description("The font of the title."), Category("Font")]
        public Font FontTitle
        {
            get { return fontTitle; }
            // Each setter stores the value and then calls InvokeRefresh, so a change made from a
            // worker thread still repaints on the UI thread.
            set { fontTitle = value; InvokeRefresh(); }
        }

        [Description("The font of the filler."), Category("Font")]
        public Font FontFiller
        {
            get { return fontFiller; }
            set { fontFiller = value; InvokeRefresh(); }
        }

        [Description("The font of the value."), Category("Font")]
        public Font FontValue
        {
            get { return fontValue; }
            set { fontValue = value; InvokeRefresh(); }
        }

        [Description("The font of the unit."), Category("Font")]
        public Font FontUnit
        {
            get { return fontUnit; }
            set { fontUnit = value; InvokeRefresh(); }
        }

        [Description("The icon to display."), Category("Misc")]
        public IconCharset Icon
        {
            get { return icon; }
            set { icon = value; InvokeRefresh();}
        }

        [Description("The title of the control."), Category("Misc")]
        public string Title
        {
            get { return title; }
            set { title = value; InvokeRefresh();}
        }

        [Description("The value to display."), Category("Misc")]
        public string Value
        {
            get { return value; }
            set { this.value = value; InvokeRefresh();}
        }

        [Description("The unit to display."), Category("Misc")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; InvokeRefresh();}
        }

        /// <summary>
        /// This property is used to fill the control
        /// </summary>
        [Description("The string used to fill the control."), Category("Misc")]
        public string FilledChar
        {
            get { return filledChar; }
            set { filledChar = value; InvokeRefresh(); }
        }

        private IconCharset icon = IconCharset.None;
        private string title = "Distance";
        private string value = "0.00";
        private string unit = "mm";
        private string filledChar = " . ";
        /// <summary>
        /// Width in pixels reserved at the right edge for the unit, so the value ends at Width -
        /// unitWidth. No property sets it, so it stays 100.
        /// </summary>
        private int unitWidth = 100;
        /// <summary>
        /// When false, OnPaint draws Status in place of the value and unit.
        /// </summary>
        private bool valid = true;

        [Description("If enabled, display the value and the unit, else display the status."), Category("Misc")]
        public bool Valid
        {
            get { return valid; }
            set { valid = value; InvokeRefresh();}
        }

        private string status = "OK";

        [Description("The status to display if valid equals false."), Category("Misc")]
        public string Status
        {
            get { return status; }
            set { status = value; InvokeRefresh();}
        }
        
        // Constructor
        
		/// <summary>
		/// Initializes a new instance of the LabelReading class.
		/// </summary>
        public LabelReading() : base()
		{
            // All four text fonts start as the control's base Font. ChangeColor later rebuilds
            // each one with the theme font name and keeps its size and style.
            this.fontTitle = this.fontFiller = this.fontValue = this.fontUnit = base.Font;
            this.UsesTheme = true;
        }

        // Public Methods

        /// <summary>
        /// This method should be called each time the theme was changed
        /// to allow the control to update all its parameters.
        /// </summary>
        public override void ChangeColor()
        {
            try
            {
                // If any of these font constructions throws NotSupportedException, the ones after
                // it are skipped, those fonts keep their previous values, and the stack trace is
                // shown in a message box.
                Font = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, Font.Size, Font.Style);
                fontTitle = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, fontTitle.Size, fontTitle.Style);
                fontFiller = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, fontFiller.Size, fontFiller.Style);
                fontValue = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, fontValue.Size, fontValue.Style);
                fontUnit = new System.Drawing.Font(ThemeCollection.Instance.CurrentTheme.FontName, fontUnit.Size, fontUnit.Style);
            }
            catch (NotSupportedException ex)
            {
                MessageBox.Show("LabelReading\r\n" + ex.StackTrace);
            }
            // The repaint runs even after a failure, so the control shows whichever fonts were
            // applied.
            InvokeRefresh();
        }
        
        /// <summary>
        /// This method manages the custom design of the control.
        /// </summary>
        /// <param name="pe1">Object provinding event data.</param>
        protected override void OnPaint(PaintEventArgs pe1)
		{
            // Offscreen bitmap creation
            if (bmpOffscreen == null)
            {
                // The bitmap lives across paints. It is rebuilt only when the client size changes,
                // and the old one is disposed first.
                bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }
            else if (bmpOffscreen.Height != ClientSize.Height || bmpOffscreen.Width != ClientSize.Width)
            {
                bmpOffscreen.Dispose();
                bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
            }

            // Create offscreen graphic
            currentGraphics = Graphics.FromImage(bmpOffscreen);

            // Clear the end of the text
            currentGraphics.Clear(BackColor);
            
            // Fetch the style to apply
            StyleLabel style = new StyleLabel((StyleLabel)ThemeCollection.Instance.GetStyle(typeof(CustomLabel), HierarchyUI));

            Control ctrl;
            ABS_CustomControl ctrlTh;

            // A fully transparent style back color means the backdrop comes from the first
            // non-transparent ancestor. That ancestor's color is painted only when it is not an
            // ABS_CustomControl or is flat; otherwise the earlier Clear with BackColor remains.
            if (style.BackColor.ToColor().A == 0)
            {                
                ctrl = DrawingExtended.GetFirstNonTransparentParent(Parent);
                ctrlTh = (ctrl as ABS_CustomControl);
                if (ctrlTh == null || ctrlTh.IsFlat)
                {
                    currentGraphics.Clear(ctrl.BackColor);
                }
            }
            else
            {
                // This paint has already cleared the bitmap with the previous BackColor, so the
                // style color set here shows from the next paint.
                BackColor = style.BackColor.ToColor();
            }
            ForeColor = style.ForeColor.ToColor();
            
            int iconOffsetX = 0;
            if (icon != IconCharset.None)
            {
                // The icon enum value is drawn as a single character in the FontAwesome font at
                // the title size. Its measured width shifts the title to the right and shrinks the
                // filler span.
                Font iconFont = new System.Drawing.Font("FontAwesome", fontTitle.Size, fontTitle.Style);
                SizeF iconSize = currentGraphics.MeasureString(((char)icon).ToString(), iconFont);
                currentGraphics.DrawString(((char)icon).ToString(), iconFont, new SolidBrush(ForeColor), new RectangleF(0, (Height-iconSize.Height)/2, Height, Height));
                iconOffsetX = (int)iconSize.Width;
            }
            
            // Title writing
            SizeF titleSizeText = currentGraphics.MeasureString(title, fontTitle);
            // The title is centered vertically: with Height 30 and a text height of 14, it starts
            // at y = 8.
            currentGraphics.DrawString(title, fontTitle, new SolidBrush(ForeColor), new RectangleF(iconOffsetX, (Height - titleSizeText.Height) / 2, titleSizeText.Width, Height));
            
            // A disabled control shows only the icon and the title.
            if (this.Enabled)
            {
                // Value and unit writing

                //Dot filling
                float valueWidth = 0;

                if(Valid)
                {
                    SizeF valueSizeText = currentGraphics.MeasureString(value.ToString(), fontValue);
                    // The filler span must leave this width free to the left of the unit area: the
                    // value's measured width plus 10 pixels.
                    valueWidth = valueSizeText.Width + 10; // + 10 to prevent problems with italic text
                    // The value's right edge is Width - unitWidth, so the value sits flush against
                    // the unit column.
                    currentGraphics.DrawString(value, fontValue, new SolidBrush(ForeColor), new RectangleF(Width - unitWidth - valueSizeText.Width, (Height - valueSizeText.Height) / 2, valueSizeText.Width, Height));
                    SizeF unitSizeText = currentGraphics.MeasureString(unit, fontUnit);
                    currentGraphics.DrawString(unit, fontUnit, new SolidBrush(ForeColor), new RectangleF(Width - unitWidth, (Height - unitSizeText.Height) / 2, unitWidth, Height));
                }
                else
                {
                    SizeF statusSizeText = currentGraphics.MeasureString(Status, fontValue);
                    // Status is right-aligned to the full Width. Subtracting unitWidth here makes
                    // unitWidth + valueWidth equal the status width in the filler sum. For
                    // example, a status 60 wide with unitWidth 100 gives -40, and 100 + (-40) =
                    // 60.
                    valueWidth = statusSizeText.Width - unitWidth;
                    currentGraphics.DrawString(Status, fontValue, new SolidBrush(ForeColor), new RectangleF(Width - statusSizeText.Width, (Height - statusSizeText.Height) / 2, statusSizeText.Width, Height));
                }
                if (filledChar != System.String.Empty)
                {
                    // This is the free span between the title and the value. For Width 300,
                    // unitWidth 100, valueWidth 50, a title 80 wide and no icon, it is 300 - 100 -
                    // 50 - 80 = 70 pixels.
                    int maxWidthForDots = (int)(Width - unitWidth - valueWidth - (titleSizeText.Width + iconOffsetX));
                    int j = 0;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(filledChar);
                    SizeF dotSizeText = currentGraphics.MeasureString(sb.ToString(), fontFiller);
                    // The filler string doubles on each pass until its measured width reaches the
                    // span or 10 passes have run, so it holds at most 1024 copies. The width is
                    // measured before each doubling, so the final string is one doubling longer
                    // than the last width measured.
                    while (dotSizeText.Width < maxWidthForDots && j < 10)
                    {
                        j++;
                        dotSizeText = currentGraphics.MeasureString(sb.ToString(), fontFiller);
                        sb.Append(sb.ToString());
                    }
                    // The layout rectangle is maxWidthForDots wide and one filler line high, which
                    // keeps the excess filler from being drawn past the value.
                    currentGraphics.DrawString(sb.ToString(), fontFiller, new SolidBrush(ForeColor), new RectangleF(titleSizeText.Width + iconOffsetX, (Height - dotSizeText.Height) / 2, maxWidthForDots, dotSizeText.Height));
                }

                
            }
            // Draw the offscreen bitmap in the real control
            pe1.Graphics.DrawImage(bmpOffscreen, 0, 0);

            // Only the per-paint Graphics is disposed; the bitmap is kept for the next paint.
            currentGraphics.Dispose();
            
            base.OnPaint(pe1);
        }

        /// <summary>
        /// Left empty so that no separate background erase runs; OnPaint fills the whole client
        /// area from its bitmap.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on explicit disposal and only when one has been
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        
        // Additional methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }      
      
        // Internal methods

        private delegate void DgVV();

        private void InvokeRefresh()
        {
            // Off the UI thread, the method re-enters itself through Invoke, which blocks until
            // the repaint has run on the UI thread.
            if (InvokeRequired)
            {
                this.Invoke(new DgVV(InvokeRefresh));
                return;
            }
            Refresh();
        }
        
        // Attributes
      
        // System
        private System.ComponentModel.IContainer components;

        // Fonts
        private System.Drawing.Font fontTitle;
        private System.Drawing.Font fontFiller;
        private System.Drawing.Font fontValue;
        private System.Drawing.Font fontUnit;

        // Graphic
        private Bitmap bmpOffscreen;
        private Graphics currentGraphics;
	}
}
