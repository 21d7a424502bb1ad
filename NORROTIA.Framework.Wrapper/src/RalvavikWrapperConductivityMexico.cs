/*
 * Variant of RalvavikWrapper that, after each read, fills parameter 3 with parameter 1 times
 * TdsCoefficient, and lowers the minimum of parameter 2's measurement range to 0.
 */
namespace NORROTIA.Framework.Wrapper
{
	public class RalvavikWrapperConductivityMexico : RalvavikWrapper
	{
		float tdsCoefficient = 0.5f;
		public RalvavikWrapperConductivityMexico()
		{
		}

		public float TdsCoefficient
		{
			get
			{
				return tdsCoefficient;
			}

			set
			{
				tdsCoefficient = value;
			}
		}

		public override ModbusWrapper.TransactionStatus Read()
		{
			ModbusWrapper.TransactionStatus status = base.Read();
			// Computed whatever status reports; for example, 1000 with the default 0.5 gives 500.
			Parameters[3].SetValue(Parameters[1].GetValue() * tdsCoefficient);
			return status;
		}
		protected override void InitializeParametersRanges()
		{
			base.InitializeParametersRanges();
			Parameters[2].SetMeasurementRange(0, Parameters[2].GetMeasurementRange().Maximum);
		}
	}
}
