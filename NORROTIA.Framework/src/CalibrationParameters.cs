using System;
using System.IO;

namespace NORROTIA.Framework
{
    /// <summary>
    /// A straight line y = Factor * x + Offset, used to turn raw counts into mA and mA into readings.
    /// </summary>
    public class CalibrationParameters
    {
        public CalibrationParameters()
            : this(1, 0)
        {
        }

        public CalibrationParameters(double factor, double offset)
        {
            this.Factor = factor;
            this.Offset = offset;
        }

        public double Factor { get; set; }

        public double Offset { get; set; }

        public double Convert(double x)
        {
            return this.Factor * x + this.Offset;
        }

        public double Revert(double y)
        {
            return (y - this.Offset) / this.Factor;
        }

        /// <summary>
        /// The line through the points (x1, y1) and (x2, y2).
        /// </summary>
        public void Initialize(double x1, double y1, double x2, double y2)
        {
            this.Factor = (y2 - y1) / (x2 - x1);
            this.Offset = y1 - this.Factor * x1;
        }

        public void Save(BinaryWriter writer)
        {
            writer.Write(this.Factor);
            writer.Write(this.Offset);
        }

        public void Load(BinaryReader reader)
        {
            this.Factor = reader.ReadDouble();
            this.Offset = reader.ReadDouble();
        }
    }
}
