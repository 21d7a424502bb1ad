using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Inquisitor10.License;

namespace Inquisitor10
{
    /// <summary>
    /// The charts of the Graph tab: one per measure shown, stacked and scrolled, each drawing the
    /// measure's values between the chosen dates.
    /// </summary>
    public class ChartsWrapper : UserControl
    {
        private const int ChartHeight = 250;
        private readonly List<Chart> charts = new List<Chart>();
        private readonly List<Measure> measures = new List<Measure>();
        private DateTime start;
        private DateTime end;
        /// <summary>
        /// No value recorded after this date is drawn; an expired licence sets it to its expiry date.
        /// </summary>
        private DateTime lastDate = DateTime.MaxValue;

        /// <summary>
        /// Makes a chart for each title whose measure is shown in graphs, in the order of titles.
        /// </summary>
        public void AssignReport(DetailedReport detailedReport, string[] titles, DateTime start, DateTime end)
        {
            Controls.Clear();
            charts.Clear();
            measures.Clear();
            foreach (string title in titles)
            {
                Measure measure = detailedReport.GetMeasureByTitle(title);
                if (measure == null || !measure.DefaultGraphVisibility)
                {
                    continue;
                }

                var area = new ChartArea(title);
                area.AxisX.LabelStyle.Format = "dd/MM/yy HH:mm";
                // RangeValue spans all the measure's values, so a chart keeps its scale whatever the dates.
                if (measure.RangeValue.Minimum < measure.RangeValue.Maximum)
                {
                    area.AxisY.Minimum = measure.RangeValue.Minimum;
                    area.AxisY.Maximum = measure.RangeValue.Maximum;
                }
                var chart = new Chart();
                chart.ChartAreas.Add(area);
                chart.Titles.Add(new Title(title));
                chart.Series.Add(new Series(title) { ChartType = SeriesChartType.Line, XValueType = ChartValueType.DateTime, ChartArea = title });
                chart.Height = ChartHeight;
                chart.Dock = DockStyle.Top;
                charts.Add(chart);
                measures.Add(measure);
                Controls.Add(chart);
                // Docking places the front control last, so this puts the chart under the previous one.
                chart.BringToFront();
            }
            SetDateRange(start, end);
        }

        public Chart[] GetCharts()
        {
            return charts.ToArray();
        }

        /// <summary>
        /// Bounds the x axis of every chart to the dates and draws only the values between them.
        /// </summary>
        public void SetDateRange(DateTime start, DateTime end)
        {
            this.start = start;
            this.end = end;
            for (int i = 0; i < charts.Count; i++)
            {
                Series series = charts[i].Series[0];
                series.Points.Clear();
                foreach (KeyValuePair<DateTime, double> value in measures[i].Values)
                {
                    if (value.Key >= start && value.Key <= end && value.Key <= lastDate)
                    {
                        series.Points.AddXY(value.Key, value.Value);
                    }
                }
                charts[i].ChartAreas[0].AxisX.Minimum = start.ToOADate();
                charts[i].ChartAreas[0].AxisX.Maximum = end.ToOADate();
                charts[i].Invalidate();
            }
        }

        /// <summary>
        /// With an expired licence no data recorded after its expiry date is shown.
        /// </summary>
        public void SetLicense(LicenseSettings license)
        {
            lastDate = license.GetLicenseStatus() == LicenseStatus.Expired ? license.ExpiryDate : DateTime.MaxValue;
            SetDateRange(start, end);
        }
    }
}
