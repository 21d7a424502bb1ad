/*
 * Animates a loading image by copying NbColumnToModify pixel columns per timer tick from
 * LoadTheme.Before or LoadTheme.After into a working bitmap, then repainting it. The copy position
 * wraps around the image width, and each time column 0 is reached the source image switches, so
 * the two images sweep over each other in turn.
 */
namespace PRIRORA.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class LoadingPattern : Control
    {
        private const int       NbColumnToModify        = 20;

        private int             columnToModify	        = 0;
        private Bitmap          mixed                   = null;
        /// <summary>
        /// Starts as Before so the first tick, at column 0, switches to After and the first sweep
        /// paints After over the Before copy.
        /// </summary>
        private Bitmap          toPut                   = LoadTheme.Before;

        private Timer           clock                   = new Timer();
        private delegate void   DgVV();

        public LoadingPattern()
        {
            clock.Interval  = 1000;
            clock.Tick      += Clock_Tick;

            Size        = LoadTheme.Before.Size;
            // The clone keeps SetPixel edits off the shared LoadTheme.Before image.
            mixed       = (Bitmap)LoadTheme.Before.Clone();

            clock.Enabled = true;
        }

        public void Clock_Tick(object sender, EventArgs e)
        {
            UpdateMixed();
            InvokeRefresh();
        }


        protected override void OnPaint(PaintEventArgs pe)
        {
            pe.Graphics.DrawImage(mixed, 0, 0);
        }


        private void InvokeRefresh()
        {
            if (InvokeRequired)
            {
                Invoke(new DgVV(InvokeRefresh));
            }
            else
            {
                Refresh();
            }
        }

        // Copy the next columns of the current theme image into the displayed image
        private void UpdateMixed()
        {
            for (int x = columnToModify; x < columnToModify + NbColumnToModify; x++)
            {
                if ((x % mixed.Width) == 0)
                {
                    if (toPut == LoadTheme.Before)
                    {
                        toPut = LoadTheme.After;
                    }
                    else
                    {
                        toPut = LoadTheme.Before;
                    }
                }

                for (int y = 0; y < mixed.Height; y++)
                {
                    mixed.SetPixel(x % mixed.Width, y, toPut.GetPixel(x % mixed.Width, y));
                }
            }

            // With width 50 a batch starting at 40 covers 40–59, switching source at 50 and
            // writing columns 0–9, so the next start is 10.
            columnToModify = (columnToModify + NbColumnToModify) % mixed.Width;
        }
    }
}
