// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// A data series and its points.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>A line of points drawn in the chart area named by ChartArea.</summary>
    public class Series : ChartNamedElement
    {
        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection(this);
            ChartType = SeriesChartType.Line;
            XValueType = ChartValueType.Auto;
            ChartArea = string.Empty;
        }

        public DataPointCollection Points { get; private set; }

        public SeriesChartType ChartType { get; set; }

        public ChartValueType XValueType { get; set; }

        /// <summary>Name of the chart area; empty or unknown means the first area.</summary>
        public string ChartArea { get; set; }

        internal bool IsXDate
        {
            get
            {
                return XValueType == ChartValueType.DateTime;
            }
        }
    }

    /// <summary>One point: an X value and one or more Y values, all as doubles.</summary>
    public class DataPoint
    {
        public DataPoint(double xValue, double[] yValues)
        {
            XValue = xValue;
            YValues = yValues;
        }

        /// <summary>The X value; DateTime values are kept as OLE automation dates.</summary>
        public double XValue { get; }

        public double[] YValues { get; }
    }

    /// <summary>The points of a series.</summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        /// <summary>
        /// Adds a point and returns its index. A DateTime X is stored as DateTime.ToOADate and
        /// turns an Auto XValueType into DateTime; a string X is stored as the point's number.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            double x;
            if (xValue is DateTime date)
            {
                x = date.ToOADate();
                if (series.XValueType == ChartValueType.Auto)
                {
                    series.XValueType = ChartValueType.DateTime;
                }
            }
            else if (xValue is DateTimeOffset offset)
            {
                x = offset.DateTime.ToOADate();
            }
            else if (xValue == null || xValue is string)
            {
                x = Count + 1;
            }
            else
            {
                x = Convert.ToDouble(xValue);
            }

            Add(new DataPoint(x, ToDoubles(yValue)));
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item ?? throw new ArgumentNullException(nameof(item)));
            series.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Invalidate();
        }

        private static double[] ToDoubles(object[] values)
        {
            if (values == null || values.Length == 0)
            {
                return new double[] { 0 };
            }
            var result = new double[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                object value = values[i];
                if (value == null || value == DBNull.Value)
                {
                    result[i] = double.NaN;
                }
                else if (value is DateTime date)
                {
                    result[i] = date.ToOADate();
                }
                else
                {
                    result[i] = Convert.ToDouble(value);
                }
            }
            return result;
        }
    }
}
