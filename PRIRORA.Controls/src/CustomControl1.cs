using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
	public partial class CustomControl1 : Control
	{
		Bitmap test;
		ColorHSL movingColor;

		#region Initialize

		public CustomControl1()
		{
			this.InitializeComponent();
			test = new Bitmap(100, 100);
			Graphics graph = Graphics.FromImage(test);

			Pen pen = new Pen(Color.Silver);
			int pre = -1;
			int delta = 0;

			for (int i = 0; i < test.Height; i++)
			{
				// Delta runs from 20 on the top row to 0 on the bottom row. With height 100, row 0
				// → 20, row 50 → 980/99 = 9, row 99 → 0.
				delta = (20 * (test.Height - 1 - i)) / (test.Height - 1);

				// A pen is created only when delta changes, giving about 21 pens for 100 rows.
				if (delta != pre)
				{
					// Starts again from Silver each time, so the offset is absolute rather than
					// cumulative.
					movingColor = new ColorHSL(Color.Silver);
					movingColor.Luminosity += delta;

					pen = new Pen(movingColor.ToColor());

					pre = delta;
				}

				graph.DrawLine(pen, 0, i, test.Width, i);
			}
			// Writes test2.bmp to the current working directory on every construction; a folder
			// that cannot be written leaves the file out.
			try
			{
				test.Save("test2.bmp", System.Drawing.Imaging.ImageFormat.Bmp);
			}
			catch (System.Exception)
			{
			}

			test2 = new Bitmap(2, 5);

			test2.SetPixel(0, 0, Color.Red);
			test2.SetPixel(0, 1, Color.Green);
			test2.SetPixel(0, 2, Color.Green);
			test2.SetPixel(0, 3, Color.Green);
			test2.SetPixel(0, 4, Color.Blue);
			test2.SetPixel(1, 0, Color.Red);
			test2.SetPixel(1, 1, Color.Green);
			test2.SetPixel(1, 2, Color.Green);
			test2.SetPixel(1, 3, Color.Green);
			test2.SetPixel(1, 4, Color.Blue);
		}

		#endregion

		#region Drawing


		protected override void OnPaint(PaintEventArgs pe)
		{

			pe.Graphics.DrawLine(new Pen(Color.Red), 0, 0, this.Width, this.Height);


			using (Bitmap temp = new Bitmap(this.Width, this.Height))
			{
				Graphics graph = Graphics.FromImage(temp);
				// The source rectangle covers 1×4 pixels of the 2×5 bitmap, stretched over the
				// whole control.
				graph.DrawImage(test2, new Rectangle(0, 0, this.Width, this.Height), new Rectangle(0, 0, test2.Width - 1, test2.Height - 1), GraphicsUnit.Pixel);


				// The texture has the control's size, so the polygon samples it without visible
				// tiling.
				TextureBrush tBrush = new TextureBrush(temp);



				List<Point> vertices = new List<Point>();
				// Start at the top middle edge of the rectangle.
				vertices.Add(new Point(this.Width / 2, 0));
				// Next add the lower right corner of the rectangle.
				vertices.Add(new Point(this.Width, this.Height));
				// Next add the middle of the left edge.
				vertices.Add(new Point(0, this.Height / 2));
				// Next add the center of the rectangle.
				vertices.Add(new Point(this.Width / 2, this.Height / 2));
				// Draw the polygon.
				pe.Graphics.FillPolygon(tBrush, vertices.ToArray());



			}

		}
		Bitmap test2;
		#endregion



	}
}
