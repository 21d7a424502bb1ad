using System;
using System.Collections.Generic;

namespace Inquisitor10
{
    /// <summary>
    /// Tracks the first and last value of each day and how far the day's last value moved from the
    /// previous day's end.
    /// </summary>
    public class SummaryReportDifference : SummaryReport
    {
        public SummaryReportDifference()
        {
            ValueAtStart = new SortedList<DateTime, double>();
            ValueAtEnd = new SortedList<DateTime, double>();
            Difference = new SortedList<DateTime, double>();
        }

        public SortedList<DateTime, double> ValueAtStart { get; private set; }
        public SortedList<DateTime, double> ValueAtEnd { get; private set; }
        public SortedList<DateTime, double> Difference { get; private set; }

        /// <summary>
        /// Values must arrive in time order per day, because the last value added becomes the day's
        /// end value.
        /// </summary>
        public override void Add(DateTime date, double value)
        {
            if (!ValueAtStart.ContainsKey(date.Date))
                ValueAtStart.Add(date.Date, value);

            if (!ValueAtEnd.ContainsKey(date.Date))
                ValueAtEnd.Add(date.Date, value);
            else
                ValueAtEnd[date.Date] = value;

            // Each value gives the change from the previous day's end; if the previous day is
            // missing, the first value of a day gives 0 and later values give the change from the
            // day's own start. With a previous end of 100 and a value of 130, the result is 30.
            if (ValueAtEnd.ContainsKey(date.Date.AddDays(-1)))
                Difference[date.Date] = value - ValueAtEnd[date.Date.AddDays(-1)];
            else if (!Difference.ContainsKey(date.Date))
                Difference.Add(date.Date, 0);
            else
                Difference[date.Date] = value - ValueAtStart[date.Date];
        }
    }
}
