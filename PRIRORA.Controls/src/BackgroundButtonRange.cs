using System;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Hashclass for a linear gradient rendering
    /// </summary>
    public class BackgroundButtonRange
    {
        private GradientRange gradientRange;

        /// <summary>
        /// The gradient range of this BackgroundButtonRange
        /// </summary>
        public GradientRange GradientRange
        {
            get { return gradientRange; }
            set { gradientRange = value; }
        }

        /// <summary>
        /// Height has no public accessor. It is set only by the constructor and is read only by
        /// Equals and GetHashCode.
        /// </summary>
        private int height;

        /// <summary>
        /// Create a new BackgroundButtonRange
        /// </summary>
        /// <param name="_start">The first gradient color</param>
        /// <param name="_end">The last gradient color</param>
        /// <param name="_height">The BackgroundButtonRange height</param>
        public BackgroundButtonRange(System.Drawing.Color _start, System.Drawing.Color _end, int _height)
        {
            gradientRange = new GradientRange(_start, _end);
            height = _height;
        }

        /// <summary>
        /// Two ranges are equal only when both the gradient range and the height match. Null and
        /// other types are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            BackgroundButtonRange g = obj as BackgroundButtonRange;
            if (g == null)
                return false;
            else
                return g.gradientRange.Equals(gradientRange) && height == g.height;
        }
        public override int GetHashCode()
        {
            // Both fields used by Equals feed the hash, so equal ranges hash alike. For example, a
            // gradient hash of 7 with height 20 gives 140.
            return gradientRange.GetHashCode() * height;
        }
    }
}
