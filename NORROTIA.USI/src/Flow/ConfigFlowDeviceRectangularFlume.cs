/*
 * Computes the flow through a rectangular flume from a level in millimetres and the throat length,
 * throat width and channel width. The internal method passes the three stored base values to a
 * private overload. That overload applies length corrections, picks a discharge coefficient from
 * the width ratio and raises the head to the power 1.5. It returns -1 when any dimension is zero.
 */
using System;
using NORROTIA.USI.Common;
using NORROTIA.Framework.Units;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
/// <summary>
/// Rectangular Flume config
/// </summary>
	public class ConfigFlowDeviceRectangularFlume 
	{
        #region Declaration
        private Unit<eUnitDistance> throatWidth = new Unit<eUnitDistance>(0.0, 600, 6000);
        private Unit<eUnitDistance> channelWidth =  new Unit<eUnitDistance>(0.0, 600, 6000);
        private Unit<eUnitDistance> throatLength = new Unit<eUnitDistance>(0.0, 600, 6000);
        #endregion

        #region Property

        public Unit<eUnitDistance> ChannelWidth
        {
            get { return channelWidth; }
            set { channelWidth = value; }
        }

        public Unit<eUnitDistance> ThroatLength
        {
            get { return throatLength; }
            set { throatLength = value; }
        }

        public Unit<eUnitDistance> ThroatWidth
        {
            get { return throatWidth; }
            set { throatWidth = value; }
        }

        #endregion

        #region Constructors
	    /// <summary>
	    /// Constructor
	    /// </summary>
	    public ConfigFlowDeviceRectangularFlume()
        {
            ChannelWidth.ValueBase = 600;
            ThroatLength.ValueBase = 600;
            ThroatWidth.ValueBase = 300;

        }


		#endregion
        #region Methods
        #region Public
        #endregion
        #region Internal
        internal double CalculateFlow(double level)
        {
            return CalculateFlow(level, throatLength.ValueBase, throatWidth.ValueBase, channelWidth.ValueBase);
        }
        #endregion
        #region Private

        /// <summary>
        /// Calculate Flow
        /// </summary>
        /// <param name="level"></param>
        /// <param name="throatLength">mm</param>
        /// <param name="throatWidth">mm</param>
        /// <param name="channelWidth">mm</param>
        /// <returns></returns>
        private double CalculateFlow(double level, double throatLength, double throatWidth, double channelWidth)
        {
            // A zero dimension returns -1. Every other path clamps negatives to 0, so -1 never
            // appears as a computed flow.
            if (throatLength != 0 && throatWidth != 0 && channelWidth != 0)
            {
                
               
                double h1 = level * 0.001d; // to meter
                double a = throatLength * 0.001d; // to meter
                double b = throatWidth * 0.001d; // to meter
                // This factor shrinks as the throat grows long relative to the head, and once
                // 0.003 × a/h1 exceeds 1 the flow is 0. A level of 0 makes a/h1 infinite, so f1
                // goes negative and the result is also 0.
                double f1 = 1.0d - 0.003d * (a / h1);
                if (f1 < 0.0d)
                {
                    f1 = 0.0d;
                }
                else
                {
                    f1 = System.Math.Pow(f1, 1.5d);
                    // This second factor uses throat length over throat width. With a/b above
                    // about 166.7 it turns negative, and the clamp further down sets the flow to
                    // 0.
                    double f2 = (1.0d - 0.006d * (a / b)) * f1;
                    
                    double Cd = 0;
                    double ChannelRatio =
                    (throatWidth / channelWidth);
                    // Adding 0.025 to the ratio moves each step down by that amount. The default
                    // widths of 300 and 600 give 0.5 + 0.025 = 0.525, which selects 1.0635.
                    if (ChannelRatio + 0.025 >= 0.7)
                        Cd = 1.1465; 
                    else if (ChannelRatio + 0.025 >= 0.65) 
                        Cd = 1.1203; 
                    else if (ChannelRatio + 0.025 >= 0.6) 
                        Cd = 1.0980; 
                    else if (ChannelRatio + 0.025 >= 0.55) 
                        Cd = 1.0793; 
                    else if (ChannelRatio + 0.025 >= 0.5) 
                        Cd = 1.0635; 
                    else if (ChannelRatio + 0.025 >= 0.45) 
                        Cd = 1.0500; 
                    else if (ChannelRatio + 0.025 >= 0.4) 
                        Cd = 1.0386; 
                    else if (ChannelRatio + 0.025 >= 0.35) 
                        Cd = 1.0290; 
                    else if (ChannelRatio + 0.025 >= 0.3) 
                        Cd = 1.0209; 
                    else if (ChannelRatio + 0.025 >= 0.25) 
                        Cd = 1.0143; 
                    else if (ChannelRatio + 0.025 >= 0.2) 
                        Cd = 1.0091; 
                    else if (ChannelRatio + 0.025 >= 0.15) 
                        Cd = 1.0051; 
                    else 
                        Cd = 1.0022;

                    // ISO 4359
                    f1 = 1.7049 * (Cd * f2 * b) * System.Math.Pow(h1, 1.5d);
                }

                // With the defaults and a level of 300 mm: f1 = 0.994^1.5 ≈ 0.9910 and f2 ≈ 0.988
                // × 0.9910 ≈ 0.9791. The flow is then 1.7049 × 1.0635 × 0.9791 × 0.3 × 0.3^1.5 ≈
                // 0.0875 m³/s before conversion.
                if (f1 < 0.0d) { f1 = 0.0d; }
                // The result in m3/s is divided by the m3/s factor to give L/s, the base unit.
                return (f1 / Toolbox.GetEnumValue(eUnitFlow.CubicmeterPerSecond));
            }
            else
            {
                //Unknown values
                return -1.0;
            }
        }
        #endregion
        #endregion
	}//EndClass
}//EndNameSpace
