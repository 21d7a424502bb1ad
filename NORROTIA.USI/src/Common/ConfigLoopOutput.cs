/*
 * Drives one current-loop output over SPI. A reading passes through convertReadingToMilliamp and
 * then convertMilliampToAdc; the resulting code is clamped to 0..4095, offset by the channel base
 * that spiIndex selects, and sent as two bytes. SendValue pins readings outside Min..Max to 4 or
 * 20 mA, and SendFault sends 2 mA. The last value sent is kept so that ResendCurrentValue can
 * repeat it. The base class writes an empty type string and ignores the one it reads; subclasses
 * override both methods.
 */
using System;
using System.IO;
using NORROTIA.Framework;
using NORROTIA.Framework.Wrapper;
using NORROTIA.USI.Common;

namespace NORROTIA.USI.Common
{
    public class ConfigLoopOutput : IOutput
    {
        /// <summary>
        /// Raw codes that Calibrate4ma and Calibrate20ma pass straight to WriteSpi, skipping both
        /// conversions.
        /// </summary>
        public const int CalibrationAdc4mA = 597;
        public const int CalibrationAdc20mA = 3065;
        private int spiIndex;
        private double min;
        private CalibrationParameters convertReadingToMilliamp = new CalibrationParameters(1, 0);
        private CalibrationParameters convertMilliampToAdc = new CalibrationParameters(154.2253521, -19.69014085);
        /// <summary>
        /// The last value given to SendValue(float), stored even when it falls outside the range;
        /// GetValue and ResendCurrentValue use it.
        /// </summary>
        private float currentValue;
        private double max = 100;

        public ConfigLoopOutput()
        {
            this.spiIndex = 0;
        }

        public ConfigLoopOutput(int spiIndex)
        {
            this.spiIndex = spiIndex;
        }

        [System.Xml.Serialization.XmlAttribute]
        public int SpiIndex
        {
            get { return this.spiIndex; }
            set { this.spiIndex = value; }
        }

        public virtual bool IsEnabled()
        {
            return true;
        }

        public double Min
        {
            get { return this.min; }
            set { this.min = value; }
        }

        public double Max
        {
            get { return this.max; }
            set { this.max = value; }
        }

        public CalibrationParameters ConvertReadingToMilliamp
        {
            get { return this.convertReadingToMilliamp; }
            set { this.convertReadingToMilliamp = value; }
        }

        public CalibrationParameters ConvertMilliampToAdc
        {
            get { return this.convertMilliampToAdc; }
            set { this.convertMilliampToAdc = value; }
        }

        public void SendFault()
        {
            this.SendMilliamp(2);
        }

        public void Calibrate4ma()
        {
            WriteSpi(CalibrationAdc4mA);
        }

        public void Calibrate20ma()
        {
            WriteSpi(CalibrationAdc20mA);
        }

        public void SendMilliamp(double milliAmp)
        {
            int adc = (int)(this.convertMilliampToAdc.Convert(milliAmp));
            WriteSpi(adc);
        }

        public void SendValue(double value)
        {
            SendValue((float)value);
        }

        public void ResendCurrentValue()
        {
            SendValue(this.currentValue);
        }

        public void SendValue(float value)
        {
            this.currentValue = value;
            // When Min is above Max the range is treated as inverted. With Min 0 and Max 100, a
            // value of 150 gives 20 mA and -5 gives 4 mA. With Min 100 and Max 0, 150 lies beyond
            // Min and gives 4 mA, while -5 gives 20 mA.
            if (min <= max)
            {
                if (min <= value && value <= max)
                {
                    double milliAmp = this.convertReadingToMilliamp.Convert((double)value);
                    int adc = (int)(this.convertMilliampToAdc.Convert(milliAmp));
                    WriteSpi(adc);
                }
                else if (value < min)
                {
                    this.SendMilliamp(4);
                }
                else
                {
                    this.SendMilliamp(20);
                }
            }
            else
            {
                if (min >= value && value >= max)
                {
                    double milliAmp = this.convertReadingToMilliamp.Convert((double)value);
                    int adc = (int)(this.convertMilliampToAdc.Convert(milliAmp));
                    WriteSpi(adc);
                }
                else if (value > min)
                {
                    this.SendMilliamp(4);
                }
                else
                {
                    this.SendMilliamp(20);
                }
            }
        }

        /// <summary>
        /// Returns milliamps, not the reading: the stored value is passed through
        /// convertReadingToMilliamp. GetMinimum and GetMaximum do the same for Min and Max.
        /// </summary>
        public float GetValue()
        {
            return (float)this.convertReadingToMilliamp.Convert((double)currentValue);
        }

        public float GetMinimum()
        {
            return (float)this.convertReadingToMilliamp.Convert(min);
        }

        public float GetMaximum()
        {
            return (float)this.convertReadingToMilliamp.Convert(max);
        }

        #region Protected


        protected void WriteSpi(int i)
        {
            // Channel 0 codes start at 0x5000 and channel 1 codes at 0x6000; any other spiIndex
            // keeps a base of 0.
            int start = 0;
            switch (this.spiIndex)
            {
                case 0: start = 0x5000; break;
                case 1: start = 0x6000; break;
            }

            // Clamping to 0..4095 keeps the code within its channel's block. For example, spiIndex
            // 1 with code 5000 becomes 0x6000 + 0xFFF = 0x6FFF.
            if (i < 0)
            {
                i = 0;
            }
            if (i > 4095)
            {
                i = 4095;
            }

            this.Write(start + i);
        }

        private void Write(int i)
        {
            // Splits the word into a high byte and a low byte through its four-digit hex text:
            // 0x6FFF becomes "6FFF", then bytes 0x6F and 0xFF.
            string value = i.ToString("X4");
            byte[] pr = new byte[2];
            pr[0] = Convert.ToByte(value.Substring(0, 2), 16);
            pr[1] = Convert.ToByte(value.Substring(2, 2), 16);

            SPI.Send(3, pr);
        }

        #endregion


        #region Semi-Abstract Members

        public virtual string GetTypeAsString()
        {
            return string.Empty;
        }

        public virtual void SetTypeAsString(string type)
        {
        }

        #endregion

        public void Save(BinaryWriter writer)
        {
            // Writes the type string, both calibrations, Min, Max and two zero ints. For version
            // 1.04 and later, Load reads the same layout and discards the two ints.
            writer.Write(this.GetTypeAsString());

            //convert
            this.convertReadingToMilliamp.Save(writer);
            this.convertMilliampToAdc.Save(writer);
            writer.Write(this.min);
            writer.Write(this.max);
            writer.Write(0);
            writer.Write(0);
        }

        public void Load(BinaryReader reader, float version)
        {
            this.SetTypeAsString(reader.ReadString());

            // Before 1.04 only the type and two doubles were stored. The doubles are skipped, so
            // the calibrations, Min and Max keep their current values.
            if (version < 1.04f)
            {
                //convert
                reader.ReadDouble();
                reader.ReadDouble();
            }
            else
            {
                this.convertReadingToMilliamp.Load(reader);
                this.convertMilliampToAdc.Load(reader);
                this.min = reader.ReadDouble();
                this.max = reader.ReadDouble();
                reader.ReadInt32();
                reader.ReadInt32();
            }
        }
    }
}
