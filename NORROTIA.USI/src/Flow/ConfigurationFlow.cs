/*
 * Holds the whole flow-unit configuration and keeps it in conf.xml through XmlSerializer.
 * GetInstance and InstanceXML each cache their own object built by the parameterless LoadXML. That
 * method first converts a legacy binary conf.uf, then deserializes conf.xml, fills any missing
 * part with defaults through InitializeXML, and starts a background thread that polls the Modbus
 * inputs. Load reads the legacy binary layout section by section, and the version in its header
 * decides which blocks are present. The pause and resume calls set the flag that the polling
 * thread checks on each pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORROTIA.Framework;
using NORROTIA.USI.Common;
using NORROTIA.USI.IO;
using NORROTIA.USI.IO.Modbus;
using PRIRORA.Framework.Contacts;

namespace NORROTIA.USI.Flow
{
    public sealed class ConfigurationFlow
    {
        /// <summary>
        /// NumberOfModbusInput and NumberOfRelay are constants. The two loop counts are static
        /// fields that the constructor resets to 4 and 2 before InitializeXML uses them.
        /// </summary>
        public const int NumberOfModbusInput = 4;
        public const int NumberOfRelay = 6;
        public static int NumberOfCurrentLoopInput = 4;
        public static int NumberOfCurrentLoopOutput = 2;
        /// <summary>
        /// instance backs GetInstance and instanceXML backs InstanceXML. Separate LoadXML calls
        /// fill them, so they are different objects, each with its own polling thread.
        /// </summary>
        private static ConfigurationFlow instance;
        private static ConfigurationFlow instanceXML;
        private string version = string.Empty;
        private ConfigFlowApplication application;
        private List<ConfigFlowRelay> relays;
        private List<InputCurrentLoop> loopsInputs;
        private List<ConfigFlowLoopOutput> loopsOutputs;

        private ConfigEngineer engineer;
        private List<RalvavikWrapper> modbusInputs2;
        private ConfigSensor sensor;
        private ConfigFlowDevice device;
        private ConfigCommunication communication;
        private ConfigUnit unit;
        private List<ConfigAlarm<FlowInputs>> alarms;

        /// <summary>
        /// The polling thread reads readThreadPause on every pass. SaveXML sets ioFailed when it
        /// fails, which stops the parameterless LoadXML from deleting conf.uf.
        /// </summary>
        private bool readThreadPause = false;
        private bool ioFailed = false;

        private Thread threadReadModbus;
        private bool isThreadReadModbusRunning = true;
        private string filePath = "conf.uf";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. Only sensor and communication
        /// are created here; InitializeXML relies on communication being non-null and creates
        /// everything else.
        /// </summary>
        public ConfigurationFlow()
        {
            NumberOfCurrentLoopInput = 4;
            NumberOfCurrentLoopOutput = 2;
            this.sensor = new ConfigSensor();
            this.communication = new NORROTIA.USI.Common.ConfigCommunication();
            filePath = Toolbox.GetCurrentDirectory() + "\\" + filePath;
        }

        public string Version
        {
            get { return version; }
            set { version = value; }
        }

        public ConfigFlowApplication Application
        {
            get { return application; }
            set { application = value; }
        }

        public ConfigFlowDevice Device
        {
            get { return device; }
            set { device = value; }
        }

        public ConfigUnit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        public List<ConfigFlowRelay> Relays
        {
            get { return relays; }
            set { relays = value; }
        }

        public List<RalvavikWrapper> ModbusInputs2
        {
            get
            {
                return modbusInputs2;
            }
            set
            {
                modbusInputs2 = value;
            }
        }

        public ConfigSensor Sensor
        {
            get { return this.sensor; }
            set { this.sensor = value; }
        }

        public ConfigCommunication Communication
        {
            get { return communication; }
            set { communication = value; }
        }

        public ConfigEngineer Engineer
        {
            get { return this.engineer; }
            set { this.engineer = value; }
        }
        
        public List<ConfigFlowLoopOutput> LoopsOutputs
        {
            get { return this.loopsOutputs; }
            set { this.loopsOutputs = value; }
        }
        public List<InputCurrentLoop> LoopsInputs
        {
            get { return this.loopsInputs; }
            set { this.loopsInputs = value; }
        }
        /// <summary>
        /// The first call runs the full LoadXML, including any conf.uf conversion and the start of
        /// the polling thread; later calls return the same object.
        /// </summary>
        public static ConfigurationFlow GetInstance()
        {
            if (instance == null)
            {
                instance = LoadXML();
            }

            return instance;
        }

        public List<ConfigAlarm<FlowInputs>> Alarms
        {
            get { return this.alarms; }
            set { this.alarms = value; }
        }

        public static void Download(string to)
        {
            // Copies conf.xml into the folder named by to, as conf.ufc, replacing any file already
            // there; when conf.xml is missing nothing happens.
            if (File.Exists(GetConfigFileName()))
            {
                File.Copy(Toolbox.GetCurrentDirectory() + "\\conf.xml", to + "\\conf.ufc", true);
            }
        }

        public static string GetConfigFileName()
        {
            return Toolbox.GetCurrentDirectory() + "\\conf.xml";
        }

        /// <summary>
        /// Creates only the parts that are still null, so lists read from a file keep their own
        /// counts. Alarms is the exception: it is padded up to six entries, so a file with two
        /// alarms gets four new ones. Load calls this first so every binary section has objects to
        /// read into, and both LoadXML overloads call it after deserializing.
        /// </summary>
        public void InitializeXML()
        {
            // Modbus
            if (this.modbusInputs2 == null)
            {
                this.modbusInputs2 = new List<RalvavikWrapper>();
                for (int i = 0; i < NumberOfModbusInput; i++)
                {
                    // Each default Modbus input starts disabled, with unit address 1.
                    this.modbusInputs2.Add(new RalvavikWrapper());
                    this.modbusInputs2[i].IsEnabled = false;
                    this.modbusInputs2[i].UnitAddress = 0x1;
                }
            }
            //Relays
            if (this.relays == null)
            {
                this.relays = new List<ConfigFlowRelay>();
                this.relays.Clear();
                for (int i = 0; i < NumberOfRelay; i++)
                {
                    this.relays.Add(new ConfigFlowRelay(i));
                }
            }

            if (this.application == null)
            {
                application = new ConfigFlowApplication();
            }

            // Contacts
            if (this.communication.Contacts == null)
            {
                this.communication.Contacts = new List<ContactDetails>();
            }
            // Finds the highest contact Id so that new contacts continue after it. Ids 3 and 7
            // give InitializeId(8), and no contacts give InitializeId(1).
            int lastId = 0;
            foreach (ContactDetails c in this.communication.Contacts)
            {
                if (c.Id > lastId)
                {
                    lastId = c.Id;
                }
            }

            if (this.Alarms == null)
            {
                this.Alarms = new List<ConfigAlarm<FlowInputs>>();
            }
            while (this.Alarms.Count < 6)
            {
                this.Alarms.Add(new ConfigAlarm<FlowInputs>());
            }

            ContactDetails.InitializeId(lastId + 1);

            // Device
            if (this.device == null)
            {
                this.device = new ConfigFlowDevice();
            }
            // Runs on every call, whether the device came from the file or was just created.
            this.device.CalculateSpan();

            // Geni
            if (this.unit == null)
            {
                this.unit = new ConfigUnit();
            }
            if (this.engineer == null)
            {
                this.engineer = new ConfigEngineer();
            }

            // Current loop
            {
                if (this.loopsOutputs == null)
                {
                    this.loopsOutputs = new List<ConfigFlowLoopOutput>();
                    this.loopsOutputs.Clear();
                    for (int i = 0; i < NumberOfCurrentLoopOutput; i++)
                    {
                        this.loopsOutputs.Add(new ConfigFlowLoopOutput(i));
                    }
                }
            }
            {
                if (this.loopsInputs == null)
                {
                    this.loopsInputs = new List<InputCurrentLoop>();
                    this.loopsInputs.Clear();
                    for (int i = 0; i < NumberOfCurrentLoopInput; i++)
                    {
                        this.loopsInputs.Add(new InputCurrentLoop(i));
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites conf.xml. If serialization fails the existing file is left as it was, and the
        /// whole chain of inner exception messages is shown.
        /// </summary>
        public void SaveXML()
        {
            // Serializing into memory first means conf.xml is written in a single call, and only
            // after serialization has finished. Flush pushes the writer's buffered text into the
            // stream before ToArray copies it.
            using (MemoryStream buffer = new MemoryStream())
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(buffer))
            {
                try
                {
                    XmlSerializer x = new XmlSerializer(this.GetType());
                    x.Serialize(writer, this);
                    writer.Flush();
                    File.WriteAllBytes(GetConfigFileName(), buffer.ToArray());
                }
                catch (Exception e)
                {
                    this.ioFailed = true;
                    string result = e.Message;
                    // Each inner exception message is appended as its own numbered paragraph after
                    // the outer message, as "1:..." and then "2:...".
                    int i = 1;
                    while (e.InnerException != null)
                    {
                        e = e.InnerException;
                        result = result + "\r\n\r\n" + i + ":" + e.Message;
                        i++;
                    }
                    MessageBox.Show("Fail MyConfigSave\n" + result);
                }
            }
        }

        #region Load and Save  OLD

        /// <summary>
        /// Imports the old binary file. Sections must be read in exactly the order they were
        /// written, with the version deciding which optional blocks are present. section records the
        /// last section reached so the error message says where reading stopped.
        /// </summary>
        public void Load(string path)
        {
            string section = "-";
            try
            {
                if (File.Exists(path))
                {
                    InitializeXML();
                    // Disposing the BinaryReader also disposes its FileStream, so the file is
                    // closed even when a section throws.
                    using (BinaryReader reader = new BinaryReader(new FileStream(path, FileMode.Open)))
                    {
                        // A header containing "USIFlow" carries the version; for example,
                        // "AUSIFlow;V1.13.2" gives 1.13. Otherwise the file has no header: version
                        // stays 1 and the stream is rewound, so the string just read becomes the
                        // first application field.
                        float version = 1f;
                        string header = this.ReadHeader(reader);
                        if (header.IndexOf("USIFlow") > -1)
                        {
                            version = ConfigurationFlow.GetFileVersion(header);
                        }
                        else
                        {
                            reader.BaseStream.Position = 0;
                        }
                        section = "1";
                        // Sections follow the written order: application, device, relays, loop
                        // inputs, loop outputs, Modbus, engineer, probe, communication.
                        this.application.Load(reader, version);
                        section = "2";
                        this.device.Load(reader, version);
                        section = "3";
                        #region Load Relays
                        
                        // The number of records read comes from the relay list, not from the file;
                        // it is six when InitializeXML created the list.
                        foreach (ConfigFlowRelay cfr in relays)
                        {
                            cfr.Load(reader, version);
                        }
                        
                        #endregion

                        section = "4";

                        
                        #region  Load loopsInputs
                        
                        foreach (InputCurrentLoop icl in this.loopsInputs)
                        {
                            icl.Load(reader, version);
                        }
                        
                        #endregion

                        section = "5";

                        #region  Load LoopsOutputs
                        
                        foreach (ConfigFlowLoopOutput iol in this.LoopsOutputs)
                        {
                            iol.Load(reader, version);
                        }
                        // Files before 1.02 hold two more output records after these. They are
                        // read into a scratch object and dropped to keep the stream aligned.
                        if (version < 1.02f)
                        {
                            ConfigFlowLoopOutput ioll = new ConfigFlowLoopOutput(0);
                            ioll.Load(reader, version);
                            ioll.Load(reader, version);
                        }
                        
                        #endregion

                        section = "6";

                        #region Load Modbus

                        if (version >= 1.13f)
                        {
                            // Each of the four records holds, in order: the unit address, a
                            // skipped byte, the selected parameter, a string after version 1.16, a
                            // skipped int, calibration parameters, and the enabled flag. Only the
                            // address, the flag and the parameter are kept.
                            for (int index = 0; index < 4; ++index)
                            {
                                byte unitAddress = reader.ReadByte();
                                reader.ReadByte();
                                byte selectedParam = reader.ReadByte();
                                if (version > 1.16f)
                                {
                                    reader.ReadString();
                                }
                                reader.ReadInt32();
                                CalibrationParameters calibrationParameters = new CalibrationParameters();
                                calibrationParameters.Load(reader);
                                bool isEnabled = reader.ReadBoolean();

                                this.modbusInputs2[index].UnitAddress = unitAddress;
                                this.modbusInputs2[index].IsEnabled = isEnabled;
                                this.modbusInputs2[index].SelectedParam = (int)selectedParam;
                            }
                        }
                        #endregion
                        section = "7";
                        this.engineer.Load(reader, version);
                        section = "8";
                        #region Load Probe
                        // The probe block is present only after 1.02, so a 1.02 file has none. The
                        // communication block below starts at 1.11.
                        if (version > 1.02f)
                        {
                            this.Sensor.Load(reader, version);
                        }
                        #endregion
                        section = "9";

                        if (version >= 1.11f)
                        {
                            this.communication.Load(reader, version);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure ends up here, including failure to open the file. section shows the
                // last block started, and "-" means none was started.
                MessageBox.Show("LOAD : " + section + "\r\n" + e.Message + "\r\n" + e.StackTrace);
            }
        }

        #endregion
        #region Load and Save  XML
        public static ConfigurationFlow InstanceXML
        {
            get
            {
                // The first read runs the same full LoadXML as GetInstance but stores the result
                // separately.
                if (instanceXML == null)
                {
                    instanceXML = LoadXML();
                }
                return instanceXML;
            }
        }

        /// <summary>
        /// Flips the pause flag. PauseReading sets it true, which stops the loop reading, and
        /// ResumeReading sets it false, which lets it read again.
        /// </summary>
        public void PauseReadProbe()
        {
            this.readThreadPause = !this.readThreadPause;
        }

        public void PauseReading()
        {
            this.readThreadPause = true;
        }

        public void ResumeReading()
        {
            this.readThreadPause = false;
        }

        public static ConfigurationFlow LoadXML(string filePath)
        {
            // Reads the given file without converting conf.uf or starting the polling thread. A
            // missing file or a failed deserialization yields a new default object, and in either
            // case InitializeXML fills in the missing parts.
            ConfigurationFlow config = null;
            FileInfo info = new FileInfo(filePath);
            if (info.Exists)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationFlow));
                using (System.IO.StreamReader sr = new System.IO.StreamReader(filePath))
                {
                    try
                    {
                        config = (ConfigurationFlow)serializer.Deserialize(sr);
                        sr.Close();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Fail MyConfigLoad\n" + e.Message);
                    }
                }
            }
            else
            {
                config = new ConfigurationFlow();
            }
            if (config == null)
            {
                config = new ConfigurationFlow();
            }
            config.InitializeXML();
            return config;
        }

        /// <summary>
        /// A leftover conf.uf is first converted: it is loaded, saved as conf.xml, deleted only if
        /// the save succeeded, and then conf.xml is read back below. Only the config returned here
        /// polls the Modbus inputs.
        /// </summary>
        private static ConfigurationFlow LoadXML()
        {
            ConfigurationFlow config = null;
            if (File.Exists(Toolbox.GetCurrentDirectory() + "\\conf.uf"))
            {
                config = new ConfigurationFlow();
                config.Load(Toolbox.GetCurrentDirectory() + "\\conf.uf");
                config.SaveXML();
                if (!config.ioFailed)
                {
                    File.Delete(Toolbox.GetCurrentDirectory() + "\\conf.uf");
                }
                // The converted object is dropped, and the configuration comes from conf.xml
                // below. When the save failed, conf.uf stays on disk and the next call converts it
                // again.
                config = null;
            }

            FileInfo info = new FileInfo(GetConfigFileName());
            if (info.Exists)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationFlow));
                using (System.IO.StreamReader sr = new System.IO.StreamReader(ConfigurationFlow.GetConfigFileName()))
                {
                    try
                    {
                        config = (ConfigurationFlow)serializer.Deserialize(sr);
                        sr.Close();
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Fail MyConfigLoad\n" + e.Message);
                    }
                }
            }
            else
            {
                config = new ConfigurationFlow();
            }
            if (config == null)
            {
                config = new ConfigurationFlow();
            }
            // InitializeXML must run before the thread starts, because the thread indexes
            // modbusInputs2 at once.
            config.InitializeXML();
            config.StartThreadRead();
            return config;
        }

        #endregion
		
        private void WriteHeader(BinaryWriter writer)
        {
            writer.Write("AUSIFlow;V" + this.version + string.Empty);
        }

        private void StartThreadRead()
        {
            this.threadReadModbus = new Thread(new ThreadStart(this.ThreadRead));
            // A background thread does not keep the process running when the program exits.
            this.threadReadModbus.IsBackground = true;
            this.threadReadModbus.Start();
        }

        private void ThreadRead()
        {
            // Reads one input per 200 ms tick in turn, so with four inputs each is visited every
            // 800 ms; a disabled input still uses up its tick. While paused, position stays where
            // it was.
            int position = 0;
            while (isThreadReadModbusRunning)
            {
                if (!this.readThreadPause)
                {
                    // Wraps position back to 0 when the list has shrunk or been replaced. With an
                    // empty list, the range check below fails and nothing is read.
                    if (position >= this.modbusInputs2.Count)
                    {
                        position = 0;
                    }
                    if (0 <= position && position < this.modbusInputs2.Count)
                    {
                        if (this.modbusInputs2[position].IsEnabled)
                        {
                            this.modbusInputs2[position].Read();
                        }
                        position++;
                    }
                }
                // The sleep runs whether or not reading is paused, so a paused thread wakes every
                // 200 ms to check the flag again.
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Keeps the text up to the second dot of the "V" part, so "V1.13.2" gives 1.13. Without a
        /// second dot, IndexOf returns -1 and Substring throws. Convert.ToSingle uses the invariant
        /// culture.
        /// </summary>
        private static float GetFileVersion(string header)
        {
            string[] parts = header.Split(new char[] { ';' });
            float version = 1f;

            // A later part starting with "V" overrides an earlier one; a header with none returns
            // 1.
            foreach (string s in parts)
            {
                if (s.StartsWith("V"))
                {
                    string item = s.Substring(1);
                    int pos = item.IndexOf('.');
                    // The second IndexOf starts just past the first dot, so pos ends at the second
                    // dot.
                    pos = item.IndexOf('.', pos + 1);
                    version = Convert.ToSingle(item.Substring(0, pos), CultureInfo.InvariantCulture);
                }
            }

            return version;
        }

        private string ReadHeader(BinaryReader reader)
        {
            string result = string.Empty;
            // Reads one length-prefixed string, in the form BinaryWriter.Write(string) stores.
            result = reader.ReadString();
            
            return result;
        }
    }
}
