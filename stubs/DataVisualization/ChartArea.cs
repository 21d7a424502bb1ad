// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// The plot area of a chart and its two axes.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A plot area with an X and a Y axis; series name it in Series.ChartArea.</summary>
    public class ChartArea : ChartNamedElement
    {
        public ChartArea(string name)
        {
            Name = name;
            AxisX = new Axis();
            AxisY = new Axis();
        }

        public Axis AxisX { get; private set; }

        public Axis AxisY { get; private set; }
    }

    /// <summary>
    /// One axis. Minimum and Maximum are NaN for automatic; for DateTime values they are OLE
    /// automation dates (DateTime.ToOADate).
    /// </summary>
    public class Axis
    {
        public Axis()
        {
            Minimum = double.NaN;
            Maximum = double.NaN;
            LabelStyle = new LabelStyle();
        }

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public LabelStyle LabelStyle { get; private set; }
    }

    /// <summary>How the values along an axis are written.</summary>
    public class LabelStyle
    {
        public LabelStyle()
        {
            Format = string.Empty;
        }

        /// <summary>A .NET format string, such as "dd/MM HH:mm" for dates or "0.0" for numbers.</summary>
        public string Format { get; set; }
    }
}
