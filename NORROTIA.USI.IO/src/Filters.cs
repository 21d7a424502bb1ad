/*
 * Reduces a window of samples to one value, either their mean or their median. Factory maps a
 * FilterType to the matching subclass, and MovingFilter calls ApplyFilter on its whole history
 * buffer after every added sample.
 */
using System;

namespace NORROTIA.USI.IO
{
    public class Filter : IFilter
    {
        /// <summary>
        /// Any FilterType other than Average or Median throws ArgumentException instead of falling
        /// back to a default.
        /// </summary>
        public static Filter Factory(FilterType type)
        {
            switch (type)
            {
                case FilterType.Average: return new FilterAverage();
                case FilterType.Median: return new FilterMedian();

                default:
                    throw new ArgumentException("The type " + type + " is not a valid filter");
            }
        }

        public virtual double ApplyFilter(double[] history)
        {
            return 0;
        }
    }

    public class FilterAverage : Filter
    {
        public override double ApplyFilter(double[] history)
        {
            // An empty history returns 0 instead of dividing by zero.
            if (history.Length == 0)
            {
                return 0;
            }

            double sum = 0;
            foreach (double d in history)
            {
                sum += d;
            }

            return sum / history.Length;
        }
    }

    public class FilterMedian : Filter
    {
        public override double ApplyFilter(double[] history)
        {
            if (history.Length == 0)
            {
                return 0;
            }

            // Sorting a copy leaves the caller's array as it was. MovingFilter writes into that
            // array as a ring buffer, so sorting it in place would change which slot gets
            // overwritten next.
            double[] sorted = new double[history.Length];
            Array.Copy(history, sorted, history.Length);
            Array.Sort<double>(sorted);

            int medianIndex;
            // For an even count such as sorted {1, 2, 3, 9}, medianIndex is 2 and the result is (2
            // + 3) / 2 = 2.5. For an odd count of 5, the index is (5 - 1) / 2 = 2.
            if (sorted.Length % 2 == 0)
            {
                medianIndex = sorted.Length / 2;

                return (sorted[medianIndex - 1] + sorted[medianIndex]) / 2;
            }
            else
            {
                medianIndex = (sorted.Length - 1) / 2;

                return sorted[medianIndex];
            }
        }
    }
}
