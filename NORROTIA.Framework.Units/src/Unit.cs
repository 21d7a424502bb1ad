/*
 * Unit<T> keeps a double in a base unit and reads or writes it in a display unit chosen from the
 * enum T. The display unit, its coefficient and its precision are static, so every instance with
 * the same T shares them. Changing SelectedUnit raises UpdateStatic, and each instance, subscribed
 * in its constructor, turns that into its own Update event. An instance can instead fix its own
 * unit through SelectedUnitFix; after that, ValueUnit, ToString and UnitAbbreviation use its
 * per-instance coefficient and precision. Only ValueBase, Min and Max are marked as XML
 * attributes, so stored data stays in the base unit.
 */
using System;
using System.Xml.Serialization;
using NORROTIA.Framework;

namespace NORROTIA.Framework.Units
{
    /// <summary>
    /// Static members are separate for each closed type, so Unit&lt;eUnitFlow&gt; and
    /// Unit&lt;eUnitVolume&gt; keep separate selected units; T is cast to and from System.Enum
    /// below, so it is used as an enum type.
    /// </summary>
    public class Unit<T> : IUnit where T : struct, IConvertible
    {
        /// <summary>
        /// Defaults to a 0 to 100 range with the value at 50.
        /// </summary>
        public Unit()
            : this(0.0, 50.0, 100.0)
        {

        }

        /// <summary>
        /// Assigns the value field directly, so construction raises no Update; subscribing to
        /// UpdateStatic here is what lets later changes of SelectedUnit reach this instance.
        /// </summary>
        public Unit(double min, double v, double max)
        {
            valueBase = v;
            this.min = min;
            this.max = max;
            Unit<T>.UpdateStatic += Unit_UpdateStatic;

            // While selectedUnit still equals default(T), the first member from
            // Toolbox.GetEnumItem is selected through the setter, which loads the shared
            // coefficient and precision and raises UpdateStatic; this repeats on every
            // construction for as long as the selection equals default(T).
            if (selectedUnit.Equals(default(T)))
            {
                T item = default(T);
                SelectedUnit = ( T ) (object) Toolbox.GetEnumItem(item)[0];
            }
        }

        /// <summary>
        /// Occurs when this instance update.
        /// </summary>
        public event EventHandler Update;

        /// <summary>
        /// Occurs when unit static update.
        /// </summary>
        public static event EventHandler UpdateStatic;

        /// <summary>
        /// The setter loads coefficient and precision before raising UpdateStatic, so handlers that
        /// read ValueUnit or ToString already see the new unit.
        /// </summary>
        public static T SelectedUnit
        {
            get
            {
                return selectedUnit;
            }
            set
            {
                Unit<T>.selectedUnit = value;
                Unit<T>.convertCoeff = Toolbox.GetEnumValue(value);
                Unit<T>.precision = Toolbox.GetEnumPrecision(value);
                Unit<T>.OnUpdateStatic();
            }
        }

        public static double ConvertCoeff
        {
            get
            {
                return Unit<T>.convertCoeff;
            }
        }

        public static string SelectedUnitAbbreviation
        {
            get
            {
                return Toolbox.GetEnumDescription(Unit<T>.selectedUnit);
            }
            // Selects the first member whose Description equals the value; with no match the
            // shared unit stays as it was.
            set
            {
                foreach (System.Enum i in Toolbox.GetEnumItem(( T )default(T)))
                {
                    if (Toolbox.GetEnumDescription(i) == value)
                    {
                        Unit<T>.SelectedUnit = ( T ) (object) i;
                        break;
                    }
                }
            }
        }
        [XmlIgnore()]
        public double ConvertCoeffFix
        {
            get
            {
                return this.convertCoeffFix;
            }
        }
        [XmlAttribute()]
        public double Min
        {
            get
            {
                return this.min;
            }
            set
            {
                this.min = value;
            }
        }
        /// <summary>
        /// Serialized as the Value attribute, so saved data stays in the base unit whatever unit is
        /// displayed; every set raises Update, even when the value is unchanged.
        /// </summary>
        [XmlAttribute("Value")]
        public virtual double ValueBase
        {
            get
            {
                return this.valueBase;
            }
            set
            {
                this.valueBase = value;
                this.OnUpdate();
            }
        }
        /// <summary>
        /// Reads multiply and writes divide by the active coefficient: with 0.001, a base of 2500
        /// reads 2.5, and writing 2.5 stores 2500 again.
        /// </summary>
        [XmlIgnore()]
        public virtual double ValueUnit
        {
            get
            {
                if (this.isUnitFixed)
                {
                    return this.valueBase * this.convertCoeffFix;
                }
                else
                {
                    return this.valueBase * Unit<T>.convertCoeff;
                }
            }
            set
            {
                if (this.isUnitFixed)
                {
                    this.valueBase = value / this.convertCoeffFix;
                }
                else
                {
                    this.valueBase = value / Unit<T>.convertCoeff;
                }
                this.OnUpdate();
            }
        }
        [XmlAttribute()]
        public double Max
        {
            get
            {
                return this.max;
            }
            set
            {
                this.max = value;
            }
        }
        /// <summary>
        /// Clearing the flag returns the instance to the shared unit but keeps selectedUnitFix;
        /// setting it true before any fixed unit is chosen uses coefficient 1.0 and precision 0.
        /// Neither case raises Update.
        /// </summary>
        [XmlIgnore()]
        public bool IsUnitFixed
        {
            get
            {
                return this.isUnitFixed;
            }
            set
            {
                this.isUnitFixed = value;
            }
        }
        /// <summary>
        /// Affects this instance only: sets the flag, loads its own coefficient and precision, then
        /// raises Update; the shared statics and other instances are untouched.
        /// </summary>
        [XmlIgnore()]
        public T SelectedUnitFix
        {
            get
            {
                return this.selectedUnitFix;
            }
            set
            {
                this.isUnitFixed = true;
                this.selectedUnitFix = value;
                this.convertCoeffFix = Toolbox.GetEnumValue(value);
                this.precisionFix = Toolbox.GetEnumPrecision(value);
                this.OnUpdate();
            }
        }
        [XmlIgnore()]
        public string SelectedUnitFixAbbreviation
        {
            get
            {
                return Toolbox.GetEnumDescription(this.selectedUnitFix);
            }
            // Sets the flag even when no Description matches; the previous fixed unit then stays
            // in use, or coefficient 1.0 if none was chosen.
            set
            {
                this.isUnitFixed = true;
                foreach (System.IConvertible item in Toolbox.GetEnumItem(( T )default(T)))
                {
                    if (Toolbox.GetEnumDescription(item) == value)
                    {
                        this.SelectedUnitFix = ( T ) item;
                        break;
                    }
                }
            }
        }
        public string UnitAbbreviation
        {
            get
            {
                if (this.isUnitFixed)
                {
                    return this.SelectedUnitFixAbbreviation;
                }
                else
                {
                    return Unit<T>.SelectedUnitAbbreviation;
                }
            }
        }

        #region [ Methods ]
        /// <summary>
        /// Formats with the shared unit only, ignoring any instance's fixed unit: coefficient 0.001
        /// and precision 3 turn 2500 into "2.500" followed by a space and the abbreviation.
        /// </summary>
        public static string GetValUnit(double valueBase)
        {
            return (valueBase * Unit<T>.convertCoeff).ToString("F" + Unit<T>.precision) + " " + Unit<T>.SelectedUnitAbbreviation;
        }
        public double GetValueUnit()
        {
            return ValueUnit;
        }
        public double GetMin()
        {
            return Min;
        }
        public double GetMax()
        {
            return Max;
        }
        public double GetValueBase()
        {
            return ValueBase;
        }

        /// <summary>
        /// Takes the precision from whichever unit is active, fixed or shared, the same choice
        /// ValueUnit and UnitAbbreviation make.
        /// </summary>
        public override string ToString()
        {
            return ValueUnit.ToString("F" + (this.isUnitFixed ? this.precisionFix : Unit<T>.precision)) + " " + this.UnitAbbreviation;
        }
        /// <summary>
        /// Raised with a null sender since no single instance owns the shared unit.
        /// </summary>
        protected static void OnUpdateStatic()
        {
            if (UpdateStatic != null)
            {
                UpdateStatic(null, new EventArgs());
            }
        }
        /// <summary>
        /// Forwards every shared unit change as this instance's Update, including instances with a
        /// fixed unit, whose displayed value does not change.
        /// </summary>
        protected void Unit_UpdateStatic(object sender, EventArgs e)
        {
            this.OnUpdate();
        }
        protected virtual void OnUpdate()
        {
            if (Update != null)
            {
                Update(this, new EventArgs());
            }
        }
        #endregion

        #region [ Static Variables ]

        protected static T selectedUnit;
        /// <summary>
        /// Stays 1.0 until a unit is selected, so until then ValueUnit equals ValueBase.
        /// </summary>
        public static double convertCoeff = 1.0;
        private static int precision = 0;
        #endregion

        #region [ Instance Variables ]
        private T selectedUnitFix;
        private double convertCoeffFix = 1.0;
        private double valueBase = 0.0;
        /// <summary>
        /// Both Unit constructors assign min and max, so these starting values are always replaced.
        /// </summary>
        private double min = -1.7976931348623157E+308;
        private double max = 1.7976931348623157E+308;
        private bool isUnitFixed = false;
        private int precisionFix = 0;
        #endregion
    }
}
