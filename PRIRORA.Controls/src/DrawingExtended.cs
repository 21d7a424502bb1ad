using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework;

namespace PRIRORA.Controls {
	/// <summary>
	/// Drawing Extensions Class
	/// </summary>
	public static class DrawingExtended {

		#region String

		/// <summary>
		/// Draw centered TextLabel text in Graphics with complementaries function of TextLabel, the cursor is not visible.
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="label">Label object</param>
		/// <param name="style">Style of the Label</param>
		/// <returns>Modified State</returns>
		public static Rectangle DrawStringCenteredInLabel( Graphics g, CustomLabel label, StyleLabel style ) {
			return DrawStringCenteredInLabel( g, label, style, new Point( 0, 0 ), false );
		}

		/// <summary>
		/// Draw centered TextLabel text in Graphics with complementaries function of TextLabel, the cursor is not visible.
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="label">Label object</param>
		/// <param name="style">Style of the Label</param>
		/// <param name="canBeResized">If true, resize the TextLabel to correspond to the text print height</param>
		/// <returns>Modified State</returns>
		public static Rectangle DrawStringCenteredInLabel( Graphics g, CustomLabel label, StyleLabel style, bool canBeResized ) {
			return DrawStringCenteredInLabel( g, label, style, new Point( 0, 0 ), canBeResized );
		}

		/// <summary>
		/// Draw centered TextLabel text in Graphics with complementaries function of TextLabel, the cursor is not visible.
		/// </summary>
		/// <param name="g">Graphics context</param>
		/// <param name="label">Label object</param>
		/// <param name="style">Style of the Label</param>
		/// <param name="location">Relative Location of the object base on the context of this label</param>
		/// <param name="canBeResized">If true, resize the TextLabel to correspond to the text print height</param>
		/// <returns>Modified State</returns>
		public static Rectangle DrawStringCenteredInLabel( Graphics g, CustomLabel label, StyleLabel style, Point location, bool canBeResized ) {

			// Only the width and height of the measured text are used from here on. X and Y are
			// always 0 from MeasureString.
			Rectangle textSize = MeasureString(g, label.Text, label.Font, label.Size);

			int add = 0;
			// With a fixed base height, the text box is forced to that height. "add" then shifts
			// the drawn text down by the difference between the forced and the measured height.
			if (label.UseBaseHeight && label.BaseHeight > 0) {
				add = label.BaseHeight - textSize.Height;

				textSize.Height = label.BaseHeight;
			}

			// Delta shift for exact center
			double centralizeExactDelta = 0;
			// Centred alignments move by half the shadow offset so the text and its shadow
			// together look centred.
			if (style.HasShadow) {
				// with shadow correction
				centralizeExactDelta = -label.ShadowOffset / 2.0;
			}


			// Both values are 0 here, because MeasureString always returns a rectangle at the
			// origin. They are subtracted from the draw position below.
			int x = textSize.X;   // x depends on the font witch draw space on the left side of the text
			int y = textSize.Y;   // y depends on the font witch draw space on the top side of the text

			// Alignment of the text
			// of the canvas relative to the parent control
			switch (label.TextAlignment) {
				case TextAlignment.TopLeft:
					textSize.X = label.Padding.Left;
					textSize.Y = label.Padding.Top;
					break;
				case TextAlignment.TopCenter:
					textSize.X = Convert.ToInt32((label.Size.Width / 2.0) - (textSize.Size.Width / 2.0) + centralizeExactDelta);
					textSize.Y = label.Padding.Top;
					break;
				case TextAlignment.TopRight:
					textSize.X = Convert.ToInt32(label.Size.Width - textSize.Size.Width) - label.Padding.Right;
					textSize.Y = label.Padding.Top;
					break;
				case TextAlignment.CenterLeft:
					textSize.X = label.Padding.Left;
					textSize.Y = Convert.ToInt32((label.Size.Height / 2.0) - (textSize.Size.Height / 2.0) + centralizeExactDelta);
					break;
				case TextAlignment.CenterCenter:
					textSize.X = Convert.ToInt32((label.Size.Width / 2.0) - (textSize.Size.Width / 2.0) + centralizeExactDelta);
					textSize.Y = Convert.ToInt32((label.Size.Height / 2.0) - (textSize.Size.Height / 2.0) + centralizeExactDelta);
					break;
				case TextAlignment.CenterRight:
					textSize.X = Convert.ToInt32(label.Size.Width - textSize.Size.Width) - label.Padding.Right;
					textSize.Y = Convert.ToInt32((label.Size.Height / 2.0) - (textSize.Size.Height / 2.0) + centralizeExactDelta);
					break;
				case TextAlignment.BottomLeft:
					textSize.X = label.Padding.Left;
					textSize.Y = Convert.ToInt32(label.Size.Height - textSize.Size.Height) - label.Padding.Bottom;
					break;
				case TextAlignment.BottomCenter:
					textSize.X = Convert.ToInt32((label.Size.Width / 2.0) - (textSize.Size.Width / 2.0) + centralizeExactDelta);
					textSize.Y = Convert.ToInt32(label.Size.Height - textSize.Size.Height) - label.Padding.Bottom;
					break;
				case TextAlignment.BottomRight:
					textSize.X = Convert.ToInt32(label.Size.Width - textSize.Size.Width) - label.Padding.Right;
					textSize.Y = Convert.ToInt32(label.Size.Height - textSize.Size.Height) - label.Padding.Bottom;
					break;
			}


			// If no transparent then draw background.
			if (!style.BackColor.IsTransparent) {
				Rectangle r = new Rectangle( label.ClientRectangle.X, label.ClientRectangle.Y, label.ClientRectangle.Width, label.ClientRectangle.Height );
				r.Offset( location.X, location.Y );
				g.FillRectangle( new SolidBrush( style.BackColor.ToColor() ), r );
			}

			int shadow = 0;
			if (style.HasShadow) {
				SolidBrush shadowBrush = new SolidBrush( label.GetShadowColor( style.ForeColor ).ToColor() );
				Point offsetShadowPoint = new Point( location.X + textSize.X - x, location.Y + textSize.Y - y );

				// Light text gets its shadow drawn up and to the left, and the text itself moves
				// down and to the right by the offset. Dark text keeps its place and the shadow is
				// drawn down and to the right.
				if (new ColorHSL(style.ForeColor).Luminosity >= label.ShadowLuminosityThreshold) {
					offsetShadowPoint = new Point( offsetShadowPoint.X - label.ShadowOffset, offsetShadowPoint.Y - label.ShadowOffset );
					shadow = label.ShadowOffset;
				}
				else {
					offsetShadowPoint = new Point( offsetShadowPoint.X + label.ShadowOffset, offsetShadowPoint.Y + label.ShadowOffset );
					shadow = 0;
				}

				// "shadow" is added to the shadow position as well. For light text this cancels
				// the earlier subtraction, so the shadow lands at the text's base position.
				g.DrawString( label.Text, label.Font, shadowBrush, offsetShadowPoint.X + shadow, offsetShadowPoint.Y + shadow + add );
			}

			SolidBrush brush = new SolidBrush( style.ForeColor.ToColor() );
			Point offsetPoint = new Point( location.X + textSize.X - x, location.Y + textSize.Y - y );
			g.DrawString( label.Text, label.Font, brush, offsetPoint.X + shadow, offsetPoint.Y + shadow + add);

			// Returns the alignment-adjusted text rectangle, not the label's bounds. Its Height is
			// BaseHeight when a base height is in use.
			return textSize;
		}

		/// <summary>
		/// Measures text size
		/// </summary>
		/// <param name="g">Graphic Context</param>
		/// <param name="text">Text to Mesure</param>
		/// <param name="font">Font</param>
		/// <param name="size">Size of Whole Control</param>
		/// <returns>Size of the Text</returns>
		public static Rectangle MeasureString(Graphics g, char text, Font font, Size size) {
			return MeasureString( g, text.ToString(), font, size );
		}

		/// <summary>
		/// Measures text size
		/// </summary>
		/// <param name="g">Graphic Context</param>
		/// <param name="text">Text to Mesure</param>
		/// <param name="font">Font</param>
		/// <param name="size">Size of Whole Control</param>
		/// <returns>Size of the Text</returns>
		public static Rectangle MeasureString(Graphics g, string text, Font font, Size size)
		{
			Rectangle textSize = new Rectangle();

			SizeF sizef = g.MeasureString(text, font);
			// Convert.ToInt32 rounds to the nearest integer, with ties going to the even number.
			// The size can therefore be a little smaller than the real text width.
			textSize = new Rectangle(0, 0, Convert.ToInt32(sizef.Width), Convert.ToInt32(sizef.Height));

			return textSize;

		}

		#endregion

		#region Control

		/// <summary>
		/// Makes an image transparent for visible NORROTIA Controls
		/// </summary>
		/// <param name="imageGraphics">Graphics of the image on which we make it transparent</param>
		/// <param name="location">Location of the control to erase</param>
		/// <param name="control">Control to make invisible</param>
		public static void MakeImageTransparent(Graphics imageGraphics, Point location, ABS_CustomControl control) {
			// A painting parent redraws its own background into this image at the control's
			// offset, which simulates transparency. Any other parent just gets a flat fill with
			// its BackColor. A null Parent throws in either case.
			if (control.Parent is IPaintControl) {
				// Make the control transparent by calling the parent drawing function
				PaintEventArgs e = new PaintEventArgs(imageGraphics, new Rectangle());
				(control.Parent as IPaintControl).InvokePaintBackground(e, new Point(control.Location.X + location.X, control.Location.Y + location.Y));
			}
			else {
				// clear image with the parent backgroud color of this Control
				imageGraphics.Clear(control.Parent.BackColor);
			}
		}
		#endregion

		#region Drawing

		#region Gradient

		/// <summary>
		/// Draw a gradient background.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="bounds"></param>
		/// <param name="color"></param>
		/// <param name="maxColorDelta"></param>
		/// <param name="isReverse"></param>
		/// <param name="orientation"></param>
		public static void DrawGradient(Graphics graphics, Rectangle bounds, Color color, int maxColorDelta, bool isReverse, Orientation orientation, GradientType gradientStyle) {
			DrawGradient(graphics, bounds, new ColorHSL(color), maxColorDelta, isReverse, orientation, gradientStyle);
		}

		/// <summary>
		/// Draw a gradient background.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="bounds"></param>
		/// <param name="color"></param>
		/// <param name="maxColorDelta"></param>
		/// <param name="isReverse"></param>
		/// <param name="orientation"></param>
		public static void DrawGradient(Graphics graphics, Rectangle bounds, ColorHSL color, int maxColorDelta, bool isReverse, Orientation orientation, GradientType gradientStyle) {
			int delta = 0;
			int colorDelta = 0;

			Pen pen = new Pen(color.ToColor());

			if (orientation == Orientation.Vertical) {
				for (int i = 0; i < bounds.Height; i++) {
					// The integer division keeps the result between 0 and maxColorDelta. A new pen
					// is made only when the step value changes, so bands of equal colour reuse one
					// pen. With maxColorDelta 10 and Height 100, the colour changes every 10 rows.
					if (isReverse)
						colorDelta = maxColorDelta * (bounds.Height - i) / bounds.Height;
					else
						colorDelta = maxColorDelta * i / bounds.Height;

					// delta starts at 0, so rows whose step is 0 use the base-colour pen made
					// before the loop.
					if (colorDelta != delta) {
						ColorHSL tempColor = new ColorHSL(color);
						if (gradientStyle == GradientType.Dark)
							tempColor.Luminosity -= colorDelta;
						else
							tempColor.Luminosity += colorDelta;

						pen = new Pen(tempColor.ToColor());

						delta = colorDelta;
					}

					graphics.DrawLine(pen, bounds.X, bounds.Y + i, bounds.X + bounds.Width, bounds.Y + i);
				}
			}
			else if (orientation == Orientation.Horizontal) {
				for (int i = 0; i < bounds.Width; i++) {
					if (isReverse)
						colorDelta = maxColorDelta * (bounds.Width - i) / bounds.Width;
					else
						colorDelta = maxColorDelta * i / bounds.Width;

					if (colorDelta != delta) {
						ColorHSL tempColor = new ColorHSL(color);
						if (gradientStyle == GradientType.Dark)
							tempColor.Luminosity -= colorDelta;
						else
							tempColor.Luminosity += colorDelta;

						pen = new Pen(tempColor.ToColor());

						delta = colorDelta;
					}

					graphics.DrawLine(pen, bounds.X + i, bounds.Y, bounds.X + i, bounds.Y + bounds.Height);
				}
			}
		}
		#endregion

		#region Rounded Rectangle

		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		public static void DrawRoundedRectangle(Graphics graphics, Color color, Rectangle rectangle) {
			DrawRoundedRectangle(graphics, color, rectangle, 0, Color.Black);
		}

		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		/// <param name="radius"></param>
		/// <param name="cornerColor"></param>
		public static void DrawRoundedRectangle(Graphics graphics, Color color, Rectangle rectangle, int radius, Color cornerColor) {
			DrawRoundedRectangle1(graphics, color, rectangle, radius, cornerColor, false, GradientType.Light, 0);
		}


		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		/// <param name="radius"></param>
		/// <param name="cornerColor"></param>
		/// <param name="gradient"></param>
		/// <param name="gradientType"></param>
		/// <param name="maxColorDelta"></param>
		public static void DrawRoundedRectangle1(Graphics graphics, Color color, Rectangle rectangle, int radius, Color cornerColor, bool gradient, GradientType gradientType, int maxColorDelta) {
			Pen pen = new Pen(color);
			Pen cornerPen = new Pen(cornerColor);

			int x = 0;
			int colorDelta = 0;
			int delta = 0;

			for (int i = 0; i < rectangle.Height; i++) {
				if (gradient) {
					// Unlike DrawGradient, this divides by Height - 1, so the first row gets the
					// full maxColorDelta and the last row gets 0. A rectangle of height 1 with
					// gradient on divides by zero.
					colorDelta = maxColorDelta * (rectangle.Height - 1 - i) / (rectangle.Height - 1);

					if (colorDelta != delta) {
						ColorHSL tempColor = new ColorHSL(color);
						if (gradientType == GradientType.Dark)
							tempColor.Luminosity -= colorDelta;
						else
							tempColor.Luminosity += colorDelta;

						pen = new Pen(tempColor.ToColor());

						delta = colorDelta;
					}
				}

				x = 0;

				// Row inset for the corner arc: x = r - sqrt(i(2r - i)). For example, r = 4 gives
				// i = 0 -> 4, i = 1 -> 2, i = 2 -> 1, i = 3 -> 1. Rows between the two arcs are
				// drawn full width.
				if (i < radius) {
					x = radius - (int)Math.Sqrt(i * (2 * radius - i));
				}
				else if (i > (rectangle.Height - 1 - radius)) {
					// Mirror of the top arc: the distance from the bottom edge is used as the row
					// index.
					int row = rectangle.Height - 1 - i;
					x = radius - (int)Math.Sqrt(row * (2 * radius - row));
				}

				graphics.DrawLine(pen, rectangle.X + x, rectangle.Y + i, rectangle.X + rectangle.Width - 1 - x, rectangle.Y + i);
			}
		}



		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		/// <param name="radius"></param>
		/// <param name="cornerColor"></param>
		/// <param name="isGradient"></param>
		/// <param name="gradientType"></param>
		/// <param name="maxColorDelta"></param>
		public static void DrawRoundedRectangle2(Graphics graphics, Color color, Rectangle rectangle, int radius, Color cornerColor, bool isGradient, GradientType gradientType, int maxColorDelta) {
			if (isGradient) {
				ColorHSL gradientTopColor = new ColorHSL(color);

				if (gradientType == GradientType.Dark)
					gradientTopColor.Luminosity -= maxColorDelta;
				else
					gradientTopColor.Luminosity += maxColorDelta;

				Bitmap bmp = GenerateGradient(gradientTopColor.ToColor(), color);

				if (Tools.IsWindowsCe()) {
					graphics.DrawImage(bmp, rectangle, new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
				}
				else {
					// The source rectangle is shortened by one pixel on each axis so interpolation
					// stays between the pixel centres. On Windows CE the full bitmap is used
					// instead.
					graphics.DrawImage(bmp, rectangle, new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1), GraphicsUnit.Pixel);
				}
			}
			else {
				graphics.FillRectangle(new SolidBrush(color), rectangle);
			}

			Pen cornerPen = new Pen(cornerColor);

			int x = radius;

			for (int i = 0; i < radius; i++) {
				// Inset of the background-coloured corner mask on row i. The loop stops once the
				// inset drops below 2 pixels, because the arc has then reached the edge.
				x = radius - (int)Math.Sqrt(i * (2 * radius - i)) - 1;

				if (x < 2) {
					break;
				}

				// Top left corner
				graphics.DrawLine(cornerPen, rectangle.X, rectangle.Y + i, rectangle.X + x, rectangle.Y + i);
				// The same inset drawn as a column, so each corner is masked symmetrically along
				// both axes.
				graphics.DrawLine(cornerPen, rectangle.X + i, rectangle.Y, rectangle.X + i, rectangle.Y + x);

				// Top right corner
				graphics.DrawLine(cornerPen, rectangle.X + rectangle.Width - 1, rectangle.Y + i, rectangle.X + rectangle.Width - 1 - x, rectangle.Y + i);
				graphics.DrawLine(cornerPen, rectangle.X + rectangle.Width - 1 - i, rectangle.Y, rectangle.X + rectangle.Width - 1 - i, rectangle.Y + x);

				// Bottom left corner
				graphics.DrawLine(cornerPen, rectangle.X, rectangle.Y + rectangle.Height - 1 - i, rectangle.X + x, rectangle.Y + rectangle.Height - 1 - i);
				graphics.DrawLine(cornerPen, rectangle.X + i, rectangle.Y + rectangle.Height - 1, rectangle.X + i, rectangle.Y + rectangle.Height - 1 - x);

				// Bottom right corner
				graphics.DrawLine(cornerPen, rectangle.X + rectangle.Width - 1, rectangle.Y + rectangle.Height - 1 - i, rectangle.X + rectangle.Width - 1 - x, rectangle.Y + rectangle.Height - 1 - i);
				graphics.DrawLine(cornerPen, rectangle.X + rectangle.Width - 1 - i, rectangle.Y + rectangle.Height - 1, rectangle.X + rectangle.Width - 1 - i, rectangle.Y + rectangle.Height - 1 - x);
			}
		}

		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		/// <param name="radius"></param>
		/// <param name="cornerColor"></param>
		/// <param name="isGradient"></param>
		/// <param name="gradientType"></param>
		/// <param name="maxColorDelta"></param>
		public static void DrawRoundedRectangle3(Graphics graphics, Color color, Rectangle rectangle, int radius, Color cornerColor, bool isGradient, GradientType gradientType, int maxColorDelta) {

			Brush brush;
			if (isGradient) {
				ColorHSL gradientTopColor = new ColorHSL(color);

				if (gradientType == GradientType.Dark)
					gradientTopColor.Luminosity -= maxColorDelta;
				else
					gradientTopColor.Luminosity += maxColorDelta;

				// The texture brush is moved to the rectangle's top-left corner, so the cached
				// bitmap lines up with the rectangle wherever it starts.
				Bitmap temp = GenerateBackground(gradientTopColor.ToColor(), color, rectangle.Height, rectangle.Width);
				TextureBrush textureBrush = new TextureBrush(temp);
				textureBrush.TranslateTransform(rectangle.X, rectangle.Y);
				brush = textureBrush;
			}
			else {
				brush = new SolidBrush(color);
			}

			// Offsets of arc points at 30, 45 and 60 degrees from the axis: r(1 - cos30), r(1 -
			// cos45) and r(1 - cos60). For example, r = 10 gives 2, 3 and 5.
			int delta_x1 = radius - (int)(radius * Math.Sqrt(3) / 2);
			int delta_x2 = radius - (int)(radius / Math.Sqrt(2));
			int delta_x3 = radius - radius / 2;

			List<Point> points = new List<Point>();
			// Each corner is approximated by seven points, from the straight edge through three
			// arc samples to the next edge, with one-pixel steps at both ends. Points run
			// clockwise starting at the top-left.
			points.Add(new Point(rectangle.Left, rectangle.Top + radius));
			points.Add(new Point(rectangle.Left + 1, rectangle.Top + radius));
			points.Add(new Point(rectangle.Left + delta_x1, rectangle.Top + delta_x3));
			points.Add(new Point(rectangle.Left + delta_x2, rectangle.Top + delta_x2));
			points.Add(new Point(rectangle.Left + delta_x3, rectangle.Top + delta_x1));
			points.Add(new Point(rectangle.Left + radius, rectangle.Top + 1));
			points.Add(new Point(rectangle.Left + radius, rectangle.Top));

			points.Add(new Point(rectangle.Right - radius, rectangle.Top));
			points.Add(new Point(rectangle.Right - radius, rectangle.Top + 1));
			points.Add(new Point(rectangle.Right - delta_x3, rectangle.Top + delta_x1));
			points.Add(new Point(rectangle.Right - delta_x2, rectangle.Top + delta_x2));
			points.Add(new Point(rectangle.Right - delta_x1, rectangle.Top + delta_x3));
			points.Add(new Point(rectangle.Right - 1, rectangle.Top + radius));
			points.Add(new Point(rectangle.Right, rectangle.Top + radius));

			points.Add(new Point(rectangle.Right, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Right - 1, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Right - delta_x1, rectangle.Bottom - delta_x3));
			points.Add(new Point(rectangle.Right - delta_x2, rectangle.Bottom - delta_x2));
			points.Add(new Point(rectangle.Right - delta_x3, rectangle.Bottom - delta_x1));
			points.Add(new Point(rectangle.Right - radius, rectangle.Bottom - 1));
			points.Add(new Point(rectangle.Right - radius, rectangle.Bottom));

			points.Add(new Point(rectangle.Left + radius, rectangle.Bottom));
			points.Add(new Point(rectangle.Left + radius, rectangle.Bottom - 1));
			points.Add(new Point(rectangle.Left + delta_x3, rectangle.Bottom - delta_x1));
			points.Add(new Point(rectangle.Left + delta_x2, rectangle.Bottom - delta_x2));
			points.Add(new Point(rectangle.Left + delta_x1, rectangle.Bottom - delta_x3));
			points.Add(new Point(rectangle.Left + 1, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Left, rectangle.Bottom - radius));

			graphics.FillPolygon(brush, points.ToArray());
		}

		/// <summary>
		/// Draw a Rounded Rectangle.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color"></param>
		/// <param name="rectangle"></param>
		/// <param name="radius"></param>
		/// <param name="cornerColor"></param>
		/// <param name="isGradient"></param>
		/// <param name="gradientType"></param>
		/// <param name="maxColorDelta"></param>
		public static void DrawRoundedRectangle4(Graphics graphics, Color color, Rectangle rectangle, int radius, Color cornerColor, bool isGradient, GradientType gradientType, int maxColorDelta) {
			int delta_x1 = radius - (int)(radius * Math.Sqrt(3) / 2);
			int delta_x2 = radius - (int)(radius / Math.Sqrt(2));
			int delta_x3 = radius - radius / 2;

			List<Point> points = new List<Point>();
			points.Add(new Point(rectangle.Left, rectangle.Top + radius));
			points.Add(new Point(rectangle.Left + 1, rectangle.Top + radius));
			points.Add(new Point(rectangle.Left + delta_x1, rectangle.Top + delta_x3));
			points.Add(new Point(rectangle.Left + delta_x2, rectangle.Top + delta_x2));
			points.Add(new Point(rectangle.Left + delta_x3, rectangle.Top + delta_x1));
			points.Add(new Point(rectangle.Left + radius, rectangle.Top + 1));
			points.Add(new Point(rectangle.Left + radius, rectangle.Top));

			points.Add(new Point(rectangle.Right - radius, rectangle.Top));
			points.Add(new Point(rectangle.Right - radius, rectangle.Top + 1));
			points.Add(new Point(rectangle.Right - delta_x3, rectangle.Top + delta_x1));
			points.Add(new Point(rectangle.Right - delta_x2, rectangle.Top + delta_x2));
			points.Add(new Point(rectangle.Right - delta_x1, rectangle.Top + delta_x3));
			points.Add(new Point(rectangle.Right - 1, rectangle.Top + radius));
			points.Add(new Point(rectangle.Right, rectangle.Top + radius));

			points.Add(new Point(rectangle.Right, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Right - 1, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Right - delta_x1, rectangle.Bottom - delta_x3));
			points.Add(new Point(rectangle.Right - delta_x2, rectangle.Bottom - delta_x2));
			points.Add(new Point(rectangle.Right - delta_x3, rectangle.Bottom - delta_x1));
			points.Add(new Point(rectangle.Right - radius, rectangle.Bottom - 1));
			points.Add(new Point(rectangle.Right - radius, rectangle.Bottom));

			points.Add(new Point(rectangle.Left + radius, rectangle.Bottom));
			points.Add(new Point(rectangle.Left + radius, rectangle.Bottom - 1));
			points.Add(new Point(rectangle.Left + delta_x3, rectangle.Bottom - delta_x1));
			points.Add(new Point(rectangle.Left + delta_x2, rectangle.Bottom - delta_x2));
			points.Add(new Point(rectangle.Left + delta_x1, rectangle.Bottom - delta_x3));
			points.Add(new Point(rectangle.Left + 1, rectangle.Bottom - radius));
			points.Add(new Point(rectangle.Left, rectangle.Bottom - radius));

			Brush brush;
			if (isGradient) {
				ColorHSL gradientTopColor = new ColorHSL(color);
				if (gradientType == GradientType.Dark)
					gradientTopColor.Luminosity -= maxColorDelta;
				else
					gradientTopColor.Luminosity += maxColorDelta;

				// The brush is built from bmp2 and used only inside these using blocks, because
				// bmp2 is disposed when they end.
				using (Bitmap bmp2 = new Bitmap(rectangle.Width, rectangle.Height))
				{
					Bitmap bmp = GenerateGradient(gradientTopColor.ToColor(), color);

					using (Graphics g = Graphics.FromImage(bmp2)) {
						if (Tools.IsWindowsCe()) {
							g.DrawImage(bmp, new Rectangle(0, 0, rectangle.Width, rectangle.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
						}
						else {
							g.DrawImage(bmp, new Rectangle(0, 0, rectangle.Width, rectangle.Height), new Rectangle(0, 0, bmp.Width - 1, bmp.Height - 1), GraphicsUnit.Pixel);
						}

						brush = new TextureBrush(bmp2);
						((TextureBrush)brush).TranslateTransform(rectangle.X, rectangle.Y);
						graphics.FillPolygon(brush, points.ToArray());
					}
				}
			}
			else {
				brush = new SolidBrush(color);
				graphics.FillPolygon(brush, points.ToArray());
			}
		}

		/// <summary>
		/// Generate a background.
		/// </summary>
		/// <param name="topColor"></param>
		/// <param name="bottomColor"></param>
		/// <param name="height"></param>
		/// <param name="width"></param>
		/// <returns></returns>
		private static Bitmap GenerateBackground(Color topColor, Color bottomColor, int height, int width) {
			BackgroundButtonRange range = new BackgroundButtonRange(topColor, bottomColor, height);

			// Rebuild when there is no entry yet, or when the stored bitmap is narrower than the
			// width now asked for. A wider stored bitmap is returned as is, so callers may get an
			// image wider than the rectangle.
			if (!PRIRORA.Controls.DrawingExtended.BackgroundsRectangle.ContainsKey(range) ||
				 PRIRORA.Controls.DrawingExtended.BackgroundsRectangle[range].Width < width) {
				Bitmap bitmap = GenerateGradient(topColor, bottomColor);
				Bitmap background = new Bitmap(width, height);
				Graphics graphics = Graphics.FromImage(background);
				if (Tools.IsWindowsCe()) {
					// This code will solve crash on Windows CE version of the app.
					graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height),
					new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
				}
				else {
					graphics.DrawImage(bitmap, new Rectangle(0, 0, width, height),
					new Rectangle(0, 0, bitmap.Width - 1, bitmap.Height - 1), GraphicsUnit.Pixel);
				}
				// Remove before Add because Add throws on an existing key. Remove is a no-op when
				// the key is absent.
				BackgroundsRectangle.Remove(range);
				BackgroundsRectangle.Add(range, background);
			}

			return BackgroundsRectangle[range];
		}

		/// <summary>
		/// Generate a gradient.
		/// </summary>
		/// <param name="topColor"></param>
		/// <param name="bottomColor"></param>
		/// <returns></returns>
		private static Bitmap GenerateGradient(Color topColor, Color bottomColor) {
			GradientRange range = new GradientRange(topColor, bottomColor);
			if (!PRIRORA.Controls.DrawingExtended.SimpleGradient.ContainsKey(range)) {
				// A 2x2 bitmap, top row one colour and bottom row the other. Stretching it with
				// interpolation produces a vertical gradient at any size.
				Bitmap bitmap = new Bitmap(2, 2);
				bitmap.SetPixel(0, 0, topColor);
				bitmap.SetPixel(1, 0, topColor);
				bitmap.SetPixel(0, 1, bottomColor);
				bitmap.SetPixel(1, 1, bottomColor);
				SimpleGradient.Add(range, bitmap);
			}
			return PRIRORA.Controls.DrawingExtended.SimpleGradient[range];
		}
		#endregion

		#region DesignSelector

		/// <summary>
		/// Draw a selector with a drop shadow.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="backColor"></param>
		/// <param name="foreColor"></param>
		/// <param name="deltaShadowLuminosity"></param>
		/// <param name="mode"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="cornerRadius"></param>
		/// <param name="shadowHeight"></param>
		/// <param name="maxDeltaGradient"></param>
		/// <param name="text"></param>
		/// <param name="editFrameWidth"></param>
		/// <param name="font"></param>
		/// <param name="isFontSizeAdaptable"></param>
		/// <param name="ratioTextArea"></param>
		public static void DrawDesignSelectorLabel1(Graphics graphics, Color parentBackColor, Color backColor, Color foreColor, int deltaShadowLuminosity, Mode mode, int width, int height, int cornerRadius, int shadowHeight, int maxDeltaGradient, int editFrameWidth, string text, Font font, bool isFontSizeAdaptable, float ratioTextArea) {

			DrawDesignSelectorLabel(graphics, parentBackColor, backColor, foreColor, backColor, deltaShadowLuminosity, mode, width, height, cornerRadius, shadowHeight, maxDeltaGradient, editFrameWidth, text, font, isFontSizeAdaptable, ratioTextArea);
		}

		/// <summary>
		/// Draw a selector with a drop shadow.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="backColor"></param>
		/// <param name="foreColor"></param>
		/// <param name="deltaShadowLuminosity"></param>
		/// <param name="mode"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="cornerRadius"></param>
		/// <param name="shadowHeight"></param>
		/// <param name="maxDeltaGradient"></param>
		/// <param name="text"></param>
		/// <param name="editFrameWidth"></param>
		/// <param name="font"></param>
		/// <param name="isFontSizeAdaptable"></param>
		/// <param name="ratioTextArea"></param>
		public static void DrawDesignSelectorLabel(Graphics graphics, Color parentBackColor, Color backColor, Color foreColor, Color borderColor, int deltaShadowLuminosity, Mode mode, int width, int height, int cornerRadius, int shadowHeight, int maxDeltaGradient, int editFrameWidth, string text, Font font, bool isFontSizeAdaptable, float ratioTextArea) {
			// The whole surface is cleared first, so the pixels outside the rounded corners show
			// the parent colour.
			graphics.Clear( parentBackColor );

			// outerColor and whiteSmoke are computed here but not used in any of the modes below.
			ColorHSL outerColor = new ColorHSL(borderColor);
			outerColor.SubstractLuminosity( deltaShadowLuminosity );

			Color whiteSmoke = Color.WhiteSmoke;

			switch (mode) {
				case NORROTIA.Framework.TouchScreenControl.Mode.Released:
					//Background
					DrawRoundedRectangle1(graphics, borderColor, new Rectangle(0, 0, width, height), cornerRadius, parentBackColor, false, GradientType.Light, maxDeltaGradient);

					//Main Background gradient
					DrawRoundedRectangle1(graphics, backColor, new Rectangle(1, 1, width - 2, height - 2), cornerRadius, borderColor, false, GradientType.Light, maxDeltaGradient);

					//Text
					DrawCenteredText(graphics, text, new RectangleF(0, 0, Convert.ToSingle(width), Convert.ToSingle(height)), foreColor, font, isFontSizeAdaptable);

					break;
				case NORROTIA.Framework.TouchScreenControl.Mode.Edited:
					//Mouse Over
					DrawRoundedRectangle1(graphics, foreColor, new Rectangle(0, 0, width, height), cornerRadius, parentBackColor, false, GradientType.Light, maxDeltaGradient);
					// The inner frame is inset by editFrameWidth on each side, so the outer
					// foreColor fill shows as a ring of that thickness.
					DrawRoundedRectangle1(graphics, borderColor, new Rectangle(editFrameWidth, editFrameWidth, width - 2 * editFrameWidth, height - 2 * editFrameWidth), cornerRadius, foreColor, false, GradientType.Light, maxDeltaGradient);

					//Main Background gradient
					DrawRoundedRectangle1(graphics, backColor, new Rectangle(editFrameWidth + 1, editFrameWidth + shadowHeight, width - 2 * (editFrameWidth + 1), height - shadowHeight - 2 * editFrameWidth - 1), cornerRadius, borderColor, false, GradientType.Light, maxDeltaGradient);

					//Text
					DrawCenteredText(graphics, text, new RectangleF(0, Convert.ToSingle(shadowHeight), Convert.ToSingle(width), Convert.ToSingle(height - shadowHeight)), foreColor, font, isFontSizeAdaptable);

					break;
				case NORROTIA.Framework.TouchScreenControl.Mode.Pressed:
					//Background
					DrawRoundedRectangle1(graphics, borderColor, new Rectangle(0, 0, width, height), cornerRadius, parentBackColor, false, GradientType.Light, maxDeltaGradient);

					//Main Background gradient
					DrawRoundedRectangle1(graphics, backColor, new Rectangle(1, shadowHeight, width - 2, height - shadowHeight - 1), cornerRadius, borderColor, false, GradientType.Light, maxDeltaGradient);

					//Text
					DrawCenteredText(graphics, text, new RectangleF(0, Convert.ToSingle(shadowHeight), Convert.ToSingle(width), Convert.ToSingle(height - shadowHeight)), foreColor, font, isFontSizeAdaptable);

					break;
			}
		}
		#endregion

		#region Useful
		public static Control GetFirstNonTransparentParent(Control c) {
			Control parent = c;
			// Climbs up while the back colour is fully transparent (alpha 0). It stops at the
			// top-level control even if that one is transparent too.
			while (parent.BackColor.A == 0) {
				if (parent.Parent == null)
					break;
				parent = parent.Parent;
			}
			return parent;
		}
		#endregion

		#region Frame
		
		/// <summary>
		/// Draws a polygon in the style of a brackets '[' or ']'
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="color">Color of the polygon</param>
		/// <param name="x_"></param>
		/// <param name="y_"></param>
		/// <param name="size_"></param>
		public static void DrawFrame(Graphics graphics, Color color, float x_, float y_, float size_) {
			int x = Convert.ToInt32(x_);
			int y = Convert.ToInt32(y_);
			int size = Convert.ToInt32(size_);
			Pen pen = new Pen(color, 3);
			
			Point[] points = new Point[12];
			// Twelve points trace a square enclosing (x, y, size), with its corners cut 3 pixels
			// outside the square. It is drawn with a 3-pixel pen.
			points[0 ] = new Point(x-3	 , y      );
			points[1 ] = new Point(x-2	 , y-2	  );
			points[2 ] = new Point(x     , y-3    );
			points[3 ] = new Point(x+size, y-3    );
			points[4 ] = new Point(x+size+2, y-2  );
			points[5 ] = new Point(x+size+3, y    );
			points[6 ] = new Point(x+size+3, y+size  );
			points[7 ] = new Point(x+size+2, y+size+2);
			points[8 ] = new Point(x+size    , y+size+3);
			points[9 ] = new Point(x         , y+size+3);
			points[10] = new Point(x-2       , y+size+2);
			points[11] = new Point(x-3       , y+size  );

			graphics.DrawPolygon(pen, points);
		}
		#endregion

		#region Text

		/// <summary>
		/// Draw text.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="text"></param>
		/// <param name="area"></param>
		/// <param name="color"></param>
		/// <param name="font"></param>
		/// <param name="isFontSizeAdaptable"></param>
		public static void DrawCenteredText(Graphics graphics, string text, RectangleF area, Color color, Font font, bool isFontSizeAdaptable) {
			// A null text is not caught here and fails in MeasureString.
			if (text == string.Empty)
				return;

			SizeF textSize = graphics.MeasureString(text, font);
			Font finalFont = font;

			if (isFontSizeAdaptable) {
				// First measure the text size with the current font.
				var textSizeY = textSize.Height / area.Height;
				var textSizeX = textSize.Width / area.Width;

				// The larger overflow ratio decides the scale, so the text fits both ways. The
				// 0.95 factor leaves a 5% margin. For example, text at 12pt that measures twice
				// the area width gives 12 * 0.95 / 2 = 5.7pt. Text that is smaller than the area
				// grows the font.
				var maxRatio = textSizeY > textSizeX ? textSizeY : textSizeX;

				var finalFontSize = (font.Size * 0.95f) / maxRatio;
				finalFont = new Font(font.Name, finalFontSize, font.Style);
				textSize = graphics.MeasureString(text, finalFont);
			}


			if (textSize.Width > area.Width) {
				List<KeyValuePair<string, SizeF>> lines = new List<KeyValuePair<string, SizeF>>();
				var subTexts = text.Split(' ');
				int i = 0;

				string line = string.Empty;
				while (i < subTexts.Length)
				{
					// Lines are measured with the original font, not finalFont, so wrapping is
					// decided at the unscaled size even though the drawing uses the scaled font.
					while (i < subTexts.Length && graphics.MeasureString(line + ' ' + subTexts[i], font).Width < area.Width)
					{
						line += ' ' + subTexts[i++];
					}

					// No whole word fits on this line, so the word is split character by
					// character. line starts with a space to match the leading space that the word
					// loop adds.
					if (line == string.Empty)
					{
						line = " ";
						int j = 0;
						for (j = 0; j < subTexts[i].Length; j++)
						{
							SizeF charSize = graphics.MeasureString(line + subTexts[i][j], font);
							if (charSize.Width > area.Width && j > 0)
							{
								break;
							}

							line += subTexts[i][j];
						}

						// The rest of the word stays in place, and the outer loop continues with
						// it on the next line. At least one character is always taken, so the word
						// gets shorter on every pass; a word used up is passed over.
						subTexts[i] = subTexts[i].Substring(j);
						if (subTexts[i] == string.Empty)
							i++;
					}

					// Substring(1) drops the leading space that every line is built with.
					lines.Add(new KeyValuePair<string, SizeF>(line.Substring(1), graphics.MeasureString(line.Substring(1), font)));
					line = string.Empty;
				}

				// Every line is given the height of the full unwrapped text, and the block of
				// lines is centred vertically in the area.
				float textHeight = lines.Count * textSize.Height;

				int count = 0;
				foreach (KeyValuePair<string, SizeF> pair in lines) {
					graphics.DrawString(pair.Key, finalFont, new SolidBrush(color),
						new RectangleF(area.X + (area.Width - pair.Value.Width) / 2,
							area.Y + (area.Height - textHeight) / 2 + count * textSize.Height,
							pair.Value.Width,
							pair.Value.Height)
					);
					count++;
				}
			}
			else {
				graphics.DrawString(
					text,
					finalFont,
					new SolidBrush(color),
					new RectangleF(
						area.X + (area.Width - textSize.Width) / 2,
						area.Y + (area.Height - textSize.Height) / 2,
						textSize.Width,
						textSize.Height
					)
				);
			}
		}
		#endregion



		#region Variables
		/// <summary>
		/// Cache of 2x2 gradient bitmaps keyed by colour pair. Entries are added and never removed,
		/// so every distinct colour pair stays in memory for the life of the process; callers share
		/// the returned bitmap and must not dispose it.
		/// </summary>
		private static Dictionary<GradientRange, Bitmap> SimpleGradient = new Dictionary<GradientRange, Bitmap>();
		/// <summary>
		/// Cache of prescaled gradient backgrounds keyed by colours and height. One entry per key
		/// is kept at the widest width asked for so far; a narrower request reuses the wider
		/// bitmap.
		/// </summary>
		private static Dictionary<BackgroundButtonRange, Bitmap> BackgroundsRectangle = new Dictionary<BackgroundButtonRange, Bitmap>();

		#endregion

		#endregion

	}
}
