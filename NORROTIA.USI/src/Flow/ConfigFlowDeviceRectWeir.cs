using System;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
    /// <summary>
    /// Sizes named in feet use the US formula, which gives cubic feet per second, turned into
    /// L/s by the unit's factor. Metric sizes use the other formula, which gives L/s.
    /// </summary>
    public class ConfigFlowDeviceRectWeir
    {
        #region Properties
        /// <summary>
        /// Current size
        /// 0.3 m 1 ft
        /// 0.4 m 1.5 ft
        /// 0.5 m 2 ft
        /// 0.6 m 2.5 ft
        /// 0.8 m 3 ft
        /// 1   m 4 ft
        /// 1.5 m 5 ft
        /// 2   m 6 ft
        /// 3   m 8 ft
        ///       10 ft
        /// </summary>
        ListChoiceEnum<eRectWeirSize> size = new ListChoiceEnum<eRectWeirSize>();
        public ListChoiceEnum<eRectWeirSize> Size
        {
            get { return size; }
            set { size = value; }
        }
        #endregion Properties

        #region Methods
        public ConfigFlowDeviceRectWeir()
        {
            // The default crest width is 1 m, so the metric formula applies.
            size.Value = eRectWeirSize.Size1m;
        }

        /// <summary>
        /// The string overload takes a choice as text and the int overload takes it by position.
        /// ListChoiceEnum does the parsing.
        /// </summary>
        public void SetSize(string size)
        { 
            this.size.SetValue(size);
        }

        public void SetSize(int size)
        {
            this.size.SetValue(size);
        }

        /// <summary>
        /// distance is the head in millimetres on the metric path, which converts it with 0.001.
        /// The end contraction takes 0.2 times the head off the width B. For example, B = 1 m and
        /// head 100 mm give 1838 × 0.98 × 0.1^1.5, about 57.0.
        /// </summary>
        public double CalculateFlowWithEnd(double distance)
        {
            float K = 0;
            float B = 0;
            bool CheckSiwthToImperial = true;

            // B is the Value attribute of the size. It is metres or feet depending on the size
            // group.
            B = Framework.Toolbox.GetEnumValue(size.Value);

            // All sizes named in feet take the imperial branch. A new feet size must be added to
            // this list and to the one in CalculateFlowWithoutEnd.
            if (size.Value == eRectWeirSize.Size1ft ||
                size.Value == eRectWeirSize.Size1_5ft ||
                size.Value == eRectWeirSize.Size2ft ||
                size.Value == eRectWeirSize.Size2_5ft ||
                size.Value == eRectWeirSize.Size3ft ||
                size.Value == eRectWeirSize.Size4ft ||
                size.Value == eRectWeirSize.Size5ft ||
                size.Value == eRectWeirSize.Size6ft ||
                size.Value == eRectWeirSize.Size8ft ||
                size.Value == eRectWeirSize.Size10ft)
            {
                CheckSiwthToImperial = false;
            }
            else
            {
                CheckSiwthToImperial = true;
            }

            if (CheckSiwthToImperial)
            {
                K = 1838;
                return K * (B - 0.2 * distance * 0.001) * Math.Pow(distance * 0.001, 1.5);
            }
            else
            {
                K = 3.33f;
                // The head is scaled into feet before the 1.5 power, and the end contraction takes
                // 0.2 times the head off the width. The result in ft3/s is divided by its factor.
                double head = distance * Framework.Toolbox.GetEnumValue(Framework.Units.eUnitDistance.Feet);
                return K * (B - 0.2 * head) * Math.Pow(head, 1.5) / Framework.Toolbox.GetEnumValue(Framework.Units.eUnitFlow.CubicfeetPerSecond);
            }
        }

        /// <summary>
        /// This is the same as CalculateFlowWithEnd but with no end contraction. For example, B = 1
        /// m and head 100 mm give 1838 × 0.1^1.5, about 58.1.
        /// </summary>
        public double CalculateFlowWithoutEnd(double distance)
        {
            float K = 0;
            float B = 0;
            bool CheckSiwthToImperial = true;

            B = Framework.Toolbox.GetEnumValue(size.Value);

            if (size.Value == eRectWeirSize.Size1ft ||
                size.Value == eRectWeirSize.Size1_5ft ||
                size.Value == eRectWeirSize.Size2ft ||
                size.Value == eRectWeirSize.Size2_5ft ||
                size.Value == eRectWeirSize.Size3ft ||
                size.Value == eRectWeirSize.Size4ft ||
                size.Value == eRectWeirSize.Size5ft ||
                size.Value == eRectWeirSize.Size6ft ||
                size.Value == eRectWeirSize.Size8ft ||
                size.Value == eRectWeirSize.Size10ft)
            {
                CheckSiwthToImperial = false;
            }
            else
            {
                CheckSiwthToImperial = true;
            }

            if (CheckSiwthToImperial)
            {
                K = 1838;
                return K * B * Math.Pow(distance * 0.001, 1.5);
            }
            else
            {
                K = 3.33f;
               return K * B * Math.Pow(distance * Framework.Toolbox.GetEnumValue(Framework.Units.eUnitDistance.Feet), 1.5) / Framework.Toolbox.GetEnumValue(Framework.Units.eUnitFlow.CubicfeetPerSecond);
            }
        }
        #endregion Methods
    }
}
