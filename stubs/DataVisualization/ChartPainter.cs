// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Turns a Chart's areas, series, titles and legends into ZedGraph panes and draws them.
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartPainter
    {
        private const float DefaultFontSize = 8f;

        private static readonly Color[] Palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.ForestGreen, Color.DarkOrchid, Color.Goldenrod,
            Color.Teal, Color.Crimson, Color.SaddleBrown, Color.SlateGray, Color.DeepPink
        };

        /// <summary>Draws the chart into bounds; several chart areas share the height equally.</summary>
        public static void Draw(Chart chart, Graphics g, Rectangle bounds)
        {
            using (var brush = new SolidBrush(chart.BackColor))
            {
                g.FillRectangle(brush, bounds);
            }
            int areas = chart.ChartAreas.Count;
            if (areas == 0 || bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            int height = bounds.Height / areas;
            for (int i = 0; i < areas; i++)
            {
                int top = bounds.Y + i * height;
                int bottom = i == areas - 1 ? bounds.Bottom : top + height;
                var rect = new RectangleF(bounds.X, top, bounds.Width, bottom - top);
                GraphPane pane = BuildPane(chart, chart.ChartAreas[i], rect, i == 0);
                pane.AxisChange(g);
                FitLastXLabel(pane, g);
                pane.Draw(g);
            }
        }

        /// <summary>Widens the right margin so the label at the end of the X axis is not cut off.</summary>
        private static void FitLastXLabel(GraphPane pane, Graphics g)
        {
            Scale scale = pane.XAxis.Scale;
            if (!scale.IsVisible || pane.Legend.IsVisible && pane.Legend.Position == LegendPos.Right)
            {
                return;
            }
            string text = pane.XAxis.Type == AxisType.Date
                ? XDate.ToString(scale.Max, scale.Format)
                : scale.Max.ToString(scale.Format);
            // GetFont returns the FontSpec's own cached font, which must not be disposed here.
            float half = g.MeasureString(text, scale.FontSpec.GetFont(1f)).Width / 2 + 2;
            if (half > pane.Margin.Right)
            {
                pane.Margin.Right = half;
                pane.AxisChange(g);
            }
        }

        private static GraphPane BuildPane(Chart chart, ChartArea area, RectangleF rect, bool first)
        {
            var pane = new GraphPane(rect, string.Empty, string.Empty, string.Empty);
            pane.IsFontsScaled = false;
            pane.IsPenWidthScaled = false;
            pane.Border.IsVisible = false;
            pane.Fill = new Fill(chart.BackColor);
            pane.Chart.Fill = new Fill(area.BackColor.IsEmpty ? chart.BackColor : area.BackColor);

            ApplyTitles(pane, chart, first);

            bool xIsDate = false;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series series = chart.Series[i];
                if (!series.Enabled || !InArea(chart, series, area, first))
                {
                    continue;
                }
                xIsDate |= series.IsXDate;

                var points = new PointPairList();
                foreach (DataPoint point in series.Points)
                {
                    double y = point.YValues != null && point.YValues.Length > 0 ? point.YValues[0] : double.NaN;
                    points.Add(point.XValue, y);
                    if (!double.IsNaN(y) && !double.IsInfinity(y))
                    {
                        yMin = Math.Min(yMin, y);
                        yMax = Math.Max(yMax, y);
                    }
                }
                AddCurve(pane, series, points, series.Color.IsEmpty ? Palette[i % Palette.Length] : series.Color);
            }

            ApplyAxis(pane.XAxis, area.AxisX, xIsDate, double.MaxValue, double.MinValue);
            ApplyAxis(pane.YAxis, area.AxisY, false, yMin, yMax);
            ApplyLegend(pane, chart);
            return pane;
        }

        /// <summary>A series belongs to the area it names, or to the first area if it names none.</summary>
        private static bool InArea(Chart chart, Series series, ChartArea area, bool first)
        {
            if (series.ChartArea == area.Name)
            {
                return true;
            }
            return first && chart.ChartAreas.FindByName(series.ChartArea) == null;
        }

        private static void AddCurve(GraphPane pane, Series series, PointPairList points, Color color)
        {
            string label = string.IsNullOrEmpty(series.LegendText) ? series.Name : series.LegendText;
            LineItem curve = pane.AddCurve(label, points, color, SymbolType.None);
            curve.Line.Width = Math.Max(1, series.BorderWidth);
            curve.Line.IsAntiAlias = true;
            curve.Label.IsVisible = series.IsVisibleInLegend;
            switch (series.ChartType)
            {
                case SeriesChartType.Point:
                case SeriesChartType.FastPoint:
                    curve.Line.IsVisible = false;
                    curve.Symbol.Type = SymbolType.Circle;
                    curve.Symbol.Size = 5;
                    curve.Symbol.Fill = new Fill(color);
                    break;
                case SeriesChartType.Spline:
                    curve.Line.IsSmooth = true;
                    break;
                case SeriesChartType.StepLine:
                    curve.Line.StepType = StepType.ForwardStep;
                    break;
            }
        }

        private static void ApplyTitles(GraphPane pane, Chart chart, bool first)
        {
            Title[] titles = first
                ? chart.Titles.Where(t => t.Visible && !string.IsNullOrEmpty(t.Text)).ToArray()
                : new Title[0];
            pane.Title.IsVisible = titles.Length > 0;
            if (titles.Length == 0)
            {
                return;
            }
            pane.Title.Text = string.Join("\n", titles.Select(t => t.Text));
            SetFont(pane.Title.FontSpec, titles[0].Font, titles[0].ForeColor);
        }

        private static void ApplyAxis(ZedGraph.Axis target, Axis source, bool isDate, double dataMin, double dataMax)
        {
            target.Type = isDate ? AxisType.Date : AxisType.Linear;
            target.Title.Text = source.Title ?? string.Empty;
            target.Title.IsVisible = !string.IsNullOrEmpty(source.Title);
            SetFont(target.Title.FontSpec, null, Color.Black);

            // Ticks outside only and no minor ticks, as MS Chart draws them.
            target.MajorTic.IsInside = false;
            target.MajorTic.IsOpposite = false;
            target.MinorTic.IsAllTics = false;
            target.MajorGrid.IsVisible = source.MajorGrid.Enabled;
            target.MajorGrid.Color = source.MajorGrid.LineColor;
            target.MajorGrid.DashOff = 0;
            target.MajorGrid.IsZeroLine = false;

            Scale scale = target.Scale;
            scale.IsVisible = source.LabelStyle.Enabled;
            scale.MagAuto = false;
            scale.Mag = 0;
            // ZedGraph draws the Y axis turned by 90 degrees and sets its label angle to match, so
            // the MS angle (positive turns clockwise) is added to ZedGraph's own.
            float baseAngle = scale.FontSpec.Angle;
            SetFont(scale.FontSpec, source.LabelStyle.Font, Color.Black);
            scale.FontSpec.Angle = baseAngle - source.LabelStyle.Angle;
            if (!string.IsNullOrEmpty(source.LabelStyle.Format))
            {
                scale.Format = source.LabelStyle.Format;
            }

            if (!double.IsNaN(source.Minimum))
            {
                scale.Min = source.Minimum;
            }
            else if (!isDate && source.IsStartedFromZero && dataMin > 0 && dataMin <= dataMax)
            {
                scale.Min = 0;
            }
            if (!double.IsNaN(source.Maximum))
            {
                scale.Max = source.Maximum;
            }
            else if (!isDate && source.IsStartedFromZero && dataMax < 0 && dataMin <= dataMax)
            {
                scale.Max = 0;
            }

            if (source.Interval > 0)
            {
                double step = source.Interval;
                DateUnit unit = DateUnit.Day;
                if (isDate)
                {
                    unit = ToDateUnit(source.IntervalType);
                    if (source.IntervalType == DateTimeIntervalType.Weeks)
                    {
                        step *= 7;
                    }
                }
                scale.MajorStep = step;
                scale.MinorStep = step;
                scale.MajorUnit = unit;
                scale.MinorUnit = unit;
            }
        }

        private static DateUnit ToDateUnit(DateTimeIntervalType type)
        {
            switch (type)
            {
                case DateTimeIntervalType.Years:
                    return DateUnit.Year;
                case DateTimeIntervalType.Months:
                    return DateUnit.Month;
                case DateTimeIntervalType.Hours:
                    return DateUnit.Hour;
                case DateTimeIntervalType.Minutes:
                    return DateUnit.Minute;
                case DateTimeIntervalType.Seconds:
                    return DateUnit.Second;
                case DateTimeIntervalType.Milliseconds:
                    return DateUnit.Millisecond;
                default:
                    return DateUnit.Day;
            }
        }

        /// <summary>Shows the first enabled legend, if any, listing the pane's series.</summary>
        private static void ApplyLegend(GraphPane pane, Chart chart)
        {
            Legend legend = chart.Legends.FirstOrDefault(l => l.Enabled);
            pane.Legend.IsVisible = legend != null;
            if (legend == null)
            {
                return;
            }
            pane.Legend.Border.IsVisible = false;
            pane.Legend.Fill = new Fill(Color.Transparent);
            SetFont(pane.Legend.FontSpec, legend.Font, Color.Black);
            switch (legend.Docking)
            {
                case Docking.Top:
                    pane.Legend.Position = LegendPos.Top;
                    break;
                case Docking.Bottom:
                    pane.Legend.Position = LegendPos.Bottom;
                    break;
                case Docking.Left:
                    pane.Legend.Position = LegendPos.Left;
                    break;
                default:
                    pane.Legend.Position = LegendPos.Right;
                    break;
            }
        }

        private static void SetFont(FontSpec spec, Font font, Color color)
        {
            spec.Family = font != null ? font.FontFamily.Name : "Microsoft Sans Serif";
            spec.Size = font != null ? font.SizeInPoints : DefaultFontSize;
            spec.IsBold = font != null && font.Bold;
            spec.IsItalic = font != null && font.Italic;
            spec.IsUnderline = font != null && font.Underline;
            spec.FontColor = color;
            spec.Border.IsVisible = false;
            spec.Fill.IsVisible = false;
        }
    }
}
