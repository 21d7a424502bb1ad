/*
 * Draws a push button with rounded corners, a drop shadow and an optional icon-font glyph,
 * switching between a raised and a sunken look. Mouse down and up drive IsPressed. Its setter
 * repaints at once, as do Text, IsSelected and enabled changes, while the geometry properties only
 * take effect on the next paint. OnPaint renders the parent-coloured background, the shadow, the
 * face, then the glyph and text into an off-screen bitmap and copies it to the screen. ChangeColor
 * applies the theme's font and colours. A click passes any DialogResult other than None to the
 * parent form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    public class ClassicButton : ABS_CustomControl
    {
        /// <summary>
        /// Shared by every instance. It picks which of the four
        /// DrawingExtended.DrawRoundedRectangle variants OnPaint uses: 0 to 3 map to variants 1 to
        /// 4. Any other value draws no shadow or face, only the parent-coloured background and the
        /// content, and records no timing.
        /// </summary>
        public static int StratDisplay = 3;

        /// <summary>
        /// Milliseconds each paint took, one list per StratDisplay variant.
        /// </summary>
        public static List<double>[] StratTime = { new List<double>(), new List<double>(), new List<double>(), new List<double>() };

        /// <summary>
        /// Set by mouse down and cleared by mouse up. Together with isSelected and a disabled
        /// state, it selects the sunken drawing.
        /// </summary>
        private bool isPressed;

        /// <summary>
        /// Only set from outside. It draws the button sunken, exactly like a press, without any
        /// mouse action.
        /// </summary>
        private bool isSelected;

        /// <summary>
        /// Handed to the parent form on click unless it is DialogResult.None.
        /// </summary>
        private DialogResult dialogResult;

        private bool isFontSizeAdaptable;

        /// <summary>
        /// None draws text only. Any other value is cast to a char and drawn with fontIcon.
        /// </summary>
        private IconCharset icon = IconCharset.None;

        private IconPosition iconPos = IconPosition.Left;

        /// <summary>
        /// Font for the glyph. The FontIcon setter always rebuilds it in this family.
        /// </summary>
        private Font fontIcon = new Font("FontAwesome", 20, FontStyle.Bold);

        private int cornerRadius = 3;

        /// <summary>
        /// Vertical offset in pixels between face and shadow. The raised look shows all of it below
        /// the face and the sunken look shows half, using integer division, so 3 gives 1.
        /// </summary>
        private int shadowHeigth = 2;

        private int maxDeltaGradient = 15;

        /// <summary>
        /// Luminosity taken off BackColor to derive the shadow colour.
        /// </summary>
        private int deltaShadowLuminosity = 20;

        private float ratioTextArea = 0.75f;

        public ClassicButton()
        {
            // Registers the mouse handlers that set and clear IsPressed.
            this.InitializeComponent();
            this.Click += new EventHandler(this.Dial);
            // Enabled state is part of the sunken test in OnPaint, so a change has to repaint.
            this.EnabledChanged += new EventHandler(this.ClassicButton_EnabledChanged);
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;
                // Refresh repaints synchronously, so the new caption shows without waiting for a
                // later paint message.
                this.Refresh();
            }
        }

        public bool IsPressed
        {
            get
            {
                return this.isPressed;
            }

            set
            {
                this.isPressed = value;
                // Pressing and releasing switch between the raised and sunken drawing, so the
                // control repaints at once.
                this.Refresh();
            }
        }

        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                this.isSelected = value;
                this.Refresh();
            }
        }

        public int CornerRadius
        {
            get
            {
                return this.cornerRadius;
            }

            set
            {
                // This setter and the other geometry and colour-tuning setters below do not
                // repaint. The new value is used on the next paint.
                this.cornerRadius = value;
            }
        }

        public int ShadowHeigth
        {
            get
            {
                return this.shadowHeigth;
            }

            set
            {
                this.shadowHeigth = value;
            }
        }

        public int MaxDeltaGradient
        {
            get
            {
                return this.maxDeltaGradient;
            }

            set
            {
                this.maxDeltaGradient = value;
            }
        }

        public int DeltaShadowLuminosity
        {
            get
            {
                return this.deltaShadowLuminosity;
            }

            set
            {
                this.deltaShadowLuminosity = value;
            }
        }

        public bool IsFontSizeAdaptable
        {
            get
            {
                return this.isFontSizeAdaptable;
            }

            set
            {
                this.isFontSizeAdaptable = value;
            }
        }

        public float RatioTextArea
        {
            get
            {
                return this.ratioTextArea;
            }

            set
            {
                this.ratioTextArea = value;
            }
        }

        public DialogResult DialogResult
        {
            get
            {
                return this.dialogResult;
            }

            set
            {
                this.dialogResult = value;
            }
        }

        public IconCharset Icon
        {
            get
            {
                return this.icon;
            }

            set
            {
                this.icon = value;
            }
        }

        public IconPosition IconPos
        {
            get
            {
                return this.iconPos;
            }

            set
            {
                this.iconPos = value;
            }
        }

        public Font FontIcon
        {
            get
            {
                return this.fontIcon;
            }

            set
            {
                // Only the size and style of the given font are kept and the family is always
                // FontAwesome. For example, setting Arial 14 Bold yields FontAwesome 14 Bold.
                this.fontIcon = new Font("FontAwesome", value.Size, value.Style);
            }
        }

        /// <summary>
        /// Keeps the font size and style but swaps the family for the current theme's font. It then
        /// reads the unpressed back and fore colours from the style registered for RoundedButton at
        /// this control's HierarchyUI.
        /// </summary>
        public override void ChangeColor()
        {
            try
            {
                this.Font = new Font(ThemeCollection.Instance.CurrentTheme.FontName, this.Font.Size, this.Font.Style);
            }
            catch (NotSupportedException e)
            {
                // A family the system cannot use raises NotSupportedException. The old font stays
                // and the stack trace is shown in a message box.
                MessageBox.Show("ClassicButton\r\n" + e.StackTrace);
            }

            StyleRoundedButton style = new StyleRoundedButton((StyleRoundedButton)ThemeCollection.Instance.GetStyle(typeof(RoundedButton), this.HierarchyUI));
            this.BackColor = style.BackColorUnpressed.ToColor();
            this.ForeColor = style.ForeColorUnpressed.ToColor();
        }

        /// <summary>
        /// Left empty so nothing is erased before OnPaint. The bitmap drawn there covers the whole
        /// control, so no stale pixels remain and there is no flash between erase and draw.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Start of the timing stored in StratTime after drawing.
            DateTime start = DateTime.Now;
            // All drawing goes to an off-screen bitmap the size of the control, and the screen
            // receives it in one DrawImage call.
            using (Bitmap bitmap = new Bitmap(this.Width, this.Height))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    // Pixels outside the rounded shapes keep the parent's colour, so the corners
                    // blend into the container.
                    graphics.Clear(this.Parent.BackColor);
                    // The shadow colour is BackColor darkened by deltaShadowLuminosity.
                    ColorHSL shadowDarkerColor = new ColorHSL(this.BackColor);
                    shadowDarkerColor.SubstractLuminosity(this.deltaShadowLuminosity);
                    ColorHSL shadowBlackerColor = new ColorHSL(shadowDarkerColor);
                    shadowBlackerColor.SubstractLuminosity(this.deltaShadowLuminosity);
                    switch (StratDisplay)
                    {
                        case 0:
                            // Pressed, selected or disabled all draw the sunken look. Example with
                            // Height 58 and shadowHeigth 2: sunken puts the shadow at y 1 with
                            // height 57 and the face at y 0 with height 57, so 1 pixel of shadow
                            // shows. Raised puts the shadow at y 2 with height 56 and the face at
                            // y 0 with height 56, so 2 pixels show.
                            if (this.isPressed || this.isSelected || !this.Enabled)
                            {
                                // The shadow is drawn first and the face over it. The sunken state
                                // passes GradientType.Dark and the raised state
                                // GradientType.Light.
                                DrawingExtended.DrawRoundedRectangle1(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth / 2, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, this.Parent.BackColor, false, GradientType.Dark, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle1(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Dark, this.maxDeltaGradient);
                            }
                            else
                            {
                                DrawingExtended.DrawRoundedRectangle1(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, this.Parent.BackColor, false, GradientType.Light, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle1(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Light, this.maxDeltaGradient);
                            }

                            break;

                        case 1:
                            if (this.isPressed || this.isSelected || !this.Enabled)
                            {
                                DrawingExtended.DrawRoundedRectangle2(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth / 2, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, this.Parent.BackColor, false, GradientType.Dark, this.maxDeltaGradient);
                                // Unlike variants 1, 3 and 4, this variant passes the parent
                                // colour rather than the shadow colour as the face's second colour
                                // argument.
                                DrawingExtended.DrawRoundedRectangle2(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, this.Parent.BackColor, true, GradientType.Dark, this.maxDeltaGradient);
                            }
                            else
                            {
                                DrawingExtended.DrawRoundedRectangle2(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, this.Parent.BackColor, false, GradientType.Light, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle2(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, this.Parent.BackColor, true, GradientType.Light, this.maxDeltaGradient);
                            }

                            break;

                        case 2:
                            if (this.isPressed || this.isSelected || !this.Enabled)
                            {
                                DrawingExtended.DrawRoundedRectangle3(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth / 2, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, this.Parent.BackColor, false, GradientType.Dark, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle3(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Dark, this.maxDeltaGradient);
                            }
                            else
                            {
                                DrawingExtended.DrawRoundedRectangle3(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, this.Parent.BackColor, false, GradientType.Light, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle3(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Light, this.maxDeltaGradient);
                            }

                            break;

                        case 3:
                            if (this.isPressed || this.isSelected || !this.Enabled)
                            {
                                DrawingExtended.DrawRoundedRectangle4(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth / 2, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, this.Parent.BackColor, false, GradientType.Dark, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle4(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - (this.shadowHeigth / 2)), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Dark, this.maxDeltaGradient);
                            }
                            else
                            {
                                DrawingExtended.DrawRoundedRectangle4(graphics, shadowDarkerColor.ToColor(), new Rectangle(0, this.shadowHeigth, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, this.Parent.BackColor, false, GradientType.Light, this.maxDeltaGradient);
                                DrawingExtended.DrawRoundedRectangle4(graphics, this.BackColor, new Rectangle(0, 0, this.Width, this.Height - this.shadowHeigth), this.cornerRadius, shadowDarkerColor.ToColor(), true, GradientType.Light, this.maxDeltaGradient);
                            }

                            break;
                    }

                    // Content area: full width and the height above the full shadow strip, in both
                    // states.
                    RectangleF onImage = new RectangleF(0, 0, Convert.ToSingle(this.Width), Convert.ToSingle(this.Height - this.shadowHeigth));

                    if (this.icon == IconCharset.None)
                    {
                        // With no icon, the caption alone is centred in the content area.
                        DrawingExtended.DrawCenteredText(graphics, this.Text, onImage, this.ForeColor, this.Font, this.isFontSizeAdaptable);
                    }
                    else
                    {
                        // The glyph is measured once, and that size places it on any side.
                        SizeF sicon = graphics.MeasureString(((char)this.icon).ToString(), this.fontIcon);
                        if (this.Text == string.Empty)
                        {
                            // An icon with an empty caption centres the glyph on its own, the same
                            // way as text.
                            DrawingExtended.DrawCenteredText(graphics, ((char)this.icon).ToString(), onImage, this.ForeColor, this.fontIcon, this.isFontSizeAdaptable);
                        }
                        else
                        {
                            // The margin unit is a tenth of the content area in each direction.
                            // Example for a 143 by 56 area and a glyph 20 wide: h10 is 14.3 by
                            // 5.6. With Left, the glyph starts at x 14.3 and the text area starts
                            // at 20 + 28.6 = 48.6 with width 94.4.
                            SizeF h10 = new SizeF(onImage.Width / 10, onImage.Height / 10);
                            switch (this.iconPos)
                            {
                                case IconPosition.Left:
                                    graphics.DrawString(((char)this.icon).ToString(), this.fontIcon, new SolidBrush(this.ForeColor), new RectangleF(onImage.X + h10.Width, onImage.Y + (onImage.Height / 2) - (sicon.Height / 2), sicon.Width, sicon.Height));
                                    // The text area gives up the glyph width plus two margin units
                                    // on the glyph's side, and the caption is then centred in what
                                    // remains.
                                    onImage.Width = onImage.Width - sicon.Width - (2 * h10.Width);
                                    onImage.X = onImage.X + sicon.Width + (2 * h10.Width);
                                    break;
                                case IconPosition.Right:
                                    // The glyph ends two margin units before the right edge. Only
                                    // the text area's width shrinks, so it still starts at the
                                    // left edge.
                                    graphics.DrawString(((char)this.icon).ToString(), this.fontIcon, new SolidBrush(this.ForeColor), new RectangleF(onImage.Right - (2 * h10.Width) - sicon.Width, onImage.Y + (onImage.Height / 2) - (sicon.Height / 2), sicon.Width, sicon.Height));
                                    onImage.Width = onImage.Width - sicon.Width - (2 * h10.Width);
                                    break;
                                case IconPosition.Up:
                                    // Up and Down mirror Left and Right, using heights and the
                                    // vertical margin unit.
                                    graphics.DrawString(((char)this.icon).ToString(), this.fontIcon, new SolidBrush(this.ForeColor), new RectangleF(onImage.X + (onImage.Width / 2) - (sicon.Width / 2), onImage.Y + h10.Height, sicon.Width, sicon.Height));
                                    onImage.Height = onImage.Height - sicon.Height - (2 * h10.Height);
                                    onImage.Y = onImage.Y + sicon.Height + (2 * h10.Height);
                                    break;
                                case IconPosition.Down:
                                    graphics.DrawString(((char)this.icon).ToString(), this.fontIcon, new SolidBrush(this.ForeColor), new RectangleF(onImage.X + (onImage.Width / 2) - (sicon.Width / 2), onImage.Bottom - (2 * h10.Height) - sicon.Height, sicon.Width, sicon.Height));
                                    onImage.Height = onImage.Height - sicon.Height - (2 * h10.Height);
                                    break;
                            }

                            // The caption is centred in the content area after it has been reduced
                            // by the glyph placement.
                            DrawingExtended.DrawCenteredText(graphics, this.Text, onImage, this.ForeColor, this.Font, this.isFontSizeAdaptable);
                        }
                    }
                }

                // The finished image reaches the screen in one step.
                e.Graphics.DrawImage(bitmap, 0, 0);
            }

            // Timing is kept only for variants 0 to 3, which are the only indices with a list.
            if (StratDisplay >= 0 && StratDisplay < StratTime.Length)
            {
                // Wall-clock milliseconds from DateTime.Now, covering the drawing and the copy to
                // the screen.
                StratTime[StratDisplay].Add((DateTime.Now - start).TotalMilliseconds);
            }
        }

        #pragma warning disable SA1129
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.MouseDown += new MouseEventHandler(this.ClassicButton_MouseDown);
            this.MouseUp += new MouseEventHandler(this.ClassicButton_MouseUp);
            this.ResumeLayout(false);
        }
        #pragma warning restore

        private void ClassicButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The property setter repaints, so the sunken look appears while the button is held
            // down.
            this.IsPressed = true;
        }

        private void ClassicButton_MouseUp(object sender, MouseEventArgs e)
        {
            this.IsPressed = false;
        }

        private void ClassicButton_EnabledChanged(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Setting a modal form's DialogResult to something other than None closes it. The direct
        /// Parent must itself be a Form for the cast to succeed.
        /// </summary>
        private void Dial(object sender, EventArgs e)
        {
            if (this.dialogResult != DialogResult.None)
            {
                ((Form)this.Parent).DialogResult = this.dialogResult;
            }
        }
    }
}
