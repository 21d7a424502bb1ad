/*
 * Draws a vertical cylindrical tank in the right half of the control, filled up to
 * CurrentValue/Max, with value labels and a scale of tick marks in the left half. Painting reuses
 * one off-screen bitmap. The shaded fills come from four one-pixel-high texture brushes, which
 * InitializeColoursAndBitmaps builds and caches behind the ini flag. RenewBitmaps clears that flag
 * and drops the strips, so a resize, a new WaterColor or ChangeColor makes the next paint rebuild
 * them. CurrentValue is always clamped to 0..Max, and Max ignores values of zero or less.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace PRIRORA.Controls

{
	/// <summary>A level showing pattern.</summary>
	public class LevelPattern: ABS_CustomControl
	{
		/// <summary>
		/// True once the shades, strips and brushes exist; RenewBitmaps resets it.
		/// </summary>
		private bool ini;
		/// <summary>
		/// Kept between paints and recreated only when the client size changes. The Graphics object
		/// for it is created and disposed on each paint.
		/// </summary>
		private Bitmap bmpOffscreen;
		private Graphics g;

		/// <summary>
		/// One-row strips as wide as the control. The gradient is painted only over the tank's
		/// columns, so a shape filled with the matching brush gets the same horizontal shading on
		/// every row.
		/// </summary>
		private Bitmap[] backgrounds = new Bitmap[4]; // [0] borders, [1] background, [2] water upper, [3] water bottom
		/// <summary>
		/// 3×2 source images: dark, light, dark columns.
		/// </summary>
		private Bitmap[] gradients = new Bitmap[4];
		private Color[,] colors = new Color[4, 2]; // [borders | background | water upper | water bottom] darker sides, lighter middle
		/// <summary>
		/// One TextureBrush per strip, in the same index order as backgrounds.
		/// </summary>
		private Brush[] brushes = new Brush[4];

		private double max = 6000;
		private Color textColor = Color.Black;
		private Color borderColor = Color.Black;
		private Color upperGradColor = Color.Black;
		private Color underGradColor = Color.White;
		private Color waterColor = Color.Blue;
		private double current = 3000;
		/// <summary>
		/// Number of decimals used in the "F" format of every label. The setter does not repaint.
		/// </summary>
		private int precision = 2;

		/// <summary>A level showing pattern.</summary>
		public LevelPattern() : base()
		{
			InitializeComponent();
			this.UsesTheme = true;
		}

		/// <summary>Maximum level possible.</summary>
		public double Max
		{
			get { return max; }
			set {
				// A non-positive maximum is silently ignored, which also keeps current / max in
				// OnPaint from dividing by zero.
				if (value <= 0) {
					return;
				}
				max = value;
				// Goes through CurrentValue so the value is clamped again and the control
				// repaints. Worked example: with current 3000, setting Max to 2000 makes current
				// 2000.
				this.CurrentValue = Math.Min(current, value);
			}
		}

		/// <summary>Current level of the water.</summary>
		public double CurrentValue
		{
			get { return current; }
			set {
				// Worked example with Max 6000: 7000 becomes 6000 and -5 becomes 0. The control
				// repaints on every set.
				current = Math.Min(value, Max);
				current = Math.Max(current, 0);
				this.Refresh();
			}
		}

		/// <summary>Decimal place.</summary>
		public int Precision
		{
			get { return precision; }
			set { precision = value; }
		}

		/// <summary>Text color within the material.</summary>
		public Color TextColor
		{
			get { return textColor; }
			set {
				// The equality check skips the repaint when nothing changes.
				if ( textColor == value ) {
					return;
				}
				textColor = value;
				this.Refresh();
			}
		}

		/// <summary>Color of the upper borderline gradient.</summary>
		public Color UpperGradColor
		{
			get { return upperGradColor; }
			set {
				if ( upperGradColor == value ) {
					return;
				}
				upperGradColor = value;
				this.Refresh();
			}
		}

		/// <summary>Color of the lower borderline gradient.</summary>
		public Color UnderGradColor
		{
			get { return underGradColor; }
			set {
				if ( underGradColor == value ) {
					return;
				}
				underGradColor = value;
				this.Refresh();
			}
		}

		/// <summary>Color of all borderlines.</summary>
		public Color BorderColor
		{
			get { return borderColor; }
			set {
				if ( borderColor == value ) {
					return;
				}
				borderColor = value;
				this.Refresh();
			}
		}

		/// <summary>Color of the water.</summary>
		public Color WaterColor
		{
			get { return waterColor; }
			set {
				if ( waterColor == value ) {
					return;
				}
				waterColor = value;
				// The water shades are built into the cached brushes, so a plain Refresh would not
				// show the new colour. The other colours become pens on each paint.
				RenewBitmaps();
			}
		}

		protected override void OnPaintBackground( PaintEventArgs e ) {
			// Do not paint, otherwise there will be high loading times
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			if (this.bmpOffscreen == null) {
				this.bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			}
			else if (this.bmpOffscreen.Height != this.ClientSize.Height || this.bmpOffscreen.Width != this.ClientSize.Width) {
				this.bmpOffscreen.Dispose();
				this.bmpOffscreen = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			}
			
			this.g = Graphics.FromImage( bmpOffscreen );
			// This clear covers the whole bitmap, so OnPaintBackground has nothing left to draw.
			this.g.Clear( this.Parent.BackColor );

			float widthImage = 0.5f;
			// Everything left of areaValues holds labels and ticks; the tank runs from areaValues
			// to Width-3. With Width 200 the tank starts at x=100 and is 97 wide.
			int areaValues = Convert.ToInt32((float) this.Width * widthImage);
			InitializeColoursAndBitmaps(areaValues);

			Pen penBorder = new Pen(this.BorderColor, 2);
			Pen penBorderFull = new Pen(this.BorderColor);
			Pen penUpperGrad = new Pen(this.UpperGradColor);
			Pen penUnderGrad = new Pen(this.UnderGradColor);

			SizeF dimensions = this.g.MeasureString(max.ToString(), this.Font);
			// The cap height is the larger of a third of the tank width and twice the text height
			// of Max. With a 97-wide tank and 13-pixel text it is max(32, 26) = 32.
			int heightEllips = Math.Max((this.Width - areaValues - 3) / 3, 2 * Convert.ToInt32(dimensions.Height));

			// The body spans from the top cap's centre line to the bottom cap's centre line. The
			// top cap uses the border shade, and the bottom cap the lower water shade.
			this.g.FillRectangle(brushes[1], new Rectangle(areaValues, 3 + heightEllips / 2, this.Width - areaValues - 3, this.Height - heightEllips - 6));
			this.g.FillEllipse(brushes[0], new Rectangle(areaValues, 3, this.Width - areaValues - 3, heightEllips));
			this.g.FillEllipse(brushes[3], new Rectangle(areaValues, this.Height - heightEllips - 3, this.Width - areaValues - 3, heightEllips));
			this.g.DrawEllipse(penBorder, new Rectangle(areaValues, this.Height - heightEllips - 3, this.Width - areaValues - 3, heightEllips));

			double waterLevel = current / max;
			// The fill height is the body height times the fraction. With Height 300 and cap 32
			// the body is 262; with 3000 of 6000 that gives 131 pixels.
			int pixelsTop = Convert.ToInt32((this.Height - heightEllips - 6) * waterLevel);
			// The water column rises from the bottom cap's centre line. Its surface is an ellipse
			// centred on the column's top edge.
			this.g.FillRectangle(brushes[3], new Rectangle(areaValues, this.Height - heightEllips/2 - 3 - pixelsTop, this.Width - areaValues - 3, pixelsTop));
			this.g.FillEllipse(brushes[2], new Rectangle(areaValues, this.Height - heightEllips/2 - 3 - pixelsTop - heightEllips/2, this.Width - areaValues - 3, heightEllips));
			this.g.DrawEllipse(penBorderFull, new Rectangle(areaValues, this.Height - heightEllips/2 - 3 - pixelsTop - heightEllips/2, this.Width - areaValues - 3, heightEllips));
			// Above 99% the label reads "(full)"; otherwise it shows a whole-number percentage,
			// such as "3000.00 (50%)" with precision 2. The 100-pixel label box is centred on the
			// surface line.
			if (waterLevel > 0.99) {
				DrawingExtended.DrawCenteredText(this.g, this.current.ToString("F" + precision) + " (full)", new RectangleF(0, this.Height - heightEllips/2 - 3 - pixelsTop - 50, areaValues, 100), this.TextColor, this.Font, false);
			}
			else {
				DrawingExtended.DrawCenteredText(this.g, this.current.ToString("F" + precision) + " (" + (waterLevel*100).ToString("F0") + "%)", new RectangleF(0, this.Height - heightEllips/2 - 3 - pixelsTop - 50, areaValues, 100), this.TextColor, this.Font, false);
			}
			// The Max label is drawn only while the surface is more than one cap height below the
			// top of the body.
			if ( pixelsTop < this.Height - 2*heightEllips - 6) {
				DrawingExtended.DrawCenteredText(this.g, this.Max.ToString("F" + precision), new RectangleF(0, heightEllips/2 + 3 - 50, areaValues, 100), this.TextColor, this.Font, false);
			}
			// The zero label is drawn only once the surface has risen more than one cap height.
			if (pixelsTop > heightEllips) {
				double textPosition = 0;
				DrawingExtended.DrawCenteredText(this.g, textPosition.ToString("F" + precision), new RectangleF(0, this.Height - heightEllips/2 - 3 - 50, areaValues, 100), this.TextColor, this.Font, false);
			}

			// The top cap outline is drawn after the water, so it stays visible over a full tank.
			g.DrawEllipse(penBorder, new Rectangle(areaValues, 3, this.Width - areaValues - 3, heightEllips));

			g.DrawLine(penBorder, areaValues, 3 + heightEllips / 2, areaValues, this.Height - heightEllips / 2 - 3);
			g.DrawLine(penBorder, this.Width - 3 + 1, 3 + heightEllips / 2, this.Width - 3 + 1, this.Height - heightEllips / 2 - 3);

			int distanceBetweenSegments = heightEllips / 7;
			int divisorImprovedDraw = heightEllips / 5;

			Pen toUse;
			// Draws 19 ticks at 5% steps (5% to 95%). Comparing i*5*max with current*100 avoids a
			// division. Worked example with max 6000 and current 3000: at i=10, 300000 <= 300000,
			// so the tick takes the lower colour. Every fifth tick (25, 50, 75%) is twice as long
			// and twice as steep.
			for (int i = 1; i < 20; i++) {
				int pixelsTop2 = (this.Height - heightEllips - 6) * i * 5 / 100;
				if (i * 5 * max <= current * 100) {
					toUse = penUnderGrad;
				}
				else {
					toUse = penUpperGrad; 
				}
				if (i % 5 == 0) {
					g.DrawLine(toUse, areaValues, this.Height - heightEllips / 2 - 3 + distanceBetweenSegments - pixelsTop2, areaValues + divisorImprovedDraw * 3/2, this.Height - heightEllips / 2 - 3 + distanceBetweenSegments - pixelsTop2 + divisorImprovedDraw);
				}
				else {
					g.DrawLine(toUse, areaValues, this.Height - heightEllips / 2 - 3 + distanceBetweenSegments - pixelsTop2, areaValues + divisorImprovedDraw * 3/4, this.Height - heightEllips / 2 - 3 + distanceBetweenSegments - pixelsTop2 + divisorImprovedDraw/2);
				}
			} // Small line segments

			pe.Graphics.DrawImage( this.bmpOffscreen, 0, 0 );
			// Only the Graphics object is released; the bitmap is kept for the next paint.
			this.g.Dispose();
			base.OnPaint(pe);
		}

		private void InitializeColoursAndBitmaps(int areaValues) {
			if ( !this.ini ) {
				// Update colors (borders, backgorund, upper water, lower water)
				ColorHSL c1 = new ColorHSL(this.BackColor);
				c1.Luminosity -= 30; colors[0, 0] = c1.ToColor();
				c1.Luminosity += 15; colors[0, 1] = c1.ToColor();
				c1.Luminosity -= 0; colors[1, 0] = c1.ToColor();
				c1.Luminosity += 15; colors[1, 1] = c1.ToColor();

				// Starting from WaterColor, the luminosity steps give -40 and -10 for the upper
				// water's dark and light shades, and -20 and +10 for the lower water's.
				ColorHSL c2 = new ColorHSL(WaterColor);
				c2.Luminosity -= 40; colors[2, 0] = c2.ToColor();
				c2.Luminosity += 30; colors[2, 1] = c2.ToColor();
				c2.Luminosity -= 10; colors[3, 0] = c2.ToColor();
				c2.Luminosity += 30; colors[3, 1] = c2.ToColor();

				// Update bitmaps			
				for (int i = 0; i < backgrounds.Length; i++) {
					gradients[i] = new Bitmap(3, 2);
					for (int j = 0; j < 2; j++) {
						gradients[i].SetPixel(0, j, colors[i, 0]);
						gradients[i].SetPixel(2, j, colors[i, 0]); // Not drawn in the following draw
						gradients[i].SetPixel(1, j, colors[i, 1]);
					}

					// The strip is as wide as the control, and the gradient is stretched over the
					// tank's columns only.
					backgrounds[i] = new Bitmap(this.Width, 1);
					Graphics g = Graphics.FromImage(backgrounds[i]);
					// On Windows CE the whole strip width is sampled; elsewhere the last column is
					// left out, and both rows are taken: libgdiplus paints almost none of a one-row part.
					if (Tools.IsWindowsCe()) {
						g.DrawImage(gradients[i], new Rectangle(areaValues, 0, this.Width - areaValues - 3, 1), new Rectangle(0, 0, gradients[i].Width, gradients[i].Height - 1), GraphicsUnit.Pixel);
					}
					else {
						g.DrawImage(gradients[i], new Rectangle(areaValues, 0, this.Width - areaValues - 3, 1), new Rectangle(0, 0, gradients[i].Width - 1, gradients[i].Height), GraphicsUnit.Pixel);
					}

					// The brush tiles the strip downwards, so a fill's shading depends only on x
					// and lines up with the tank's columns.
					brushes[i] = new TextureBrush(backgrounds[i]);

				}
				
				this.ini = true;
			}
		}

		/// <summary>Initilises the basic background colours for this panel</summary>
		public override void ChangeColor()
		{
			base.ChangeColor ();

			// The cast throws if the theme returns a style of another type. Each property setter
			// below may repaint.
			StyleLevelPattern s = new StyleLevelPattern( (StyleLevelPattern) ThemeCollection.Instance.GetStyle(typeof(LevelPattern), this.HierarchyUI) );
			this.TextColor = s.TextColor.ToColor();
			this.BackColor = s.BackColor.ToColor();
			this.BorderColor = s.BorderColor.ToColor();
			this.UpperGradColor = s.UpperGradColor.ToColor();
			this.UnderGradColor = s.UnderGradColor.ToColor();
			this.WaterColor = s.WaterColor.ToColor();

			// BackColor also feeds the cached shades, so the strips are rebuilt here after all the
			// colours are set.
			this.RenewBitmaps();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// LevelPattern
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "LevelPattern";
			this.Resize += new System.EventHandler(this.LevelPattern_Resize);
			this.ResumeLayout(false);
		}
		#endregion

		private void RenewBitmaps() {
			// Clearing the flag and emptying both arrays makes the next paint rebuild everything;
			// the Refresh below triggers that paint.
			this.ini = false;
			for (int i = 0; i < 4; i++) {
				if (gradients[i] != null) { gradients[i].Dispose(); }
				if (backgrounds[i] != null) { backgrounds[i].Dispose(); }
			}
			backgrounds = new Bitmap[4]; // [0] borders, [1] background, [2] water upper, [3] water bottom
			gradients = new Bitmap[4];
			this.Refresh();
		}

		private void LevelPattern_Resize(object sender, System.EventArgs e)
		{
			// The strips are as wide as the control and areaValues depends on the width, so a
			// resize makes them stale.
			this.RenewBitmaps();
		}
	}
}
