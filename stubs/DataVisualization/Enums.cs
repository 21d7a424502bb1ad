// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Enumerations used by the chart elements; values follow the public MS Chart numbering.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn. Only the line kind is supported.</summary>
    public enum SeriesChartType
    {
        Line = 3
    }

    /// <summary>Type of the X values of a series.</summary>
    public enum ChartValueType
    {
        Auto = 0,
        DateTime = 8
    }
}
