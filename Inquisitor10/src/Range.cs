namespace Inquisitor10
{
    /// <summary>
    /// Class Range a simple Min & Max class
    /// </summary>
    public class Range
    {
        private double minimum;
        /// <summary>
        /// With no setters called, the range is 0 to 100.
        /// </summary>
        private double maximum = 100;

        /// <summary>
        /// Gets or sets the minimum.
        /// </summary>
        /// <value>The minimum.</value>
        public double Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        /// <summary>
        /// Gets or sets the maximum.
        /// </summary>
        /// <value>The maximum.</value>
        public double Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        #region methods

        /// <summary>
        /// Determines whether the specified value is in range.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is in range; otherwise, <c>false</c>.</returns>
        public bool IsInRange(double value)
        {
            // Both ends are inclusive, e.g. 0 and 100 are in range for the defaults. If Minimum is
            // set above Maximum, no value is in range.
            return (minimum <= value) && (value <= maximum);
        }

        #endregion
    }
}
