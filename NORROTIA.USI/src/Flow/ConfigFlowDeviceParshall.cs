/*
 * Computes flow through a Parshall flume of a chosen size. The size is kept as a ListChoiceEnum
 * that starts at 1 ft and can be set by index or by text. CalculateFlow picks the coefficient a
 * and the exponent n for that size and returns a × (0.001 × distance)^n.
 */
using System;
using NORROTIA.Framework.TouchScreenControl;

namespace NORROTIA.USI.Flow
{
    public class ConfigFlowDeviceParshall
    {
        private ListChoiceEnum<eParshalSize> size = new ListChoiceEnum<eParshalSize>();

        public ConfigFlowDeviceParshall()
        {
            this.size.Value = eParshalSize.Size1Ft;
        }

        public ListChoiceEnum<eParshalSize> Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public void SetSize(int size)
        {
            this.size.SetValue(size);
        }
        public void SetSize(string size)
        {
            this.size.SetValue(size);
        }

        public double CalculateFlow(double distance)
        {
            double a = 0;
            double n = 0;

            // A size without a case leaves a at 0, so the flow comes out as 0.
            switch (size.Value)
            {
                case eParshalSize.Size3In:
                    a = 176.5;
                    n = 1.547;
                    break;

                case eParshalSize.Size6In:
                    a = 381.2;
                    n = 1.58;
                    break;

                case eParshalSize.Size9In:
                    a = 535.4;
                    n = 1.53;
                    break;

                case eParshalSize.Size1Ft:
                    a = 690.9;
                    n = 1.522;
                    break;

                case eParshalSize.Size1Ft6In:
                    a = 1056;
                    n = 1.538;
                    break;

                case eParshalSize.Size2Ft:
                    a = 1429;
                    n = 1.550;
                    break;

                case eParshalSize.Size3Ft:
                    a = 2184;
                    n = 1.566;
                    break;

                case eParshalSize.Size4Ft:
                    a = 2954;
                    n = 1.578;
                    break;

                case eParshalSize.Size5Ft:
                    a = 3732;
                    n = 1.587;
                    break;

                case eParshalSize.Size6Ft:
                    a = 4521;
                    n = 1.595;
                    break;
            }

            // For example, a 1 ft size with distance 500 gives 690.9 × 0.5^1.522 ≈ 690.9 × 0.348 ≈
            // 240.5. A distance of 0 gives 0, and a negative distance gives NaN, because Math.Pow
            // of a negative base with a fractional exponent is NaN.
            double flow = a * Math.Pow(0.001 * distance, n);

            return flow;
        }
    }
}
