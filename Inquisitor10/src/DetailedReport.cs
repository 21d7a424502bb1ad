using System.Collections.Generic;

namespace Inquisitor10
{
    /// <summary>
    /// Every timestamped value of a file (or of several merged files), one Measure per title.
    /// </summary>
    public class DetailedReport
    {
        public DetailedReport()
        {
            Measures = new List<Measure>();
        }

        public List<Measure> Measures { get; private set; }

        /// <summary>
        /// Adds the values of the measures this report holds under the same title, and the
        /// measures it lacks.
        /// </summary>
        public void MergeWith(DetailedReport merge)
        {
            foreach (var measure in merge.Measures)
            {
                var own = GetMeasureByTitle(measure.Title);
                if (own == null)
                    Measures.Add(measure);
                else
                    own.MergeWith(measure);
            }
        }

        /// <summary>
        /// Returns null when no measure has that title.
        /// </summary>
        public Measure GetMeasureByTitle(string title)
        {
            return Measures.Find(m => m.Title == title);
        }
    }
}
