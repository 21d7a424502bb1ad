using System.Collections.Generic;

namespace Inquisitor10
{
    /// <summary>
    /// One per-day summary for each measure of a detailed report, in the same order.
    /// </summary>
    public class DailyReport
    {
        public DailyReport()
        {
            Reports = new List<SummaryReport>();
        }

        public List<SummaryReport> Reports { get; private set; }

        public static DailyReport Build(DetailedReport detailedReport)
        {
            var dailyReport = new DailyReport();
            foreach (var measure in detailedReport.Measures)
                dailyReport.Reports.Add(SummaryReport.GenerateReport(measure));
            return dailyReport;
        }
    }
}
