/*
 * Keeps one measured value with its name, unit, measurement status, an assigned flag and two
 * ranges that both start at 0 to 100. Apart from Clone and GetValidity, which checks the value
 * against the validity range, the members are plain getters and setters.
 */
using System;
using NORROTIA.USI.IO.Modbus;

namespace NORROTIA.Framework.Wrapper
{
    public class RalvavikParameter : ICloneable
    {
        private float value;
        private Range<float> measurementRange = new Range<float>(0, 100);
        private Range<float> validityRange = new Range<float>(0, 100);

        private MeasurementStatus measurementStatus;

        private string unit;
        private string name;
        private bool isAssigned;

        public RalvavikParameter()
        {
            name = "None";
            unit = string.Empty;
            value = 0;
            // A new parameter reports ImpossibleOutOfSpec and is unassigned until a caller sets
            // otherwise.
            measurementStatus = MeasurementStatus.ImpossibleOutOfSpec;
            isAssigned = false;
        }

        public Range<float> ValidityRange
        {
            get
            {
                return validityRange;
            }
            set
            {
                validityRange = value;
            }
        }

        public void SetValue(float value)
        {
            this.value = value;
        }

        public float GetValue()
        {
            return value;
        }

        /// <summary>
        /// dummy function only
        /// </summary>
        /// <returns></returns>
        public float GetRawValue()
        {
            return value;
        }

        /// <summary>
        /// MemberwiseClone copies each field, so if Range&lt;float&gt; is a reference type the copy
        /// shares both ranges with the original, and a range change on one shows on the other.
        /// </summary>
        public RalvavikParameter Clone()
        {
            return (RalvavikParameter)this.MemberwiseClone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public Range<float> GetMeasurementRange()
        {
            return measurementRange;
        }

        /// <summary>
        /// Changes the existing range in place rather than replacing it, with no check that minimum
        /// is below maximum.
        /// </summary>
        public void SetMeasurementRange(float minimum, float maximum)
        {
            measurementRange.Minimum = minimum;
            measurementRange.Maximum = maximum;
        }

        public void SetUnit(string unit)
        {
            this.unit = unit;
        }

        public string GetUnit()
        {
            return unit;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }

        public void Assign(bool assign)
        {
            isAssigned = assign;
        }

        public bool IsAssigned()
        {
            return isAssigned;
        }

        public void SetMeasurementStatus(MeasurementStatus measurementStatus)
        {
            this.measurementStatus = measurementStatus;
        }

        public MeasurementStatus GetMeasurementStatus()
        {
            return measurementStatus;
        }

        /// <summary>
        /// Compares against the validity range only; the measurement range takes no part.
        /// </summary>
        public int GetValidity()
        {
            return ValidityRange.Compare(GetValue());
        }
    }
}
