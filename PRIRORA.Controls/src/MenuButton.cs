/*
 * A themed menu button that paints a three-band gradient background, an optional framed glyph and
 * a centered caption. Its colors come from a StyleMenuButton that ChangeColor reloads from the
 * theme, and GradientSettings picks one of four settings from Orientation and the pressed or
 * selected state. DrawBackground builds a small strip bitmap for each color set and stretches it
 * over the button, keeping the strips in static dictionaries shared by every instance.
 * MenuButton_Paint draws the glyph and caption over that background, and presses on the inner
 * label and icon go through the same handlers as presses on the button.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace PRIRORA.Controls
{
	public class MenuButton : ABS_CustomButton
	{
		private System.ComponentModel.IContainer components;
		private PRIRORA.Controls.CustomLabel label2;
		private PRIRORA.Controls.Icon icon2;
		/// <summary>
		/// Picks which pair of gradient settings applies, the shape of the strip bitmap, and which
		/// static cache is used.
		/// </summary>
		protected Orientation orientation;
		/// <summary>
		/// When true, ChangeColor makes the pressed and unpressed fore colors transparent and
		/// removes the icon frame.
		/// </summary>
		protected bool isBlank;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds icon2 and label2 hidden and routes their mouse events to
		/// InvokeMouseDown/InvokeMouseUp, so a press on either child acts like a press on the
		/// button.
		/// </summary>
		private void InitializeComponent()
		{
            this.icon2 = new PRIRORA.Controls.Icon();
            this.label2 = new PRIRORA.Controls.CustomLabel();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label.MinSize = new System.Drawing.Rectangle(33, 3, 34, 9);
            this.label.TextDesignerOnly = "TEST1";
            // 
            // icon
            // 
            this.icon.Font = new System.Drawing.Font("FontAwesome", 10F);
            this.icon.MinSize = new System.Drawing.Rectangle(8, 5, 5, 10);
            // 
            // icon2
            // 
            this.icon2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.icon2.BackColor = System.Drawing.Color.Transparent;
            this.icon2.BaseHeight = 0;
            this.icon2.Font = new System.Drawing.Font("FontAwesome", 10F);
            this.icon2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.icon2.FrameColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.icon2.FrameStyle = PRIRORA.Controls.FrameStyle.Square;
            this.icon2.HasShadow = true;
            this.icon2.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.icon2.IconChar = PRIRORA.Controls.IconCharset.Gear;
            this.icon2.IconRatio = 0.45F;
            this.icon2.IsFlat = true;
            this.icon2.IsPartOfButton = true;
            this.icon2.Location = new System.Drawing.Point(32, 1);
            this.icon2.MinSize = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.icon2.MultiLine = false;
            this.icon2.Name = "icon2";
            this.icon2.Size = new System.Drawing.Size(28, 26);
            this.icon2.TabIndex = 2;
            this.icon2.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.icon2.TextDesignerOnly = "\uF013";
            this.icon2.UseBaseHeight = false;
            this.icon2.UsesTheme = true;
            this.icon2.Visible = false;
            this.icon2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseDown);
            this.icon2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseUp);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left
            | System.Windows.Forms.AnchorStyles.Right;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.BaseHeight = 0;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei", 12F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.label2.HasShadow = false;
            this.label2.HierarchyUI = PRIRORA.Controls.HierarchyUI.Primary;
            this.label2.IsFlat = true;
            this.label2.IsPartOfButton = true;
            this.label2.Location = new System.Drawing.Point(0, 33);
            this.label2.MinSize = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.label2.MultiLine = false;
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 17);
            this.label2.TabIndex = 3;
            this.label2.TextAlignment = PRIRORA.Controls.TextAlignment.CenterCenter;
            this.label2.TextDesignerOnly = "BUTTON";
            this.label2.UseBaseHeight = false;
            this.label2.UsesTheme = true;
            this.label2.Visible = false;
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseDown);
            this.label2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseUp);
            // 
            // MenuButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.icon2);
            this.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.IconForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.IconFrameColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.LabelForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.Name = "MenuButton";
            this.Size = new System.Drawing.Size(90, 50);
            this.TextDesignerOnly = "Test1";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MenuButton_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.InvokeMouseUp);
            this.ResumeLayout(false);

		}

		public MenuButton():this(string.Empty)            
		{
		}

            /// <summary>
            /// Changed together with Visible through IsDisplayed. Setting Visible directly leaves
            /// this flag as it was.
            /// </summary>
            protected bool isDisplayed = true;
		#region Style
		/// <summary>
		/// Holds default settings until ChangeColor replaces it with a copy of the theme's style.
		/// </summary>
		private StyleMenuButton style = new StyleMenuButton();
        #endregion

        /// <summary>
        /// InitializeComponent must run first because label2 and icon2 must exist before they are
        /// assigned to label and icon. Initialize(title) runs last, after those swaps and the icon
        /// ratio are in place.
        /// </summary>
        public MenuButton(string title)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.IsFlat = false;
            // From here on, base members that work through label and icon act on label2 and icon2.
            this.label = this.label2;
            this.icon = this.icon2;

            this.IconRatio = new SizeF(0.3043478f, 0.6f);
            this.label.TextAlignment = TextAlignment.CenterCenter;

            this.Initialize(title);
        }
 
        public bool IsBlank { get { return isBlank; } set { isBlank = value; } }
        public bool IsDisplayed { get { return isDisplayed; } set { isDisplayed = value; this.Visible = value; } }
        public Orientation Orientation
        {
            get { return orientation; }
            // ResetImages is needed because the cached back images depend on orientation.
            set
            {
                orientation = value;
                ResetImages();
            }
        }
        public GradientSettings GradientSettings
        {
            // A selected button uses the pressed settings even when it is not pressed.
            get
            {
                if (this.Orientation == Orientation.Horizontal)
                {
                    if (!this.IsPressed && !this.IsSelected)
                    {
                        return style.GradientSettingsHorizontalUnpressed;
                    }
                    else
                    {
                        return style.GradientSettingsHorizontalPressed;
                    }
                }
                else
                {
                    if (!this.IsPressed && !this.IsSelected)
                    {
                        return style.GradientSettingsVerticalUnpressed;
                    }
                    else
                    {
                        return style.GradientSettingsVerticalPressed;
                    }
                }
            }
            // All four stored settings come from the one value. Pressed and unpressed get equal
            // copies, and vertical proportions are scaled by 2/3, so Proportion 0.3 gives 0.3
            // horizontally and 0.2 vertically.
            set
            {
                style.GradientSettingsHorizontalPressed = new GradientSettings((value.Proportion), value.MaxColorDelta);
                style.GradientSettingsHorizontalUnpressed = new GradientSettings(value.Proportion, value.MaxColorDelta);
                style.GradientSettingsVerticalPressed = new GradientSettings((value.Proportion) * 2 / 3, value.MaxColorDelta);
                style.GradientSettingsVerticalUnpressed = new GradientSettings(value.Proportion * 2 / 3, value.MaxColorDelta);
            }
        }

        /// <summary>
        /// Keyed by color order and interspace size. Nothing in this class removes entries, so a
        /// bitmap is built once for each distinct key.
        /// </summary>
        private static Dictionary<ComplexGradientRange, Bitmap> HorizontalGradients = new Dictionary<ComplexGradientRange, Bitmap>();
        private static Dictionary<ComplexGradientRange, Bitmap> VerticalGradients = new Dictionary<ComplexGradientRange, Bitmap>();
        /// <summary>
        /// Handles presses on the button and on label2 and icon2 by passing the original sender to
        /// the two-argument OnMouseDown.
        /// </summary>
        protected override void InvokeMouseDown(object sender, MouseEventArgs e)
        {
          
                OnMouseDown(sender, e);
            
          
        }
        protected override void InvokeMouseUp(object sender, MouseEventArgs e)
        {
          
                OnMouseUp(sender, e);
            
        }
        /// <summary>
        /// lockResize stops this body from running again while base.OnResize and the font change
        /// are in progress, except in design mode. The caption font scales as Height*20/125, so a
        /// height of 50 gives 8pt. Widths of 0 or heights of 6 or less are skipped.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (!lockResize || Tools.IsInDesignMode(this))
            {
                if (this.Width > 0 && this.Height > 6)
                {
                    this.lockResize = true;
                    base.OnResize(e);
                    this.label.Font = new Font(label.Font.Name, (float)(this.Height * 20) / 125, label.Font.Style);

                    this.lockResize = false;
                    ResetImages();
                    this.Invalidate();
                }
            }
            
        }

        /// <summary>
        /// Any failure to get or cast the theme style falls back to a default StyleMenuButton.
        /// IsBlank then overrides that style before it becomes the back-image style.
        /// </summary>
        public override void ChangeColor()
        {
            base.ChangeColor();
            //If there is no theme
            try
            {
                style = new StyleMenuButton((StyleMenuButton)ThemeCollection.Instance.GetStyle(this.GetType(), this.HierarchyUI));
            }
            catch
            {
                style = new StyleMenuButton();
            }
            if (this.IsBlank)
            {
                style.ForeColorPressed = new ColorHSL(System.Drawing.Color.Transparent);
                style.ForeColorUnpressed = new ColorHSL(System.Drawing.Color.Transparent);
                style.IconFrameStyle = FrameStyle.None;
            }

            this.backImagesStyle = style;
            ResetImages();
        }

        /// <summary>
        /// Subtracting location aligns the button-sized rectangle when the graphics origin is at
        /// that point.
        /// </summary>
        protected override void DrawBackground(System.Drawing.Graphics graphics, System.Drawing.Point location)
        {
            System.Drawing.Rectangle bounds = new Rectangle(0, 0, this.Size.Width, this.Size.Height);
            bounds.Offset(-location.X, -location.Y);
            Bitmap gradient;
            #region Gradient
            if (this.IsBackGradient)
            {
                // The dark and light edge colors are BackColor's luminosity minus and plus
                // MaxColorDelta: with luminosity 120 and delta 15 they are 105 and 135.
                ColorHSL interspaceColor = new ColorHSL(this.BackColor);
                interspaceColor.Luminosity -= this.GradientSettings.MaxColorDelta;

                Color darkColor = interspaceColor.ToColor();
                interspaceColor.Luminosity += 2 * this.GradientSettings.MaxColorDelta;
                Color lightColor = interspaceColor.ToColor();
                //for this type, the space between and side is square. 
                //width=Proportion
                int InterspaceSize = System.Convert.ToInt32(System.Math.Round(System.Convert.ToSingle(1 / this.GradientSettings.Proportion), 0)) - 1;
                // InterspaceSize is round(1/Proportion)-1, so Proportion 0.25 gives 3 and each
                // strip reads edge, three BackColor pixels, edge. Pressed or selected puts the
                // dark edge first, otherwise the light edge.
                if (IsPressed || IsSelected)
                {
                    // Color order is part of the key, so the pressed and unpressed strips for the
                    // same colors are cached apart.
                    ComplexGradientRange key = new ComplexGradientRange(darkColor, BackColor, lightColor, InterspaceSize);
                    // Horizontal buttons use a 2-pixel-wide strip that varies top to bottom;
                    // vertical ones use a 2-pixel-tall strip that varies left to right.
                    if (this.orientation == Orientation.Horizontal)
                    {
                        if (!HorizontalGradients.ContainsKey(key))
                        {
                            gradient = new Bitmap(2, 2 + InterspaceSize);
                            for (int i = 0; i < 2; i++)
                            {
                                gradient.SetPixel(i, 0, darkColor);
                                for (int j = 0; j < InterspaceSize; j++)
                                {
                                    gradient.SetPixel(i, j + 1, this.BackColor);
                                }

                                gradient.SetPixel(i, InterspaceSize + 1, lightColor);

                            }
                            HorizontalGradients.Add(key, gradient);
                        }
                        gradient = HorizontalGradients[key];
                    }
                    else
                    {
                        if (!VerticalGradients.ContainsKey(key))
                        {
                            gradient = new Bitmap(2 + InterspaceSize, 2);
                            for (int i = 0; i < 2; i++)
                            {
                                gradient.SetPixel(0, i, darkColor);
                                for (int j = 0; j < InterspaceSize; j++)
                                {
                                    gradient.SetPixel(j + 1, i, this.BackColor);
                                }

                                gradient.SetPixel(InterspaceSize + 1, i, lightColor);

                            }
                            VerticalGradients.Add(key, gradient);
                        }
                        gradient = VerticalGradients[key];
                    }
                }
                else
                {
                    ComplexGradientRange key = new ComplexGradientRange(lightColor, BackColor, darkColor, InterspaceSize);
                    if (this.orientation == Orientation.Horizontal)
                    {
                        if (!HorizontalGradients.ContainsKey(key))
                        {
                            gradient = new Bitmap(2, 2 + InterspaceSize);
                            for (int i = 0; i < 2; i++)
                            {
                                gradient.SetPixel(i, 0, lightColor);
                                for (int j = 0; j < InterspaceSize; j++)
                                {
                                    gradient.SetPixel(i, j + 1, this.BackColor);
                                }
                                gradient.SetPixel(i, InterspaceSize + 1, darkColor);
                            }
                            HorizontalGradients.Add(key, gradient);
                        }
                        gradient = HorizontalGradients[key];
                    }
                    else
                    {
                        if (!VerticalGradients.ContainsKey(key))
                        {
                            gradient = new Bitmap(2 + InterspaceSize, 2);
                            for (int i = 0; i < 2; i++)
                            {
                                gradient.SetPixel(0, i, lightColor);
                                for (int j = 0; j < InterspaceSize; j++)
                                {
                                    gradient.SetPixel(j + 1, i, this.BackColor);
                                }
                                gradient.SetPixel(InterspaceSize + 1, i, darkColor);
                            }
                            VerticalGradients.Add(key, gradient);
                        }
                        gradient = VerticalGradients[key];
                    }
                }

                // On Windows CE the whole bitmap is the source. Elsewhere the source stops one
                // pixel short of the right and bottom edges.
                if (Tools.IsWindowsCe())
                {
                    graphics.DrawImage(gradient, bounds, new Rectangle(0, 0, gradient.Width, gradient.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    graphics.DrawImage(gradient, bounds, new Rectangle(0, 0, gradient.Width - 1, gradient.Height - 1), GraphicsUnit.Pixel);
                }

            }
            else
            {
                SolidBrush back = new System.Drawing.SolidBrush(this.BackColor);
                graphics.FillRectangle(back, bounds);
            }
            #endregion
            #region Border
            // The border is BackColor darkened by 30 and fully desaturated. Width and height are
            // reduced by one so DrawRectangle stays inside the control.
            if (HasBorder)
            {
                //Rectangle
                Rectangle rect = new Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1);
                rect.Offset(-location.X, -location.Y);
                //Pen
                ColorHSL colBG = new ColorHSL(this.BackColor);
                colBG.SubstractLuminosity(30);
                colBG.Saturation = 0;
                Pen pen = new System.Drawing.Pen(colBG.ToColor());
                graphics.DrawRectangle(pen, rect);
            }
#endregion
        }
		/// <summary>
		/// Returns the axis across the button's orientation. Any other value also gives Vertical.
		/// </summary>
		protected Orientation GetGradientOrientation()
		{
            if (this.orientation == Orientation.Horizontal)
			{
				return Orientation.Vertical;
			}
			else if(this.orientation==Orientation.Vertical)
			{
				return Orientation.Horizontal;
			}
            return Orientation.Vertical;
		}
		
		/// <summary>
		/// Splits the button into two edge bands and a center along the orientation. With Height 50
		/// and proportion 0.2, the bands are rows 0-10, 10-40 and 40-50. For any other orientation,
		/// all three rectangles are empty.
		/// </summary>
		protected Rectangle[] GetPartsForGradient(Point location)
		{
			Rectangle top=new Rectangle();
			Rectangle center=new Rectangle();
			Rectangle bottom=new Rectangle();
			float proportion=this.GradientSettings.Proportion;

			int height;
			int width;
			Rectangle[] result;


            if (this.orientation == Orientation.Horizontal)
			{
				height=System.Convert.ToInt32(this.Size.Height*proportion);
                top = new Rectangle(0, 0, this.Size.Width, height);
                center = new Rectangle(0, height, this.Size.Width, this.Size.Height - 2 * height);
                bottom = new Rectangle(0, this.Size.Height - height, this.Size.Width, height);

			}
            else if (this.orientation == Orientation.Vertical)
			{
				width=System.Convert.ToInt32(this.Size.Width*proportion);
                top = new Rectangle( 0, 0,width, this.Size.Height);
				center = new Rectangle(width, 0, this.Size.Width - 2*width, this.Size.Height);
				bottom =new Rectangle(this.Size.Width - width, 0, width, this.Size.Height);
			}

			result=new Rectangle[] {top, center, bottom};
			for(int k = 0; k < result.Length; k++)
			{
				result[k].Offset(-location.X, -location.Y);
			}

			return result;
		}

		/// <summary>
		/// Shades BackColor lighter by the current state's MaxColorDelta across the axis from
		/// GetGradientOrientation.
		/// </summary>
		protected void DrawLighterGradient(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, bool isReverse,bool isPress)
		{
			DrawingExtended.DrawGradient(graphics, bounds, this.BackColor, this.GradientSettings.MaxColorDelta, isReverse, this.GetGradientOrientation(), GradientType.Light);
		}

		/// <summary>
		/// Same as DrawLighterGradient but darkens.
		/// </summary>
		protected void DrawDarkerGradient(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, bool isReverse,bool isPress)
		{
			DrawingExtended.DrawGradient(graphics, bounds, this.BackColor, this.GradientSettings.MaxColorDelta, isReverse, this.GetGradientOrientation(), GradientType.Dark);

		}

        /// <summary>
        /// With Height 50, BorderDist is 5, iconDist 3 and IconHeight 16. The glyph square sits at
        /// y 8, centered across the width, and the caption box spans y 32 to 48. Without an icon,
        /// the caption is centered in the whole control. Both the frame and the glyph use
        /// IconFrameColor.
        /// </summary>
        private void MenuButton_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            RectangleF locationText;
            if (this.Icon != IconCharset.None)
            {
                int BorderDist = (int)(this.Height / 10);
                int iconDist = (int)(this.Height / 15);
                int IconHeight = (int)(this.Height / 3);
                // Keeps the button's font size and style but uses the FontAwesome face to draw the
                // glyph character.
                Font font = new Font("FontAwesome", this.Font.Size, this.Font.Style);

                var iconLocation = new RectangleF((this.Width - IconHeight) / 2f, BorderDist + iconDist, IconHeight, IconHeight);

                DrawingExtended.DrawFrame(e.Graphics, this.IconFrameColor, iconLocation.X, iconLocation.Y, IconHeight);
                DrawingExtended.DrawCenteredText(e.Graphics, ((char)this.Icon).ToString(), iconLocation, this.IconFrameColor, font, true);
                locationText = new RectangleF(0, this.Height - BorderDist - IconHeight + iconDist, this.Width, IconHeight);
            }
            else
            {
                locationText = new RectangleF(0, 0, this.Width, this.Height);
            }
            if (this.Text != string.Empty)
            {
                DrawingExtended.DrawCenteredText(e.Graphics, this.Text, locationText, this.LabelForeColor, this.Font, false);
            }
        }
	}
}
