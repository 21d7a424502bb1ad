// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Enumerations used by the chart elements; values follow the public MS Chart numbering.
namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>How a series is drawn. Only the line and point kinds are supported.</summary>
    public enum SeriesChartType
    {
        Point = 0,
        FastPoint = 1,
        Line = 3,
        Spline = 4,
        StepLine = 5,
        FastLine = 6
    }

    /// <summary>Type of the X or Y values of a series.</summary>
    public enum ChartValueType
    {
        Auto,
        Double,
        Single,
        Int32,
        Int64,
        UInt32,
        UInt64,
        String,
        DateTime,
        Date,
        Time,
        DateTimeOffset
    }

    /// <summary>Unit of Axis.Interval.</summary>
    public enum DateTimeIntervalType
    {
        Auto,
        Number,
        Years,
        Months,
        Weeks,
        Days,
        Hours,
        Minutes,
        Seconds,
        Milliseconds,
        NotSet
    }

    /// <summary>Side of the chart a title or legend is placed on.</summary>
    public enum Docking
    {
        Top,
        Right,
        Bottom,
        Left
    }
}
