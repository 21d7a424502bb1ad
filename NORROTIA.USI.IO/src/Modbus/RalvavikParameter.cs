/*
 * Holds one probe parameter: its name, unit, latest value, measurement status, measurement and
 * validity ranges, and whether it is assigned. The configuration dialog lists only assigned
 * parameters. A new instance starts as "None" with no unit, a value of 0, ranges of 0 to 100,
 * status ImpossibleOutOfSpec, and unassigned. Clone makes a field-by-field copy, so the copy
 * shares the range objects if Range is a reference type.
 */
namespace NORROTIA.USI.IO.Modbus
{
    using System;

    public class RalvavikParameter : ICloneable
    {
        private bool isAssigned;
        private Range<float> measurementRange;
        private MeasurementStatus measurementStatus;
        private string name;
        private string unit;
        private Range<float> validityRange;
        private float value;

        public RalvavikParameter()
        {
            this.measurementRange = new Range<float>(0f, 100f);
            this.validityRange = new Range<float>(0f, 100f);
            this.name = "None";
            this.unit = string.Empty;
            this.value = 0f;
            this.measurementStatus = MeasurementStatus.ImpossibleOutOfSpec;
            this.isAssigned = false;
        }

        public void Assign(bool assign)
        {
            this.isAssigned = assign;
        }

        public RalvavikParameter Clone()
        {
            return (RalvavikParameter) base.MemberwiseClone();
        }

        public Range<float> GetMeasurementRange()
        {
            return this.measurementRange;
        }

        public MeasurementStatus GetMeasurementStatus()
        {
            return this.measurementStatus;
        }

        public string GetName()
        {
            return this.name;
        }

        public string GetUnit()
        {
            return this.unit;
        }

        public float GetValue()
        {
            return this.value;
        }

        /// <summary>
        /// Reads the range through the ValidityRange property, so a range replaced through its
        /// setter takes effect here.
        /// </summary>
        public int GetValidity()
        {
            return this.ValidityRange.Compare(this.value);
        }

        public bool IsAssigned()
        {
            return this.isAssigned;
        }

        /// <summary>
        /// Changes the existing range in place rather than creating a new one. If Range is a
        /// reference type, clones and callers holding GetMeasurementRange's result also see the new
        /// bounds.
        /// </summary>
        public void SetMeasurementRange(float minimum, float maximum)
        {
            this.measurementRange.Minimum = minimum;
            this.measurementRange.Maximum = maximum;
        }

        public void SetMeasurementStatus(MeasurementStatus measurementStatus)
        {
            this.measurementStatus = measurementStatus;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public void SetUnit(string unit)
        {
            this.unit = unit;
        }

        public void SetValue(float value)
        {
            this.value = value;
        }

        /// <summary>
        /// The untyped ICloneable version returns the same copy as the typed Clone.
        /// </summary>
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        public Range<float> ValidityRange
        {
            get
            {
                return this.validityRange;
            }
            set
            {
                this.validityRange = value;
            }
        }
    }
}
