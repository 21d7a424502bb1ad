/*
 * Holds a manual temperature setting, a flag for manual mode plus the manual value, and writes and
 * reads them on a binary stream in the same order.
 */
using System.IO;
using NORROTIA.Framework.Units;

namespace NORROTIA.USI.Common
{
	public class ConfigTemperature
	{
		private bool isManual;
		UnitTemperature manualValue;
		
		public ConfigTemperature()
		{
			manualValue = new UnitTemperature(-20, 20, 80);
		}
		
		
		public UnitTemperature ManualValue
		{
			get { return manualValue;}
			set{manualValue = value;}
		}
		
		public bool IsManual
		{
			get { return isManual;}
			set{isManual = value;}
		}

		public void Save(BinaryWriter writer)
		{
			writer.Write(isManual);
			writer.Write(manualValue.ValueBase);
		}

		public void Load(BinaryReader reader, float version)
		{
			isManual = reader.ReadBoolean();
			
			// Files before version 1.06 hold the value as a 4-byte float and later ones as an
			// 8-byte double, so the version picks how many bytes to read.
			if(version < 1.06f)
				manualValue.ValueBase = reader.ReadSingle();
			else
				manualValue.ValueBase = reader.ReadDouble();
		}
	}
}
