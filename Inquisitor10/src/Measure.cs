/*
 * Holds one named series of readings keyed by date. Alongside the readings it keeps the processing
 * kind, an optional group title, default visibility flags, the running minimum and maximum, and
 * whether any non-zero value was seen. AddValue keeps these in step, and MergeWith folds in
 * another series of the same title.
 */
using System;
using System.Collections.Generic;

namespace Inquisitor10
{
	public class Measure
	{
		public Measure(Processors processor, string groupTitle, string title, bool defaultReportVisibility, bool defaultGraphVisibility)
		{
			this.Values = new SortedList<DateTime, double>();
			this.Processor = processor;
			this.GroupTitle = groupTitle;
			this.Title = title;
			this.DefaultReportVisibility = defaultReportVisibility;
			this.DefaultGraphVisibility = defaultGraphVisibility;
            // Minimum starts at double.MaxValue and Maximum at double.MinValue so the first
            // AddValue sets both; with no values the range stays inverted.
            this.RangeValue = new Range();
            this.RangeValue.Minimum = double.MaxValue;
            this.RangeValue.Maximum = double.MinValue;
		}

        public Measure(Processors processor, string title, bool defaultReportVisibility, bool defaultGraphVisibility)
        {
            this.Values = new SortedList<DateTime, double>();
            this.Processor = processor;
            this.GroupTitle = "";
            this.Title = title;
            this.DefaultReportVisibility = defaultReportVisibility;
            this.DefaultGraphVisibility = defaultGraphVisibility;
            this.RangeValue = new Range();
            this.RangeValue.Minimum = double.MaxValue;
            this.RangeValue.Maximum = double.MinValue;
        }

		public SortedList<DateTime, double> Values
		{
			get;
			private set;
		}

		public string Title
		{
			get;
			private set;
		}

		public string GroupTitle 
		{
			get;
			private set;
		}

        public Range RangeValue
        {
            get;
            set;
        }
      

		public bool DefaultReportVisibility
		{
			get;
			set;
		}

		public bool DefaultGraphVisibility
		{
            get;
            set;
            
		}

        public bool DataPresent
        {
            get;
            set;
        }
        
		internal Processors Processor
		{
			get;
			private set;
		}

		public void AddValue(DateTime date, double value)
		{
            // DataPresent is only set to true, by a non-zero value; zeros never clear it.
            if (value != 0.0)
            {
                this.DataPresent = true;
            }

            // A repeated date replaces the stored value, but the range is not recomputed, so it
            // still covers the replaced value.
            if (Values.ContainsKey(date))
			{
				Values[date] = value;
			}
			else
			{
				Values.Add(date, value);
			}

			if (value < this.RangeValue.Minimum)
			{
                this.RangeValue.Minimum = value;
			}

			if (value > this.RangeValue.Maximum)
			{
                this.RangeValue.Maximum = value;
			}
		}

		public void MergeWith(Measure merge)
		{
			// Titles must match exactly, otherwise nothing merges. On shared dates the merged
			// series' value wins.
			if (merge.Title == this.Title)
			{
				foreach (var nvp in merge.Values)
				{
					this.AddValue(nvp.Key, nvp.Value);
				}
			}
		}
	}
}
