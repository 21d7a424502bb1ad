/*
 * Shows a single icon-font character, optionally inside a circle or other shape drawn by a
 * companion Frame that is sized with it. Colours, frame style and shadow live in a StyleIcon that
 * Draw reads. ChangeColor replaces that style from the theme unless the icon is part of a button.
 * On resize the frame's font size is computed first, the glyph font is that size times IconRatio,
 * and the frame's bounds come from a shared cache keyed by frame text and font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public class Icon : CustomLabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Companion shape drawn behind the glyph. Its location, size and font follow this control.
        /// </summary>
        private Frame frame = new Frame(FrameStyle.Circle);

        private IconCharset iconChar = IconCharset.Default;

        /// <summary>
        /// Glyph font size as a fraction of the frame font size, applied on resize.
        /// </summary>
        private float iconRatio = 0.45f;

        /// <summary>
        /// Colours, frame style and shadow used by the Draw overloads that take no style argument.
        /// </summary>
        private StyleIcon style = new StyleIcon();

        public Icon()
            : this(IconCharset.Default)
        {
        }

        /// <summary>
        /// Links the frame back to this control and runs the resize logic once, so fonts and frame
        /// bounds exist before the first paint.
        /// </summary>
        public Icon(IconCharset newIconChar)
        {
            this.InitializeComponent();
            this.IconChar = newIconChar;
            this.Padding = new Padding(1);
            this.HasShadow = true;
            this.frame.Icon = this;
            this.frame.HasShadow = true;
            this.frame.Location = this.Location;
            this.OnResize(new EventArgs());
        }

        public float IconRatio
        {
            get
            {
                return this.iconRatio;
            }

            set
            {
                this.iconRatio = value;
            }
        }

        public IconCharset IconChar
        {
            get
            {
                return this.iconChar;
            }

            set
            {
                this.iconChar = value;
                // Text becomes the single character whose code is the enum value, and the resize
                // logic recomputes fonts for it.
                this.Text = char.ToString((char)this.iconChar);
                this.OnResize(new EventArgs());
            }
        }

        public FrameStyle FrameStyle
        {
            get
            {
                return this.style.FrameStyle;
            }

            set
            {
                this.style.FrameStyle = value;
                // Stored in both the style and the frame, because Draw reads the style while the
                // frame draws its own shape.
                this.frame.FrameStyle = value;
                this.OnResize(new EventArgs());
            }
        }

        public Color FrameColor
        {
            get
            {
                return this.style.FrameColor.ToColor();
            }

            set
            {
                this.style.FrameColor = new ColorHSL(value);
                // Repaints immediately only in design mode. At runtime the change shows at the
                // next paint.
                if (Tools.IsInDesignMode(this))
                {
                    this.Refresh();
                }
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                base.ForeColor = value;
                // Mirrored into the style because Draw takes the glyph colour from the style
                // rather than from ForeColor.
                this.style.ForeColor = new ColorHSL(value);
            }
        }

        public bool HasShadow
        {
            get
            {
                return this.style.HasShadow;
            }

            set
            {
                this.style.HasShadow = value;
                if (Tools.IsInDesignMode(this))
                {
                    this.Refresh();
                }
            }
        }

        public new bool IsPartOfButton
        {
            get
            {
                return base.IsPartOfButton;
            }

            set
            {
                base.IsPartOfButton = value;
                // Forwarded so that the frame and the glyph share the same button membership.
                this.frame.IsPartOfButton = value;
            }
        }

        /// <summary>
        /// The glyph font family becomes the theme's logo font, keeping size and style; an unusable
        /// family leaves the old font in place. A standalone icon then takes the theme's StyleIcon
        /// for its type and HierarchyUI, or a default StyleIcon if that lookup throws. An icon
        /// inside a button keeps its current style.
        /// </summary>
        public override void ChangeColor()
        {
            base.ChangeColor();
            try
            {
                this.Font = new Font(ThemeCollection.Instance.CurrentTheme.LogoFontName, this.Font.Size, this.Font.Style);
            }
            catch (NotSupportedException)
            {
            }

            if (!this.IsPartOfButton)
            {
                try
                {
                    this.style = new StyleIcon((StyleIcon)ThemeCollection.Instance.GetStyle(this.GetType(), this.HierarchyUI));
                }
                catch
                {
                    this.style = new StyleIcon();
                }

                this.Invalidate();
            }
        }

        public override void Draw(Graphics graphics)
        {
            this.Draw(graphics, new Point(0, 0), this.style);
        }

        public override void Draw(Graphics graphics, Point location)
        {
            this.Draw(graphics, location, this.style);
        }

        /// <summary>
        /// The background colour goes to whichever part is drawn first, so it is filled once. With
        /// a visible frame the frame carries it and the glyph is drawn on transparent; with no
        /// frame the glyph carries it. If neither part is drawn, no background is painted.
        /// </summary>
        public void Draw(Graphics graphics, Point location, StyleIcon style)
        {
            bool drawBackground = !style.BackColor.IsTransparent;
            if (style.FrameStyle != FrameStyle.None && !style.FrameColor.IsTransparent)
            {
                StyleLabel frameLabelStyle = new StyleLabel(new ColorHSL(Color.Transparent), style.FrameColor, style.HasShadow);
                if (drawBackground)
                {
                    frameLabelStyle = new StyleLabel(style.BackColor, style.FrameColor, style.HasShadow);
                    drawBackground = false;
                }

                // The frame copies this control's location and size on every draw, so it follows
                // moves and resizes.
                this.frame.Location = this.Location;
                this.frame.Size = this.Size;
                this.frame.Draw(graphics, location, frameLabelStyle);
            }

            // Skipped for IconCharset.None or a transparent glyph colour.
            if (this.iconChar != IconCharset.None && !style.ForeColor.IsTransparent)
            {
                StyleLabel iconLabelStyle = new StyleLabel(new ColorHSL(Color.Transparent), style.ForeColor, style.HasShadow);
                if (drawBackground)
                {
                    iconLabelStyle = new StyleLabel(style.BackColor, style.ForeColor, style.HasShadow);
                    drawBackground = false;
                }

                base.Draw(graphics, location, iconLabelStyle);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            try
            {
                // lockResize makes nested resize calls, raised while fonts and bounds change
                // below, return at once, except in design mode. Controls with a zero side are
                // skipped.
                if (!this.lockResize || Tools.IsInDesignMode(this))
                {
                    if (this.Size.Width > 0 && this.Size.Height > 0)
                    {
                        this.lockResize = true;
                        base.OnResize(e);
                        // The frame works out its own font size, and the glyph font is that size
                        // times IconRatio. For example, 20 times 0.45 gives 9.
                        this.frame.Font = new Font(this.Font.Name, this.frame.CalculateFontSize(), this.Font.Style);
                        this.Font = new Font(this.frame.Font.Name, this.frame.Font.Size * this.IconRatio, this.Font.Style);
                        Rectangle frameBounds = default(Rectangle);
                        // Bounds are cached in Common.FrameSizeTable per frame text and font pair,
                        // so measuring runs once per pair.
                        KeyValuePair<string, Font> key = new KeyValuePair<string, Font>(this.frame.Text, this.frame.Font);
                        if (!Common.FrameSizeTable.TryGetValue(key, out frameBounds))
                        {
                            int defaultSide;
                            if (this.Size.Width != 0 && this.Size.Height != 0)
                            {
                                defaultSide = Convert.ToInt32(this.Size.Width * 1.5);
                            }
                            else
                            {
                                defaultSide = Convert.ToInt32(this.frame.Font.Size * 1.5);
                            }

                            SizeF textSize = this.CreateGraphics().MeasureString(this.frame.Text, this.frame.Font);
                            frameBounds = new Rectangle(0, 0, Convert.ToInt32(textSize.Width), Convert.ToInt32(textSize.Height));
                            // An empty measurement falls back to a square. It has side defaultSide
                            // when Bounds has a zero side; otherwise it is this control's Bounds
                            // with height set equal to width.
                            if (frameBounds.Width == 0 || frameBounds.Height == 0)
                            {
                                if (this.Bounds.Width == 0 || this.Bounds.Height == 0)
                                {
                                    frameBounds.Height = frameBounds.Width = defaultSide;
                                }
                                else
                                {
                                    frameBounds = this.Bounds;
                                    frameBounds.Height = frameBounds.Width;
                                }
                            }

                            // The entry is stored even when it came from a fallback, so later
                            // resizes with the same text and font reuse it.
                            Common.FrameSizeTable.Add(key, frameBounds);
                        }

                        this.frame.Bounds = frameBounds;
                        this.Invalidate();
                        this.lockResize = false;
                    }
                }
            }
            catch (Exception)
            {
                // Releases the lock after any failure so later resizes still run. The exception
                // itself is dropped.
                this.lockResize = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Font = new Font("FontAwesome", 10F, FontStyle.Regular);
            this.ForeColor = Color.FromArgb(95, 58, 95);
            this.Name = "Icon";
            this.Size = new Size(20, 20);
            this.ResumeLayout(false);
        }
    }
}
