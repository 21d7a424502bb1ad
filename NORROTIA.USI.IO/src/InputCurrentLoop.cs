/*
 * Models one current-loop input. Each Read gets a raw ADC count, converts it to milliamps through
 * AdcToMa and then to a reading through MaToReading, and feeds the count, the milliamps and the
 * reading into three separate moving filters. On Windows CE the count comes over SPI. Elsewhere, a
 * reading is made from the clock's seconds within Min..Max, then converted backwards to milliamps
 * and a count, so all three stages stay consistent. Setting Type clears the filters and sets Min
 * and Max, and ReadingFiltered uses Type to choose which filter it reports. Save and Load persist
 * the type and both calibrations in a fixed order.
 */
using System;
using System.Text;
using NORROTIA.Framework;
using NORROTIA.Framework.Wrapper;

namespace NORROTIA.USI.IO
{
    public class InputCurrentLoop
    {
        /// <summary>
        /// Last accepted reading. On the SPI path it only changes when IsReadingValid passes.
        /// </summary>
        private double reading;    // the final reading (value)
        private double ma;         // the mA value of this reading
        private short adc;         // the actual (raw) adc value

        private CalibrationParameters adcToMa; // conversion factors to convert the raw adc value to milliamps
        private CalibrationParameters maToReading; // conversion factors to convert  milliamp (4 to 20) with the sensor input range to readings

        /// <summary>
        /// Selects the SPI command in ReadADC. Indexes 1 to 3 each have their own command, and
        /// every other value shares the command used for 0.
        /// </summary>
        int index;                // the index of the input
        private CurrentLoopInputType1 type;

        /// <summary>
        /// These defaults hold until the Type setter replaces them. On the non-CE path they bound
        /// the synthetic reading.
        /// </summary>
        private float min = -10000;
        private float max = 10000;

        /// <summary>
        /// Each filter keeps its own history. HistoryLength keeps their lengths equal.
        /// </summary>
        private MovingFilter filterAdc = new MovingFilter();
        private MovingFilter filterMa = new MovingFilter();
        private MovingFilter filterReading = new MovingFilter();

        public InputCurrentLoop()
            : this(0)
        {
        }

        public InputCurrentLoop(int index)
        {
            this.index = index;

            // Default ADC-to-milliamp factors, kept until Load or the AdcToMa setter replaces
            // them.
            this.adcToMa = new CalibrationParameters();
            this.adcToMa.Initialize(557, 4, 2921, 20);
            
            this.maToReading = new CalibrationParameters(1, 0);

            // MovingFilter clamps the length to 1..64, and setting it also empties that filter's
            // history.
            filterAdc.HistoryLength = filterMa.HistoryLength = filterReading.HistoryLength = 16;
        }

        public CurrentLoopInputType1 Type
        {
            get
            {
                return this.type;
            }
            // Clearing the filters makes the next Add fill each whole window with its first new
            // sample, so values taken under the old type do not blend into the new average.
            // Disabled and any type without a case below leave Min and Max unchanged.
            set
            {
                this.type = value;

                this.filterAdc.Clear();
                this.filterMa.Clear();
                this.filterReading.Clear();

                switch (this.type)
                {
                    case CurrentLoopInputType1.Chlorine:
                        this.Min = 0;
                        this.Max = 100;
                        break;
                    case CurrentLoopInputType1.DO:
                        this.Min = 0;
                        this.Max = 100;
                        break;
                    case CurrentLoopInputType1.MilliAmp:
                        this.Min = 4;
                        this.Max = 20;
                        break;
                    case CurrentLoopInputType1.pH:
                        this.Min = 0;
                        this.Max = 14;
                        break;
                    case CurrentLoopInputType1.RawADC:
                        this.Min = 0;
                        this.Max = 4096;
                        break;
                    case CurrentLoopInputType1.Redox:
                        this.Min = -1000;
                        this.Max = 1000;
                        break;
                    case CurrentLoopInputType1.Temperature:
                        this.Min = -100;
                        this.Max = 100;
                        break;
                    case CurrentLoopInputType1.Brix:
                        this.Min = 0;
                        this.Max = 20;
                        break;
                    default:
                        break;
                }
            }
        }

        // the index of this input
        public int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        // the minimum value for this input (low-normal range)
        [System.Xml.Serialization.XmlIgnore()]
        public float Min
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

        // the maximum value for this input (high-normal range)
        [System.Xml.Serialization.XmlIgnore()]
        public float Max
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
        /// The getter reads only filterAdc, which relies on the setter keeping all three filters
        /// the same length. Setting the length discards all three histories.
        /// </summary>
        public int HistoryLength
        {
            get
            {
                return this.filterAdc.HistoryLength;
            }
            set
            {
                this.filterAdc.HistoryLength = this.filterMa.HistoryLength = this.filterReading.HistoryLength = value;
            }
        }

        // True: if the current loop is reading something. False: if the current loop is 'disabled'.
        public bool IsEnabled
        {
            get
            {
                return !(this.Type == CurrentLoopInputType1.Disabled);
            }
        }

        // conversion factors to convert the raw adc value to milliamps
        public CalibrationParameters AdcToMa
        {
            get
            {
                return this.adcToMa;
            }
            set
            {
                this.adcToMa = value;
            }
        }

        // conversion factors to convert milliamps (from 4 to 20) in milliamps readings
        public CalibrationParameters MaToReading
        {
            get
            {
                return this.maToReading;
            }
            set
            {
                this.maToReading = value;
            }
        }

        /// <summary>
        /// MilliAmp and RawADC types report the milliamp or ADC filter directly. Every other type
        /// reports the filtered converted reading.
        /// </summary>
        public double ReadingFiltered
        {
            get
            {
                if (this.type == CurrentLoopInputType1.MilliAmp)
                {
                    return this.MaFiltered;
                }

                if (this.type == CurrentLoopInputType1.RawADC)
                {
                    return this.AdcFiltered;
                }

                return this.filterReading.GetFilteredValue();
            }
        }

        public double MaFiltered
        {
            get
            {
                return this.filterMa.GetFilteredValue();
            }
        }

        public short AdcFiltered
        {
            get
            {
                // The cast drops the fraction of the averaged count, so an average of 1000.9
                // becomes 1000.
                return (short)this.filterAdc.GetFilteredValue();
            }
        }

        public short GetRawAdc()
        {
            return this.adc;
        }

        /// <summary>
        /// Compares the text against the double description of each member that Toolbox yields. If
        /// nothing matches, Type stays as it was. A match assigns Type even when it is unchanged,
        /// which clears the filters.
        /// </summary>
        public void SetTypeAsString(string type)
        {
            foreach (CurrentLoopInputType1 x in Toolbox.GetEnumItem(CurrentLoopInputType1.Disabled))
            {
                if (Toolbox.GetEnumDoubleDescription(x) == type)
                {
                    this.Type = x;
                }
            }
        }

        public string GetTypeAsString()
        {
            return Toolbox.GetEnumDoubleDescription(this.type);
        }

        public string GetTypeAsString(bool shorten)
        {
            return Toolbox.GetEnumDoubleDescription(this.type, shorten);
        }

        public bool IsReadingValid(double reading)
        {
            return true;
        }


        public bool IsReadingValid()
        {
            return this.IsReadingValid(this.reading);
        }

        /// <summary>
        /// Returns false only on the SPI path when IsReadingValid rejects the reading. The ADC and
        /// milliamp filters have already taken the sample by then. The non-CE path always returns
        /// true.
        /// </summary>
        public bool Read()
        {
            if (Toolbox.IsWindowsCe())
            {
                this.adc = ReadADC(this.index); // pick data from i101 station PICs (using SPI)
                
                // Conversion order matters: the raw count becomes milliamps first, and the
                // milliamps become the reading.
                this.ma = this.AdcToMa.Convert(this.adc); // convert raw adc to milliamps
                double reading = this.MaToReading.Convert(this.ma); // convert milliamps to reading

                filterAdc.Add(this.adc);
                filterMa.Add(this.ma);

                if (this.IsReadingValid(reading))
                {
                    this.reading = reading;
                    filterReading.Add(this.reading);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Converts the current second (0..59) through a calibration built from 0 paired
                // with min and 59 paired with max. Revert then walks the reading back to milliamps
                // and a count, and all three are stored without a validity check.
                CalibrationParameters seconds = new CalibrationParameters();
                seconds.Initialize(0, min, 59, max);
                reading = seconds.Convert(DateTime.Now.Second);
                ma = maToReading.Revert(reading);
                // The cast to short drops any fraction of the reverted count.
                adc = (short)adcToMa.Revert(ma);

                filterAdc.Add(adc);
                filterMa.Add(ma);
                filterReading.Add(reading);

                return true;
            }
        }

        /// <summary>
        /// Writes the type as one byte followed by both calibrations. Load reads them back in the
        /// same order.
        /// </summary>
        public void Save(System.IO.BinaryWriter writer)
        {
            writer.Write((byte)this.Type);
            this.adcToMa.Save(writer);
            this.maToReading.Save(writer);
        }

        public void Load(System.IO.BinaryReader reader, float version)
        {
            // Records older than version 1.18 hold a string, which is discarded, and only the ADC
            // calibration. Type becomes Disabled and maToReading keeps its current factors.
            if (version < 1.18f)
            {
                reader.ReadString();
                this.Type = CurrentLoopInputType1.Disabled;
                this.adcToMa.Load(reader);
            }
            else
            {
                // Newer records mirror Save: a type byte, then adcToMa, then maToReading.
                this.Type = (CurrentLoopInputType1)reader.ReadByte();
                this.adcToMa.Load(reader);
                this.maToReading.Load(reader);
            }
        }

        private static short ReadADC(int index)
        {
            byte[] cmd, reply;

            cmd = new byte[] { 0x05, 0x55 };

            switch (index)
            {
                case 1:
                    cmd = new byte[] { 0x15, 0x55 };
                    break;
                case 2:
                    cmd = new byte[] { 0x25, 0x55 };
                    break;
                case 3:
                    cmd = new byte[] { 0x35, 0x55 };
                    break;
                default:
                    cmd = new byte[] { 0x05, 0x55 };
                    break;
            }

            // Only the first two reply bytes are used below.
            reply = SPI.Send(0x03, cmd);

            // The two bytes form a big-endian 16-bit value through hex text. For example, {0x0B,
            // 0x2A} gives "0B2A", which is 2858. Values of 0x8000 or more turn negative in the
            // short cast: 0x8001 becomes -32767.
            string s = reply[0].ToString("X2") + reply[1].ToString("X2");

            return (short)Convert.ToInt32(s, 16);
        }
    }
}
