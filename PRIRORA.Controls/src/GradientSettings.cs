namespace PRIRORA.Controls
{
	/// <summary>
	/// Shape of a button's background gradient: Proportion is the share of the side taken by each
	/// edge band, MaxColorDelta the luminosity step between the centre and the edges.
	/// </summary>
	public class GradientSettings
	{
		private float proportion;
		private int maxColorDelta;

		public GradientSettings() : this(0.33F, 15)
		{
		}

		public GradientSettings(float proportion, int maxColorDelta)
		{
			this.proportion = proportion;
			this.maxColorDelta = maxColorDelta;
		}

		public float Proportion
		{
			get { return this.proportion; }
			set { this.proportion = value; }
		}

		public int MaxColorDelta
		{
			get { return this.maxColorDelta; }
			set { this.maxColorDelta = value; }
		}
	}
}
