// Stand-in for MS Chart (System.Windows.Forms.DataVisualization) that draws through ZedGraph.
// Turns a Chart's areas, series and titles into ZedGraph panes and draws them.
using System.Drawing;
using System.Linq;
using ZedGraph;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartPainter
    {
        private const float DefaultFontSize = 8f;

        /// <summary>
        /// Series take their colour from this fixed list by their index in Chart.Series. That index
        /// also counts series drawn in other areas, so a chart area's curves can skip colours. The
        /// colours differ from MS Chart's default BrightPastel palette.
        /// </summary>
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
            pane.Chart.Fill = new Fill(chart.BackColor);

            ApplyTitles(pane, chart, first);

            bool xIsDate = false;
            double yMin = double.MaxValue;
            double yMax = double.MinValue;
            for (int i = 0; i < chart.Series.Count; i++)
            {
                Series series = chart.Series[i];
                if (!InArea(chart, series, area, first))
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
                AddCurve(pane, series, points, Palette[i % Palette.Length]);
            }

            ApplyAxis(pane.XAxis, area.AxisX, xIsDate, double.MaxValue, double.MinValue);
            ApplyAxis(pane.YAxis, area.AxisY, false, yMin, yMax);
            pane.Legend.IsVisible = false;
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
            LineItem curve = pane.AddCurve(series.Name, points, color, SymbolType.None);
            curve.Line.Width = 1;
            curve.Line.IsAntiAlias = true;
        }

        private static void ApplyTitles(GraphPane pane, Chart chart, bool first)
        {
            Title[] titles = first
                ? chart.Titles.Where(t => !string.IsNullOrEmpty(t.Text)).ToArray()
                : new Title[0];
            pane.Title.IsVisible = titles.Length > 0;
            if (titles.Length == 0)
            {
                return;
            }
            pane.Title.Text = string.Join("\n", titles.Select(t => t.Text));
            SetFont(pane.Title.FontSpec);
        }

        private static void ApplyAxis(ZedGraph.Axis target, Axis source, bool isDate, double dataMin, double dataMax)
        {
            target.Type = isDate ? AxisType.Date : AxisType.Linear;
            target.Title.IsVisible = false;

            // Ticks outside only and no minor ticks, as MS Chart draws them.
            target.MajorTic.IsInside = false;
            target.MajorTic.IsOpposite = false;
            target.MinorTic.IsAllTics = false;
            target.MajorGrid.IsVisible = true;
            target.MajorGrid.Color = Color.Black;
            target.MajorGrid.DashOff = 0;
            target.MajorGrid.IsZeroLine = false;

            Scale scale = target.Scale;
            scale.MagAuto = false;
            scale.Mag = 0;
            SetFont(scale.FontSpec);
            if (!string.IsNullOrEmpty(source.LabelStyle.Format))
            {
                scale.Format = source.LabelStyle.Format;
            }

            if (!double.IsNaN(source.Minimum))
            {
                scale.Min = source.Minimum;
            }
            // With automatic limits a number axis is stretched to include 0.
            else if (!isDate && dataMin > 0 && dataMin <= dataMax)
            {
                scale.Min = 0;
            }
            if (!double.IsNaN(source.Maximum))
            {
                scale.Max = source.Maximum;
            }
            else if (!isDate && dataMax < 0 && dataMin <= dataMax)
            {
                scale.Max = 0;
            }
        }

        /// <summary>The 8 pt sans serif in black that MS Chart writes its texts in.</summary>
        private static void SetFont(FontSpec spec)
        {
            spec.Family = "Microsoft Sans Serif";
            spec.Size = DefaultFontSize;
            spec.IsBold = false;
            spec.IsItalic = false;
            spec.IsUnderline = false;
            spec.FontColor = Color.Black;
            spec.Border.IsVisible = false;
            spec.Fill.IsVisible = false;
        }
    }
}
