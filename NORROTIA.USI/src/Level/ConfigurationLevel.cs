/*
 * Root of the level module's configuration, saved to and loaded from confLevel.xml in the current
 * directory with XmlSerializer. Loading deserialises the file, or builds a default instance when
 * the file is missing or cannot be read. It then always runs InitXML, which creates any list left
 * null, fills in default entries and rebuilds the tanks event. TanksEvent is left out of the XML
 * because of that rebuild.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using NORROTIA.USI.Common;
using PRIRORA.Framework.Contacts;
using NORROTIA.USI.IO;

namespace NORROTIA.USI.Level
{
	
	public sealed class ConfigurationLevel
	{
		/// <summary>
		/// Number of relays and pump groups that InitXML creates when those lists are empty.
		/// </summary>
		private const int NumberOfRelay = 6;
		private const int NumberOfPumpGroup = 3;
		
		private static ConfigurationLevel instanceXML = null;

		private string filePath = "conf.ul";
		private string version = string.Empty;

		private ConfigLevelApplication application;		
		private ConfigEngineer engineer;
		private List<ConfigLevelRelay> relays;
		private List<ConfigLevelPump> pumps;
		private List<ConfigLevelTank> tanks;
		private List<InputCurrentLoop> loopsInputs;
		private List<ConfigLevelLoopOutput> outputs;
		private ConfigCommunication communication;
		private List<ConfigAlarm<LevelInputs>> alarms;
		private ConfigUnit unit;
		private ConfigLevelTanksEvent tanksEvent;
		
		public ConfigurationLevel()
		{
			application = new ConfigLevelApplication();
			engineer = new ConfigEngineer();
			communication = new ConfigCommunication();
			
			// Makes filePath absolute by prefixing the current directory. This path is separate
			// from the XML path that GetConfigFileName returns.
			filePath = Framework.Toolbox.GetCurrentDirectory() + "\\" +filePath;
		}

		
        /// <summary>
        /// The first get loads from disk and every later get returns that same instance.
        /// LoadXML(path) builds separate instances and never replaces this one.
        /// </summary>
        public static ConfigurationLevel InstanceXML
        {
        	get
        	{
        		if(instanceXML == null)
        		{
        			instanceXML = LoadXML();
        		}
        		return instanceXML;
        	}
		}
        		
        /// <summary>
        /// version is the text written after "V" in the binary header by WriteHeader.
        /// </summary>
        public string Version1 { get { return version; } set { version = value; } }
        
		#region Properties


		
		#region Public
		
		public ConfigLevelApplication Application
		{
			get { return application;}
			set { application = value;}
		}
		
		public ConfigEngineer Engineer
		{
			get { return engineer;}
			set { engineer = value;}
		}
		
		public ConfigCommunication Communication
		{
			get { return communication;}
			set { communication = value;}
		}
		
		
		public ConfigUnit Unit
		{
			get { return unit;}
			set { unit = value;}
		}

		
		public List<ConfigLevelRelay> Relays
		{
			get { return this.relays;}
			set{ this.relays = value;}
		}
		
		public List<ConfigLevelPump> Pumps
		{
			get { return this.pumps;}
			set{ this.pumps = value;}
		}
		
		public List<ConfigLevelTank> Tanks
		{
			get { return this.tanks;}
			set{ this.tanks = value;}
		}
        
        public List<InputCurrentLoop> LoopsInputs
		{
			get { return loopsInputs;}
			set{ loopsInputs = value;}
		}
		
		public List<ConfigLevelLoopOutput> Outputs
		{
			get { return outputs;}
			set{ outputs = value;}
		}

		public List<ConfigAlarm<LevelInputs>> Alarms
		{
			get { return alarms;}
			set{ alarms = value;}
		}

		[XmlIgnore]
		public ConfigLevelTanksEvent TanksEvent
		{
			get { return tanksEvent;}
			set{ tanksEvent = value;}
		}
		#endregion
		
		#endregion
		
		#region Public Method
		
		public static string GetConfigFileName()
		{
			 return Framework.Toolbox.GetCurrentDirectory()+"\\"+"confLevel.xml";
		}
		
		/// <summary>
		/// Errors are shown in a message box, not rethrown, so the caller cannot tell a save
		/// failed; the existing file is then left as it was.
		/// </summary>
		public void SaveXML()
		{
			// File.WriteAllBytes runs only after the whole object has serialised into the buffer.
			// The Flush is needed so the StreamWriter's pending text reaches the buffer before
			// ToArray.
			using(MemoryStream buffer = new MemoryStream())
			using(StreamWriter writer = new StreamWriter(buffer))
			{
				try
				{
					XmlSerializer serializer = new XmlSerializer(this.GetType());
					serializer.Serialize(writer, this);
					writer.Flush();
					File.WriteAllBytes(GetConfigFileName(), buffer.ToArray());
				}
				catch(Exception e)
				{
					string name = e.Message;
					// Appends each inner exception's message, numbered from 1, so the box shows
					// the whole chain, e.g. "outer\r\n\r\n1:inner".
					for(int i = 1; e.InnerException != null; i++)
					{
						e = e.InnerException;
						name += "\r\n\r\n" + i + ":" + e.Message;
					}

					MessageBox.Show("Fail MyConfigSave\n" + name);
				}
			}
		}

		
		/// <summary>
		/// Must run before the object is used, because the constructor and deserialisation can
		/// leave lists null. Existing lists are kept, but each kind is filled differently, as noted
		/// below.
		/// </summary>
		public void InitXML()
		{
			if(unit == null)
				unit = new ConfigUnit();
			
			// relays		
			if(relays == null)
				relays = new List<ConfigLevelRelay>();
			
			// Relays and pumps are added only when their list is empty. A list holding fewer than
			// the full count is left as it is.
			if(relays.Count == 0)
				for(int i= 0; i < NumberOfRelay; i++)
					relays.Add(new ConfigLevelRelay(i));

			// Pump		
			if(pumps == null)
				pumps = new List<ConfigLevelPump>();
			
			if(pumps.Count == 0)
				for(int i= 0; i < NumberOfPumpGroup; i++)
					pumps.Add(new ConfigLevelPump(i));

			// Loop output			
			if(Outputs == null)
				outputs = new List<ConfigLevelLoopOutput>();
			
			// Outputs and alarms are topped up to 2 and 6 entries, and each new output takes the
			// current count as its index.
			while(outputs.Count < 2)
				outputs.Add(new ConfigLevelLoopOutput(Outputs.Count));
			
			// Loop input			
			if(loopsInputs == null)
			{
				// Loop inputs and tanks get defaults only when their list is null. An existing
				// empty list stays empty.
				loopsInputs = new List<InputCurrentLoop>();
				loopsInputs.Clear();
				
				for(int i = 0; i < 3; i++)
					loopsInputs.Add(new InputCurrentLoop(i));
			}
						
			if(communication.Contacts == null)
				communication.Contacts = new List<ContactDetails>();
			
			// set contact id to max id contact
			int geId = 0;
			// The highest id found is passed plus one to ContactDetails.InitializeId below; ids 2
			// and 5 give 6.
			foreach(ContactDetails dt in communication.Contacts)
				if(dt.Id > geId)
					geId = dt.Id;

			// alarms
			if(Alarms == null)
				alarms = new List<ConfigAlarm<LevelInputs>>();
			
			while(alarms.Count < 6)
				alarms.Add(new ConfigAlarm<LevelInputs>());
			
			ContactDetails.InitializeId(geId+1);
			
			if(tanks == null)
			{
				tanks = new List<ConfigLevelTank>();
				tanks.Clear();
				
				// création de 2 bassins avec dimension par défaut
				for(int i = 0; i < 2; i++)
				{
					// Builds two default tanks: the first a vertical cylinder, the second with
					// shape None and disabled. CalculateVolumeMax runs after the dimensions are
					// set.
					tanks.Add(new ConfigLevelTank(i));
					tanks[i].Name = "Tank"+(i+1);
					tanks[i].DimensionChuteHeightInMm = 20000;
					tanks[i].DimensionConeHeightInMm = 2000;
					tanks[i].HeightInMm = 6000;
					tanks[i].DimensionEllipseHeightInMm = 3000;
					tanks[i].DimensionEllipseRadiusInMm = 3000;
					tanks[i].DimensionTankLengthInMm = 3000;
					tanks[i].DimensionTankRadiusInMm = 3000;
					tanks[i].DimensionTankWidthInMm = 2000;
					tanks[i].CalculateVolumeMax();
				}
				
				tanks[0].Shape = eTankShape.CylinderVertical;
				tanks[1].Shape = eTankShape.None;
				tanks[1].IsEnabled = false;
			}
			
			// Always rebuilt, so it follows the current tanks list, including tanks read from the
			// file.
			tanksEvent = new ConfigLevelTanksEvent(tanks);
		}
		#endregion
		
		#region Private Method
		
		/// <summary>
		/// Takes the ';'-separated part starting with "V" and cuts it before its second '.', so
		/// "V1.11.2" gives 1.11. That part needs at least two dots, or IndexOf returns -1 and
		/// Substring throws. With no "V" part the result is 1.0, and if several parts start with
		/// "V" the last one wins.
		/// </summary>
		private static float GetFileVersion(string header)
		{
			string[] splitedString=header.Split(';');
			
			float version = 1.0f;
			
			foreach(string str in splitedString)
			{
				if(str.StartsWith("V"))
				{
					string repeatIndex= str.Substring(1);
					int index = repeatIndex.IndexOf('.');
					index = repeatIndex.IndexOf('.', index + 1);
					version = Convert.ToSingle(repeatIndex.Substring(0, index));
				}
			}
			return version;
		}
		
		/// <summary>
		/// Same as the parameterless overload but for any path, and it leaves InstanceXML alone. A
		/// missing file and a failed deserialisation both give a fresh default instance, the latter
		/// after a message box.
		/// </summary>
		public static ConfigurationLevel LoadXML(string filePath)
		{
			ConfigurationLevel conf = null;

            FileInfo file = new FileInfo(filePath);
            if (file.Exists)
            {
    			XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationLevel));
    			using(StreamReader reader = new StreamReader(filePath))
    			{
    				try
    				{
                        conf = (ConfigurationLevel)serializer.Deserialize(reader);
                        reader.Close();
    				}		
    				catch(Exception e)
    				{
    					MessageBox.Show("Fail MyConfigLoad\n" + e.Message);
    				}
    			}
            }
            else
            {
                conf = new ConfigurationLevel();
            }

            if (conf == null)
                conf = new ConfigurationLevel();

            conf.InitXML();
			return conf;  
		}
		
		private static ConfigurationLevel LoadXML()
		{
            ConfigurationLevel conf = null;
            FileInfo file = new FileInfo(GetConfigFileName());

            if (file.Exists)
            {
    			XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationLevel));
    			using(StreamReader reader = new StreamReader(GetConfigFileName()))
    			{
    				try
    				{
                        conf = (ConfigurationLevel)serializer.Deserialize(reader);
                        reader.Close();
    				}		
    				catch(Exception e)
    				{
    					MessageBox.Show("Fail MyConfigLoad\n" + e.Message);
    				}
    			}
            }
            else
            {
                conf = new ConfigurationLevel();
            }

            if (conf == null)
                conf = new ConfigurationLevel();

            conf.InitXML();
			return conf;   
		}
		
		private string ReadHeader(BinaryReader reader)
		{
			string header = string.Empty;
			header= reader.ReadString();
			return header;
		}
		/// <summary>
		/// Writes the header as a length-prefixed string, which ReadHeader reads back with
		/// ReadString.
		/// </summary>
		private void WriteHeader(BinaryWriter writer)
		{
			writer.Write("AUSILevel;V" + version + string.Empty);
		}
		
		#endregion
	}
}
