/*
 * Keeps a running per-day minimum, maximum and average of the values passed to Add. Each value is
 * keyed by its date with the time dropped, and each statistic lives in its own sorted list, so
 * results come out in date order.
 */
using System;
using System.Collections.Generic;

namespace Inquisitor10
{
    public class SummaryReportMinAvgMax : SummaryReport
    {
        public SummaryReportMinAvgMax()
        {
            Minimum = new SortedList<DateTime, double>();
            Maximum = new SortedList<DateTime, double>();
            Sum = new SortedList<DateTime, double>();
            // Count is stored as double so that Sum / Count divides in floating point.
            Count = new SortedList<DateTime, double>();
            Average = new SortedList<DateTime, double>();
        }

        public SortedList<DateTime, double> Minimum { get; private set; }

        public SortedList<DateTime, double> Sum { get; private set; }
        public SortedList<DateTime, double> Count { get; private set; }
        public SortedList<DateTime, double> Average { get; private set; }

        public SortedList<DateTime, double> Maximum { get; private set; }

        public override void Add(DateTime date, double value)
        {
            AddToMinimum(date, value);
            AddToMaximum(date, value);
            AddToAverage(date, value);
        }

        /// <summary>
        /// If the first value of a day is NaN, it stays NaN, because every comparison with NaN is
        /// false.
        /// </summary>
        private void AddToMinimum(DateTime date, double value)
        {
            if (!Minimum.ContainsKey(date.Date))
                Minimum.Add(date.Date, value);
            else if (Minimum[date.Date] > value)
                Minimum[date.Date] = value;
        }

        private void AddToMaximum(DateTime date, double value)
        {
            if (!Maximum.ContainsKey(date.Date))
                Maximum.Add(date.Date, value);
            else if (Maximum[date.Date] < value)
                Maximum[date.Date] = value;
        }

        /// <summary>
        /// The average is recomputed after every value, e.g. values 4 and 8 on one day give Sum 12,
        /// Count 2 and Average 6.
        /// </summary>
        private void AddToAverage(DateTime date, double value)
        {
            if (!Sum.ContainsKey(date.Date))
                Sum.Add(date.Date, value);
            else
                Sum[date.Date] += value;

            if (!Count.ContainsKey(date.Date))
                Count.Add(date.Date, 1);
            else
                Count[date.Date] += 1;

            // The first value of a day is its own average, which equals Sum / 1.
            if (!Average.ContainsKey(date.Date))
                Average.Add(date.Date, value);
            else
                Average[date.Date] = Sum[date.Date] / Count[date.Date];
        }
    }
}
