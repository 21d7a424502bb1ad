namespace PRIRORA.Controls
{
	/// <summary>Level flow point in the level flow curve of VMI-DC Tank.</summary>
	public struct LevelFlowPoint
	{
		/// <summary>
		/// A plain value type: copies are independent, and the default instance has level and flow
		/// of 0.
		/// </summary>
		private double level;
		private double flow;
		/// <summary>A new level flow point.</summary>
		/// <param name="level">Level of the tank.</param>
		/// <param name="flow">Flow throughout the tank.</param>
		public LevelFlowPoint(double level, double flow)
		{
			this.level = level;
			this.flow = flow;
		}
		/// <summary>Height of the tank part filled with water</summary>
		public double Level
		{
			get { return this.level; }
			set { this.level = value; }
		}
		/// <summary>Amount of water which flows in the tank.</summary>
		public double Flow
		{
			get { return this.flow; }
			set { this.flow = value; }
		}
	}
}
