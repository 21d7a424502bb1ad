/*
 * UnitTemperature keeps the base value in Celsius and converts on read and write, because both
 * eUnitTemperature members carry factor 1 and a coefficient alone cannot express the Fahrenheit
 * offset.
 */
using System.Xml.Serialization;

namespace NORROTIA.Framework.Units
{
    public class UnitTemperature : Unit<eUnitTemperature>
    {
        public UnitTemperature()
            : this(0.0, 0.0, 100.0)
        {

        }

        /// <summary>
        /// With no explicit base call this first runs Unit(), which sets 0, 50 and 100; the
        /// assignments here then replace those, and setting ValueBase raises Update.
        /// </summary>
        public UnitTemperature(double min, double v, double max)
        {
            this.ValueBase = v;
            this.Min = min;
            this.Max = max;
            Unit<eUnitTemperature>.UpdateStatic += Unit_UpdateStatic;
        }

        [XmlAttribute("Value")]
        public override double ValueBase
        {
            get
            {
                return base.ValueBase;
            }
            set
            {
                base.ValueBase = value;
            }
        }

        /// <summary>
        /// Reads as base times coefficient, then times 9/5 plus 32 for Fahrenheit: a base of 100
        /// reads 212.
        /// </summary>
        [XmlIgnore()]
        public override double ValueUnit
        {
            get
            {
                // The instance's fixed unit, else the shared one, decides the offset.
                if ((this.IsUnitFixed ? this.SelectedUnitFix : Unit<eUnitTemperature>.selectedUnit) == eUnitTemperature.Celsius)
                {
                    return base.ValueUnit;
                }
                else
                {
                    return base.ValueUnit * 9.0 / 5.0 + 32.0;
                }
            }
            // Inverse of the read: writing 212 in Fahrenheit gives (212 − 32) × 5/9 = 100, which
            // is divided by coefficient 1 and stored.
            set
            {
                if ((this.IsUnitFixed ? this.SelectedUnitFix : Unit<eUnitTemperature>.selectedUnit) == eUnitTemperature.Celsius)
                {
                    base.ValueUnit = value;
                }
                else
                {
                    base.ValueUnit = (value - 32.0) * 5.0 / 9.0;
                }
            }
        }
    }
}
