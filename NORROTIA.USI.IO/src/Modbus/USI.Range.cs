/*
 * Holds a minimum and maximum of a comparable type and checks values against them, with both
 * bounds inclusive. The parameterless constructor leaves both bounds at default(T) until Minimum
 * and Maximum are set.
 */
using System;

namespace NORROTIA.USI.IO.Modbus
{
    public class Range<T> where T : IComparable
    {

        private T minimum;
        private T maximum;

        public Range(T minimum, T maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        public Range() { }


        public T Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public T Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }


        /// <summary>
        /// check if the given value is in range.
        /// </summary>
        /// <param name="value">value to check.</param>
        /// <returns>if is in range.</returns>
        public bool IsInRange(T value)
        {
            // Both ends count as inside: for Range(1, 5), 1 and 5 give true and 6 gives false.
            return minimum.CompareTo(value) <= 0 && !(value.CompareTo(maximum) > 0);
        }

        /// <summary>
        /// Returns -1 below the minimum, +1 above the maximum and 0 inside; for Range(1, 5), the
        /// value 0 gives -1.
        /// </summary>
        public int Compare(T value)
        {

            if (value.CompareTo(minimum) < 0)
            {
                return -1;
            }
            else if (value.CompareTo(maximum) > 0)
            {
                return +1;
            }
            else
            {
                return 0;
            }

        }

        public override string ToString()
        {
            return minimum.ToString() + " < x < " + maximum.ToString();
        }

    }

}
