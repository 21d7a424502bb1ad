/*
 * Extends the application settings with a flow unit and binary persistence. Save writes the
 * general fields, then each unit as its description string, then Details. Load reads them back in
 * the same order and, for files older than version 1.11, skips fields that are no longer kept.
 * Loading goes through the public setters, so it raises UnitChanged and OnUserPasswordChange.
 */
using NORROTIA.USI.Common;
using NORROTIA.Framework;
using NORROTIA.Framework.Units;

namespace NORROTIA.USI.Flow
{
	public class ConfigFlowApplication : ConfigApplication
	{
		/// <summary>
		/// The constructor does not set it, so it holds the enum's zero value until assigned.
		/// </summary>
		private eUnitFlow unitFlow;
		
		public ConfigFlowApplication()
		{
			
			Details = new ConfigDetails();
		}

		public eUnitFlow UnitFlow
		{
			get { return unitFlow;}
			set
			{
				// Unlike the base unit setters, this never sets ChangeMade.
				Unit<eUnitFlow>.SelectedUnit = value;
				unitFlow = value;
				OnUnitChanged();
			}
		}
		
		public string UnitFlowString
		{
			get { return Toolbox.GetEnumDescription(unitFlow);}
		}
		
		
		#region Method
		
		
		public float GetUnitConvertionFlow()
		{
			return Toolbox.GetEnumValue(UnitFlow);
		}
		
		public string GetFlowUnitAsString()
		{
			return Toolbox.GetEnumDescription(unitFlow);
		}
		
		public void SetFlowUnitAsString(string flowUnit)
		{
			Unit<eUnitFlow>.SelectedUnitAbbreviation = flowUnit;
			
			foreach(eUnitFlow evt in Toolbox.GetEnumItem(eUnitFlow.GallonPerMinute))
				if(Toolbox.GetEnumDescription(evt) == flowUnit)
					UnitFlow = evt;
		}
		
		#region Save/Load
		
		public void Save(System.IO.BinaryWriter writer)
		{	
			writer.Write(GraphRangeInHour);
			writer.Write(LogIntervalInMinutes);
			writer.Write(UserPassword);
			writer.Write(ColorTemplateIndex);

			SaveUnit(writer);
			Details.Save(writer);
		}

		public void Load(System.IO.BinaryReader reader, float version)
		{
			GraphRangeInHour = reader.ReadInt32();
			LogIntervalInMinutes = reader.ReadInt32();
			UserPassword = reader.ReadString();
			ColorTemplateIndex = reader.ReadByte();

			// Pre-1.11 files hold extra fields at three points in the stream. Reading and
			// discarding them keeps the later reads aligned, so these reads must stay in this
			// exact order.
			if(version < 1.11f)
			{
				reader.ReadBoolean();
				reader.ReadInt32();
			}
			
			if(version < 1.11f)
			{
				reader.ReadString();
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadInt32();
				reader.ReadString();
			}

			LoadUnit(reader, version);

			if(version < 1.11f)
			{
				reader.ReadBoolean();
				reader.ReadString();
				reader.ReadString();
			}

			Details.Load(reader, version);
		}

		/// <summary>
		/// Units are stored by their description text, so if a description is renamed, older files
		/// load with that unit left unchanged.
		/// </summary>
		private void SaveUnit(System.IO.BinaryWriter writer)
		{
			writer.Write(GetSystemUnitAsString());
			writer.Write(GetLengthUnitAsString());
			writer.Write(GetTemperatureUnitAsString());
			writer.Write(GetVolumeUnitAsString());
			writer.Write(GetFlowUnitAsString());
		}

		private void LoadUnit(System.IO.BinaryReader reader, float version)
		{
			SetSystemUnitAsString(reader.ReadString());
			SetLengthUnitAsString(reader.ReadString());
			SetTemperatureUnitAsString(reader.ReadString());			
			SetVolumeUnitAsString(reader.ReadString());
			SetFlowUnitAsString(reader.ReadString());
		}
		#endregion
		
		#endregion
	}
}
