/*
 * Two small value holders that describe colour gradients: a two-colour start/end range, and a
 * three-colour range with a middle width. Equals compares every field, so two separately built
 * instances with the same colours are equal.
 */
using System.Drawing;

namespace PRIRORA.Controls {
	#region ColoredControlArea

	public class GradientRange {
		private Color start;
		private Color end;

		public GradientRange(Color _start, Color _end) {
			start = _start;
			end = _end;
		}

		public override bool Equals(object obj) {
			return obj is GradientRange &&
				start == ((GradientRange)obj).start && end == ((GradientRange)obj).end;
		}
		public override int GetHashCode() {
			// Built from the same fields that Equals compares, so equal instances always produce
			// equal hash codes.
			return start.GetHashCode() * end.GetHashCode();
		}
	}

	public class ComplexGradientRange {
		private Color firstSide;
		private Color middle;
		private Color lastSide;
		private int middleRange;

		public ComplexGradientRange(Color _firstSide, Color _middle, Color _lastSide, int _middleRange) {
			firstSide = _firstSide;
			middle = _middle;
			lastSide = _lastSide;
			middleRange = _middleRange;
		}

		public override bool Equals(object obj) {
			return obj is ComplexGradientRange &&
				firstSide == ((ComplexGradientRange)obj).firstSide && middle == ((ComplexGradientRange)obj).middle &&
				lastSide == ((ComplexGradientRange)obj).lastSide && middleRange == ((ComplexGradientRange)obj).middleRange;
		}
		public override int GetHashCode() {
			// All four fields are multiplied together, so any instance with middleRange 0 hashes
			// to 0.
			return firstSide.GetHashCode() * middle.GetHashCode() * lastSide.GetHashCode() * middleRange;
		}
	}
	#endregion
}
