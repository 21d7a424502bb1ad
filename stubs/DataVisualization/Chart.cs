// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// The Chart control and its printing manager.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// A control that draws its series in its chart areas, with titles, by building ZedGraph panes
    /// each time it paints.
    /// </summary>
    public class Chart : Control
    {
        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
            Size = new Size(300, 300);
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            Titles = new TitleCollection(this);
            Printing = new PrintingManager(this);
        }

        public ChartAreaCollection ChartAreas { get; private set; }

        public SeriesCollection Series { get; private set; }

        public TitleCollection Titles { get; private set; }

        public PrintingManager Printing { get; private set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                ChartPainter.Draw(this, e.Graphics, ClientRectangle);
            }
            catch (Exception ex)
            {
                // As MS Chart does, a failure is shown in the control instead of ending the program.
                e.Graphics.Clear(BackColor);
                using (var brush = new SolidBrush(Color.Red))
                {
                    e.Graphics.DrawString(ex.Message, Font, brush, ClientRectangle);
                }
            }
        }
    }

    /// <summary>Draws a chart somewhere other than on screen.</summary>
    public class PrintingManager
    {
        private readonly Chart chart;

        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        /// <summary>Draws the whole chart into position on graphics, as it would look on screen.</summary>
        public void PrintPaint(Graphics graphics, Rectangle position)
        {
            ChartPainter.Draw(chart, graphics, position);
        }
    }
}
