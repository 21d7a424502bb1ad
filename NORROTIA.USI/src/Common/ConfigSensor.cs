/*
 * Holds the settings of one sensor: averaging length, turbulence coefficient, echo detection type,
 * filter name, blanking distance, offset, sensor type, temperature offset and a set of weighted
 * windows. Save writes part of these to a binary stream in a fixed order, and Load reads them back
 * using the stream's format version so that older layouts still parse. The two methods must change
 * together. Echo detection type, temperature offset and the weighted windows are not part of the
 * binary format.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NORROTIA.Framework.Units;
using NORROTIA.Framework.TouchScreenControl;

namespace NORROTIA.USI.Common
{
    /// <summary>
    /// User sensor setting
    /// </summary>
	public class ConfigSensor 
	{
        #region Events

        /// <summary>
		/// Configuration changed
		/// </summary>
		public event EventHandler Update;

        /// <summary>
        /// Raises Update with an empty EventArgs, and only when at least one handler is attached.
        /// </summary>
        protected virtual void OnUpdate()
        {
            if (Update != null)
            {
                Update(this, new EventArgs());
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigSensor()
        {
            // These are the defaults a fresh configuration starts from. Load overwrites type and
            // blanking distance for every version, and offset only for streams from version 1.11
            // on.
            type.Value = SensorType.Type014;
            blankingDistance.ValueBase = 250;
            Offset.ValueBase = 250;
        }
        #endregion
        #region Property
        /// <summary>
        /// Defaults to 2; Load replaces it only for streams from version 1.11 on.
        /// </summary>
        private int filterAverageLength = 2;
        /// <summary>
        /// Getter / Setter of Average Filter
        /// </summary>
        public int FilterAverageLength
        {
            get { return this.filterAverageLength; }
            set { this.filterAverageLength = value; }
        }

        private int filterTurbCoeff = 30; // percent

        /// <summary>
        /// Getter / Setter of turbulence filter amplitude
        /// </summary>
        public int FilterTurbCoeff
        {
            get { return this.filterTurbCoeff; }
            set { this.filterTurbCoeff = value; }
        }

        private EchoType echoDetectionType;
        /// <summary>
        /// Echo detection type
        /// </summary>
        public EchoType EchoDetectionType
        {
            get { return echoDetectionType; }
            set { echoDetectionType = value; }
        }

        private String sensorFilter = "Raw";
        /// <summary>
        /// Getter / Setter of sensor filter; require by generic
        /// </summary>
        public String Filter
        {
            get
            {
                return this.sensorFilter;
            }
            set
            {
                this.sensorFilter = value;
            }
        }


        private Unit<eUnitDistance> blankingDistance = new Unit<eUnitDistance>(250.0, 250, 10000);
        /// <summary>
        /// Blanking distance in mm
        /// </summary>
        public Unit<eUnitDistance> BlankingDistance
        {
            get { return blankingDistance; }
            set { blankingDistance = value; }
        }
        private Unit<eUnitDistance> offset = new Unit<eUnitDistance>(250.0, 250, 10000);
        /// <summary>
        /// Offset in mm
        /// </summary>
        public Unit<eUnitDistance> Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        private ListChoiceEnum<SensorType> type = new ListChoiceEnum<SensorType>();
        /// <summary>
        /// Type of the sensor
        /// </summary>
        public ListChoiceEnum<SensorType> Type
        {
            get { return type; }
            set { type = value; }
        }
        private double temperatureOffset;
        /// <summary>
        /// Level sensor temprerature compensation offset
        /// </summary>
        public double TemperatureOffset
        {
            get { return temperatureOffset; }
            set { temperatureOffset = value; }
        }       
        #endregion

        /// <summary>
        /// windowing config
        /// </summary>
        public ConfigSensorWeightedWindows WeightedWindow
        {
            get { return weightedWindow; }
            set { weightedWindow = value; }
        }
        /// <summary>
        /// Its constructor fills it with five default windows.
        /// </summary>
        private ConfigSensorWeightedWindows weightedWindow = new ConfigSensorWeightedWindows();



        #region Methods
        #region Save/Load

        /// <summary>
        /// Binary Save method
        /// </summary>
        /// <param name="writer">Binary stream</param>
        public void Save(BinaryWriter writer)
        {
            // The order written is blanking distance, type text, average length, turbulence
            // coefficient, a fixed placeholder string, filter name, blanking distance again,
            // offset and type text again. The first two items match the older layout, so Load
            // reads them in every version and reads the rest only from 1.11 on.
            writer.Write(blankingDistance.ValueBase);
            writer.Write(type.ToString());
            writer.Write(filterAverageLength);
            writer.Write(filterTurbCoeff);
            writer.Write("empty");
            writer.Write(sensorFilter.ToString());
            writer.Write(blankingDistance.ValueBase);
            writer.Write(Offset.ValueBase);
            writer.Write(type.ToString());
        }
        /// <summary>
        /// Binary load method
        /// </summary>
        /// <param name="reader">Binary stream</param>
        public void Load(BinaryReader reader, float version)
        {
            // Streams older than 1.06 hold blanking distance as a 32-bit integer and later ones as
            // a double. Reading the wrong width would shift every field after it.
            if (version < 1.06f)
            {
                blankingDistance.ValueBase = (int)reader.ReadInt32();
            }
            else
            {
                blankingDistance.ValueBase = reader.ReadDouble();
            }
            type.SetValue( reader.ReadString());

            // From 1.11 on, the second copies of blanking distance and type are read last and
            // overwrite the values read at the top. Save writes the same value twice, so both
            // reads agree for streams this class wrote.
            if (version >= 1.11f)
            {
                this.filterAverageLength = (int)reader.ReadInt32();
                this.filterTurbCoeff = (int)reader.ReadInt32();
                // The placeholder string is read only to move the reader on to the filter name.
                String sensoristagram = reader.ReadString();
                this.sensorFilter = reader.ReadString();
                this.blankingDistance.ValueBase = reader.ReadDouble();
                this.offset.ValueBase = reader.ReadDouble();
                this.type.SetValue(reader.ReadString());
            }
        }

        #endregion
        #endregion
	}//EndClass
}//EndNameSpace
