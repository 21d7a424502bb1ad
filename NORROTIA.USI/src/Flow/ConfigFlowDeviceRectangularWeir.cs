/*
 * Computes the flow over a rectangular weir from a level in millimetres, the sill width, the
 * approach width and the sill height. It returns -1 if any of the three dimensions is zero.
 */
using System;
using NORROTIA.USI.Common;
using NORROTIA.Framework.Units;
using NORROTIA.Framework;
namespace NORROTIA.USI.Flow
{
/// <summary>
/// Full rectangular weir
/// </summary>
	public class ConfigFlowDeviceRectangularWeir 
	{
        private Unit<eUnitDistance> sillWidth = new Unit<eUnitDistance>(0.0, 300, 5000);
        private Unit<eUnitDistance> approachWidth = new Unit<eUnitDistance>(0.0, 600, 5000);
        private Unit<eUnitDistance> sillHeight = new Unit<eUnitDistance>(0.0, 300, 5000);


		#region Private attributes

		#endregion


		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ConfigFlowDeviceRectangularWeir()
		{
            ApproachWidth.ValueBase = 600;
            SillHeight.ValueBase = 300;
            SillWidth.ValueBase = 300;
		}

        #endregion
        #region Property

        public Unit<eUnitDistance> ApproachWidth
        {
            get { return approachWidth; }
            set { approachWidth = value; }
        }

        public Unit<eUnitDistance> SillHeight
        {
            get { return sillHeight; }
            set { sillHeight = value; }
        }

        public Unit<eUnitDistance> SillWidth
        {
            get { return sillWidth; }
            set { sillWidth = value; }
        }

        #endregion
        #region Public Method

		#region Load/Save


        /// <summary>
        /// Method to calculate the flow of full rectangular weir
        /// </summary>
        /// <param name="level">mm</param>
        /// <returns></returns>
        public double CalculateFlow(double level)
        {
            if (SillWidth.ValueBase != 0 && ApproachWidth.ValueBase != 0 && SillHeight.ValueBase != 0)
            {

                double h1 = level * 0.001;
                double f1 = 0;
                double f2 = 0;
                double f3 = 0;
                double f4 = 0;
                double Cd = 0;
                // f1 is sill width over approach width, a ratio of two base values so the unit
                // cancels. f2 is head over head plus sill height. Both feed the discharge
                // coefficient.
                f1 = SillWidth.ValueBase / ApproachWidth.ValueBase;
                f2 = h1 / (h1 + (SillHeight.ValueBase * 0.001D));
                f4 = 0.578d + 0.037d * f1 * f1 + (0.003615d - 0.003d * f1 * f1) / (h1 + 0.0016);
                Cd = f4 * (1 + 0.5 * (f1 * f1 * f1 * f1 * (f2 * f2)));
                // With the defaults and a level of 100 mm: f1 = 0.5, f2 = 0.25, f4 ≈ 0.6154 and Cd
                // ≈ 0.6167. The flow is then 0.6167 × 2.952965 × 0.3 × 0.1^1.5 ≈ 0.0173 m³/s
                // before division by the unit factor.
                f3 = Cd * 2.952965 * (double)(SillWidth.ValueBase * 0.001D) * System.Math.Pow(h1, 1.5d);
                return (f3 / Toolbox.GetEnumValue(eUnitFlow.CubicmeterPerSecond));
            }
            else
            {
                //Unknown values
                return -1.0;
            }
        }
        #endregion


		#endregion

	}
}
