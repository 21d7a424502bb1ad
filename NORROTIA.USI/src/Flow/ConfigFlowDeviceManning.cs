/*
 * Computes open-channel flow with the Manning formula for a square channel, a partly filled pipe
 * or a trapezoid, from a level in millimetres. CalculateFlow first calls CalculateHydraulicRadius,
 * which stores the wetted area in the channelArea field. It then multiplies the velocity by that
 * area, so the two steps must stay in that order. The value Toolbox.GetEnumValue returns for the
 * material is used as the roughness divisor n.
 */
using System;
using NORROTIA.USI.Common;
using NORROTIA.Framework.Units;
using NORROTIA.Framework.TouchScreenControl;
using System.Xml.Serialization;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
/// <summary>
/// Manning formula config
/// </summary>
	public class ConfigFlowDeviceManning 
	{
        #region Description

        private double area =0D, wettedPerimter=0D, slope=0D, trapezoidSlope2=0D, trapezoidSlope1=0D, channelArea;
        private bool _isMetric = true;
        private Unit<eUnitDistance> width = new Unit<eUnitDistance>(0D, 1000, 6000);
        private Unit<eUnitDistance> diametre = new Unit<eUnitDistance>(0D, 1000, 6000);
        private ListChoiceEnum<DeviceManningMaterial> material = new ListChoiceEnum<DeviceManningMaterial>();
        private ListChoiceEnum<DeviceManningType> type = new ListChoiceEnum<DeviceManningType>();

        #endregion
        #region Constructors


        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigFlowDeviceManning()
        {
            channelArea = 0.0D;
            width.ValueBase = 100D;
            trapezoidSlope2 = 100D;
            trapezoidSlope1 = 100D;
            diametre.ValueBase = 100D;
            material.Value = DeviceManningMaterial.ConcreteFinished;
            type.Value = DeviceManningType.Square;
            slope = 0.01D;
        }

        #endregion

        #region    Property
        public ListChoiceEnum<DeviceManningType> Type
        {
            get { return type; }
            set { type = value; }
        }

        public ListChoiceEnum<DeviceManningMaterial> Material
        {
            get { return material; }
            set { material = value; }
        }

        public double Slope
        {
            get { return slope; }
            set { slope = value; }
        }

        public double TrapezoidSlope1
        {
            get { return trapezoidSlope1; }
            set { trapezoidSlope1 = value; }
        }

        public double TrapezoidSlope2
        {
            get { return trapezoidSlope2; }
            set { trapezoidSlope2 = value; }
        }

        public Unit<eUnitDistance> Width
        {
            get { return width; }
            set { width = value; }
        }

        public Unit<eUnitDistance> Diametre
        {
            get { return diametre; }
            set { diametre = value; }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of XML, so a deserialized instance takes the metric branch
        /// (default true) until the flag is set again.
        /// </summary>
        [XmlIgnore]
        public bool IsMetric
        {
            get { return _isMetric; }
            set { _isMetric = value; }
        }
        #endregion
        #region Internal
        internal double CalculateFlow(double level)
        {
            double n = NORROTIA.Framework.Toolbox.GetEnumValue(material.Value);

            float k = 1.0F;
            double _flow;
            // This call must come before channelArea is read below, because it updates that field
            // for this level.
            double rh = CalculateHydraulicRadius(level);
            if (IsMetric)
            {
                k = 1.0F;
                // Velocity is 1/n times Rh to the power 2/3 times the square root of the slope.
                // For example, Rh 0.04545 m and slope 0.01 give 0.1274 × 0.1 / n ≈ 0.01274/n m/s.
                _flow = k / n * System.Math.Pow(rh, 2.0 / 3.0) * System.Math.Pow(Slope, 0.5);
            }
            else
            {
                // 1.486 is the imperial Manning constant: the radius is taken in feet and the
                // velocity comes out in ft/s, turned back into m/s by the feet-per-metre factor.
                k = 1.486F;
                double feetPerMetre = 1000 * NORROTIA.Framework.Toolbox.GetEnumValue(eUnitDistance.Feet);
                _flow = k / n * System.Math.Pow(rh * feetPerMetre, 2.0 / 3.0) * System.Math.Pow(Slope, 0.5);
                _flow = _flow / feetPerMetre;
            }

            // Velocity times wetted area gives m³/s, which is then divided by the m³/s unit factor
            // as in the flume and weir. Example: 0.01274/n × 0.05 m² ≈ 0.000637/n m³/s.
            double _tempflow = _flow * channelArea;
            return (_tempflow / NORROTIA.Framework.Toolbox.GetEnumValue(eUnitFlow.CubicmeterPerSecond));

        }

        #endregion
        #region Private
        private double CalculateHydraulicRadius(double level)
        {
            double _hydraulic = -1;
            // Level and width are scaled by 0.001, from millimetres to metres, so area comes out
            // in m² and the radius in metres.
            level = level * 0.001;
            double _width = width.ValueBase * 0.001;

            #region "Calcul Hydraulic Radius"
            if (type.Value == DeviceManningType.Square)
            {
                // Example: a level of 500 mm and a width of 100 mm give area 0.5 × 0.1 = 0.05 m²
                // and wetted perimeter 0.1 + 1.0 = 1.1 m, so Rh ≈ 0.04545 m.
                area = level * _width;
                wettedPerimter = _width + (2 * level);

            }
            else if (type.Value == DeviceManningType.Pipe)
            {
                double _turn;
                double radius = diametre.ValueBase * 0.001 / 2;
                double ms = diametre.ValueBase * 0.001;
                // This is half the central angle of the wet segment. At a level equal to the
                // radius it is π/2, giving area πD²/8, perimeter πD/2 and Rh = D/4. A level above
                // the diameter puts the Acos argument below -1, which yields NaN.
                _turn = System.Math.Acos(1 - (level / radius));
                area = ((ms * ms) / 4) * (_turn - (System.Math.Sin(2 * _turn) / 2));
                wettedPerimter = _turn * ms;
            }
            else if (type.Value == DeviceManningType.Trapezoidal)
            {
                // Each slope is horizontal run per unit of depth. For example, level 1 m, width 1
                // m and both slopes 1 give area 0.5 × (1 + 1 + 2) = 2 m² and perimeter 1 + 2√2 ≈
                // 3.83 m.
                double _slope1 = (level * trapezoidSlope1);
                double _slope2 = (level * trapezoidSlope2);

                area = ((level / 2) * (_width + _width + (_slope1 + _slope2)));
                wettedPerimter = _width + (System.Math.Sqrt((level * level) + (_slope1 * _slope1)) + System.Math.Sqrt((level * level) + (_slope2 * _slope2)));

            }
            // For any type other than the three handled, area and wettedPerimter keep the values
            // from the previous call.
            _hydraulic = area / wettedPerimter;

            channelArea = area;
            #endregion
            return _hydraulic;

        }
        #endregion
	}//EndClass
}
