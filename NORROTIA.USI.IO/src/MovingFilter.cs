namespace NORROTIA.USI.IO
{
    /// <summary>
    /// Circular buffer of 1 to 64 samples. The output is the chosen Filter applied to the whole
    /// buffer on every Add.
    /// </summary>
    public class MovingFilter
    {
        double[] history;     // the array with the history
        int historyIndex;     // index in the array of history
        int historyLength;    // length of the history

        Filter filter;    // current filter

        double value;     // value of the filter (filtered input value)
        bool isEmpty;  // if the filter doesn't have measurements

        public MovingFilter()
        {
            this.history = new double[1];
            this.historyIndex = 0;
            this.historyLength = 1;
            this.filter = Filter.Factory(FilterType.Average);
            this.isEmpty = true;
        }

        // the length of the history of the filter
        public int HistoryLength
        {
            get
            {
                return this.historyLength;
            }
            set
            {
                // Clamped to 1..64. The buffer is reallocated, so all earlier samples are lost.
                this.historyLength = value <= 0 ? 1 : value > 64 ? 64 : value;
                this.history = new double[this.historyLength];
                this.historyIndex = 0;
                this.isEmpty = true;
            }
        }

        // clears the history
        public void Clear()
        {
            // Only marks the buffer empty; the next Add fills every slot with its value, so old
            // data never mixes in.
            this.isEmpty = true;
        }

        public void SetFilterType(FilterType type)
        {
            // The history is kept, but the new filter affects the output only from the next Add.
            this.filter = Filter.Factory(type);
        }

        // return the filtered value
        public double GetFilteredValue()
        {
            // Stays 0 until the first Add.
            return this.value;
        }

        public void Add(double d)
        {
            if (this.isEmpty)
            {
                // Fills the whole buffer with the first sample so the output starts at that value,
                // not pulled toward zeros.
                for (int i = 0; i < this.historyLength; i++)
                {
                    this.history[i] = d;
                }
                this.isEmpty = false;
            }

            if (this.historyIndex >= this.historyLength)
            {
                this.historyIndex = 0;
            }

            this.history[this.historyIndex] = d;
            this.historyIndex++;

            this.ApplyFilter();
        }

        private void ApplyFilter()
        {
            // The buffer is not in time order, which does not matter because average and median
            // ignore order.
            this.value = this.filter.ApplyFilter(this.history);
        }
    }
}
