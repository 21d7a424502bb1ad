// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// The plot area of a chart and its two axes.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A plot area with an X and a Y axis; series name it in Series.ChartArea.</summary>
    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            BackColor = Color.Empty;
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }

        /// <summary>Background of the plot; Color.Empty lets the chart background show.</summary>
        public Color BackColor { get; set; }
    }

    /// <summary>
    /// One axis. Minimum, Maximum and Interval are NaN or 0 for automatic; for DateTime values
    /// they are OLE automation dates (DateTime.ToOADate).
    /// </summary>
    public class Axis
    {
        public Axis()
        {
            Minimum = double.NaN;
            Maximum = double.NaN;
            Interval = 0;
            IntervalType = DateTimeIntervalType.Auto;
            Title = string.Empty;
            IsStartedFromZero = true;
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        /// <summary>Distance between labels in IntervalType units; 0 or NaN for automatic.</summary>
        public double Interval { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public string Title { get; set; }

        /// <summary>With automatic limits on a number axis, the range is stretched to include 0.</summary>
        public bool IsStartedFromZero { get; set; }

        public LabelStyle LabelStyle { get; private set; }

        public Grid MajorGrid { get; private set; }
    }

    /// <summary>How the values along an axis are written.</summary>
    public class LabelStyle
    {
        public LabelStyle()
        {
            Enabled = true;
            Format = string.Empty;
        }

        public bool Enabled { get; set; }

        /// <summary>A .NET format string, such as "dd/MM HH:mm" for dates or "0.0" for numbers.</summary>
        public string Format { get; set; }

        /// <summary>Rotation of the labels in degrees.</summary>
        public int Angle { get; set; }

        /// <summary>Font of the labels; null for the default 8 pt sans serif.</summary>
        public Font Font { get; set; }
    }

    /// <summary>Grid lines drawn at each interval of an axis.</summary>
    public class Grid
    {
        public Grid()
        {
            Enabled = true;
            LineColor = Color.Black;
        }

        public bool Enabled { get; set; }

        public Color LineColor { get; set; }
    }
}
