/*
 * Builds a per-day summary from a Measure: GenerateReport picks a subclass by the measure's
 * processor, copies its display settings, then feeds every timestamped value to the subclass's
 * Add.
 */
using System;

namespace Inquisitor10
{
    public abstract class SummaryReport
    {
        public abstract void Add(DateTime date, double value);

        public string Title { get; set; }

        public string GroupTitle { get; set; }

        public bool DefaultReportVisibility { get; set; }

        public bool DefaultGraphVisibility { get; set; }

        /// <summary>
        /// Values reach Add in the order Measure.Values enumerates them, which matters to
        /// subclasses that keep the first or last value of each day.
        /// </summary>
        public static SummaryReport GenerateReport(Measure measure)
        {
            var report = Factory(measure.Processor);
            report.Title = measure.Title;
            report.GroupTitle = measure.GroupTitle;
            report.DefaultReportVisibility = measure.DefaultReportVisibility;
            report.DefaultGraphVisibility = measure.DefaultGraphVisibility;
            foreach (var value in measure.Values)
                report.Add(value.Key, value.Value);
            return report;
        }

        private static SummaryReport Factory(Processors processor)
        {
            switch (processor)
            {
                case Processors.MinAvgMax:
                    return new SummaryReportMinAvgMax();
                case Processors.Difference:
                    return new SummaryReportDifference();
                // An unlisted Processors value throws ArgumentOutOfRangeException.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
