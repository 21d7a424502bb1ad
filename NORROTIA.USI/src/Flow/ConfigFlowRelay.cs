/*
 * Holds the settings of one relay output: its type, on and off points, penstock parameters, and
 * runtime fields for state and two counters. Save and Load use a binary layout of type text, on,
 * off and the four penstock values. The index, state and counters are not part of that layout.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using NORROTIA.USI.Common;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
	public class ConfigFlowRelay : IConfigRelay
	{
		private bool state=false;
		private eRelayType type= eRelayType.Disabled;
		private float on = 0;
		private float off = 0;
		private float penstockFlow1 = 1;
		private int penstockTolerance = 10;
		private int penstockOn = 10;
		private int penstockDelay = 0;
		private int penstockOnCounter = 0;
		private int penstockDelayCounter = 0;
        private int relayIndex = 0;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; this one gives index 0.
        /// </summary>
        public ConfigFlowRelay() : this(0)
        {
        }

		public ConfigFlowRelay(int index)
		{
            relayIndex = index;
		}

        /// <summary>
        /// The index is written as an XML attribute. The binary Save leaves it out, so its value
        /// comes only from the constructor or from XML.
        /// </summary>
        [XmlAttributeAttribute()]
        public int Index
		{
			get
			{
                return relayIndex;
			}
			set
			{
                relayIndex = value;
			}
		}

        public void Save(BinaryWriter writer)
        {
            writer.Write(GetTypeAsString());
            writer.Write(On);
            writer.Write(Off);
            writer.Write(PenstockFlow);
            writer.Write(PenstockTolerance);
            writer.Write(PenstockOn);
            writer.Write(PenstockDelay);
        }

        /// <summary>
        /// Streams up to version 1.03 hold on and off as 32-bit integers, and later ones hold them
        /// as floats. The rest of the layout is the same in all versions.
        /// </summary>
        public void Load(BinaryReader reader, float version)
        {
            SetTypeAsString(reader.ReadString());
            if (version <= 1.03f)
            {
                On = reader.ReadInt32();
                Off = reader.ReadInt32();
            }
            else
            {
                On = reader.ReadSingle();
                Off = reader.ReadSingle();
            }
            PenstockFlow = (float)reader.ReadSingle();
            PenstockTolerance = reader.ReadInt32();
            PenstockOn = (int)reader.ReadInt32();
            PenstockDelay = (int)reader.ReadInt32();
        }

        

        public eRelayType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        public float On
        {
            get
            {
                return this.on;
            }
            set
            {
                this.on = value;
            }
        }

        public float Off
        {
            get
            {
                return off;
            }
            set
            {
                off = value;
            }
        }

        public float PenstockFlow
        {
            get
            {
                return penstockFlow1;
            }
            set
            {
                penstockFlow1 = value;
            }
        }

        public int PenstockTolerance
        {
            get
            {
                return penstockTolerance;
            }
            set
            {
                penstockTolerance = value;
            }
        }

        public int PenstockOn
        {
            get
            {
                return penstockOn;
            }
            set
            {
                penstockOn = value;
            }
        }

        public int PenstockOnCounter
        {
            get
            {
                return penstockOnCounter;
            }
            set
            {
                penstockOnCounter = value;
            }
        }

        public int PenstockDelay
        {
            get
            {
                return penstockDelay;
            }
            set
            {
                penstockDelay = value;
            }
        }

        public int PenstockDelayCounter
        {
            get
            {
                return penstockDelayCounter;
            }
            set
            {
                penstockDelayCounter = value;
            }
        }

        /// <summary>
        /// Reports the on point as active for every type except Disabled. IsOffActivated also
        /// excludes Sampler, so for a Sampler relay only the on point counts as active.
        /// </summary>
        public bool IsOnActivated()
		{
			return (Type!=eRelayType.Disabled);
		}

		public bool IsOffActivated()
		{
			return (Type!=eRelayType.Disabled && Type!=eRelayType.Sampler);
		}

        public string GetTypeAsString()
        {
            return Toolbox.GetEnumDescription(type);
        }

        public void SetTypeAsString(string type)
        {
            // Compares the text with each relay type's description. There is no break, so if two
            // types share a description the last one wins, and text that matches none leaves the
            // type unchanged.
            foreach (eRelayType item in Toolbox.GetEnumItem(eRelayType.Disabled))
            {
                if (Toolbox.GetEnumDescription(item) == type)
                {
                    this.type = item;
                }
            }
        }
        /// <summary>
        /// State is a runtime flag only; neither Save nor Load touches it.
        /// </summary>
        public bool GetState()
        {
            return state;
        }
        public void SetState(bool state)
        {
            this.state = state;
        }

	}
}
