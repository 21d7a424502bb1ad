/*
 * Holds application-wide settings shared by the flow and level configurations: passwords, logging
 * interval, graph range, colour template index, a details object and the selected units. Unit
 * setters store each choice in the static Unit<T>.SelectedUnit, so the selection is global rather
 * than per instance, and they raise UnitChanged. The *AsString methods turn units into their enum
 * descriptions and back, which is how subclasses persist them.
 */
using System;
using NORROTIA.Framework;
using NORROTIA.Framework.Units;
using NORROTIA.Framework.TouchScreenControl;

namespace NORROTIA.USI.Common
{
	public class ConfigApplication
	{
		public const string MasterEngineerPassword = "<master-engineer-password>";
		public const string EngineerPassword = "<engineer-password>";
		public const string UserPasswordDefault = "<default-user-password>";
		
		private string userPassword;
		
		private int logIntervalInMinutes;
		private int graphRangeInHour;
		
		private ConfigDetails details;
		
		private byte colorTemplateIndex;

		// Unity
		private UnitSystem unitSystem;

		private eUnitVolume unitVolume;
		
		private eUnitDistance unitLength;
		
		private eUnitTemperature unitTemperature;
		
		/// <summary>
		/// Set to true by the length, volume and temperature setters when the value differs. Only
		/// the ChangeMade setter ever sets it back to false.
		/// </summary>
		private bool changeMade;
		
		public delegate void DgVV();
		public event EventHandler UnitChanged;
		public event DgVV OnUserPasswordChange;
		
		public ConfigApplication()
		{
			unitSystem = UnitSystem.Metric;
			unitVolume = eUnitVolume.Litre;
			unitTemperature = eUnitTemperature.Celsius;
			unitLength = eUnitDistance.Millimetre;
			
			logIntervalInMinutes = 2;
			graphRangeInHour = 24;

			userPassword = UserPasswordDefault;
		}
		
		public bool ChangeMade
		{
			get { return changeMade;}
			set{changeMade = value;}
		}
		
		public UnitSystem UnitSystem
		{
			get { return unitSystem;}
			set{unitSystem = value;}
		}
		
		public eUnitDistance UnitLength
		{
			get { return unitLength;}
			set
			{
				// changeMade is set only on a real change, but SelectedUnit and UnitChanged below
				// run on every assignment, including ones that repeat the current value.
				if(unitLength != value)
					changeMade = true;

				unitLength = value;
				Unit<eUnitDistance>.SelectedUnit = unitLength;
				OnUnitChanged();
			}
		}
		
		public eUnitVolume UnitVolume
		{
			get { return unitVolume;}
			set
			{
				if(unitVolume != value)
					changeMade = true;

				unitVolume = value;
				Unit<eUnitVolume>.SelectedUnit = unitVolume;
				OnUnitChanged();
			}
		}
		
		public eUnitTemperature UnitTemperature
		{
			get { return unitTemperature;}
			set
			{
				// Marks a change only when the new value is Celsius or Fahrenheit and differs from
				// the current one. Any other enum value is stored without setting changeMade.
				if(value == eUnitTemperature.Celsius && unitTemperature != value)
					changeMade=true;
				else
					if(value == eUnitTemperature.Fahrenheit && unitTemperature != value)	
						changeMade=true;
				
				unitTemperature = value;
				Unit<eUnitTemperature>.SelectedUnit = unitTemperature;
				OnUnitChanged();
			}
		}
		
		public byte ColorTemplateIndex
		{
			get { return colorTemplateIndex;}
			set{colorTemplateIndex = value;}
		}

		public ConfigDetails Details
		{
			get{ return details; }
			set{ details = value; }
		}
		
		public int LogIntervalInMinutes
		{
			get { return logIntervalInMinutes;}
			set{logIntervalInMinutes = value;}
		}
		
		public int GraphRangeInHour
		{
			get { return graphRangeInHour;}
			set{graphRangeInHour = value;}
		}
		
		public string UserPassword
		{
			get { return userPassword;}
			// Raises OnUserPasswordChange on every assignment, even an unchanged one, so loading a
			// saved password also fires it.
			set
			{
				userPassword = value;
				if(OnUserPasswordChange != null)
					OnUserPasswordChange();
			}
		}
		
		
		
		#region Method
		
		public string GetTemperatureUnitAsString()
		{
			return Toolbox.GetEnumDescription(unitTemperature);
		}
		
		/// <summary>
		/// Compares the string with the description of every temperature unit, and each match goes
		/// through the UnitTemperature setter. If nothing matches, the unit stays as it was.
		/// </summary>
		public void SetTemperatureUnitAsString(string temperatureUnit)
		{
			foreach(eUnitTemperature evt in Toolbox.GetEnumItem(eUnitTemperature.Celsius))
				if(Toolbox.GetEnumDescription(evt) == temperatureUnit)
					UnitTemperature = evt;
		}
		
		public string GetVolumeUnitAsString()
		{
			return Toolbox.GetEnumDescription(unitVolume);
		}
		
		public void SetVolumeUnitAsString(string volumeUnit)
		{
			// The abbreviation is assigned before matching, so it changes even when the string
			// matches no volume unit.
			Unit<eUnitVolume>.SelectedUnitAbbreviation = volumeUnit;
			
			foreach(eUnitVolume evt in Toolbox.GetEnumItem(eUnitVolume.Litre))
				if(Toolbox.GetEnumDescription(evt) == volumeUnit)
					UnitVolume = evt;
		}
		
		public string GetSystemUnitAsString()
		{
			return Toolbox.GetEnumDescription(unitSystem);
		}
		
		/// <summary>
		/// Assigns the field directly, so unlike the other setters it raises no UnitChanged and
		/// never sets changeMade.
		/// </summary>
		public void SetSystemUnitAsString(string systemUnit)
		{
			foreach(UnitSystem evt in Toolbox.GetEnumItem(UnitSystem.Metric))
				if(Toolbox.GetEnumDescription(evt) == systemUnit)
					unitSystem = evt;
		}
		
		public string GetLengthUnitAsString()
		{
			return Toolbox.GetEnumDescription(unitLength);
		}
		
		public void SetLengthUnitAsString(string lengthUnit)
		{
			Unit<eUnitDistance>.SelectedUnitAbbreviation = lengthUnit;
			
			foreach(eUnitDistance evt in Toolbox.GetEnumItem(eUnitDistance.Millimetre))
				if(Toolbox.GetEnumDescription(evt) == lengthUnit)
					UnitLength = evt;
		}
		
		public float GetUnitConvertionLength()
		{
			return Toolbox.GetEnumValue(UnitLength);
		}
		
		public float GetUnitConvertionVolume()
		{
			return Toolbox.GetEnumValue(UnitVolume);
		}
		
		/// <summary>
		/// Protected virtual so subclasses can raise the same event for their own units.
		/// </summary>
		protected virtual void OnUnitChanged()
		{
			if(UnitChanged != null)
				UnitChanged(this, new EventArgs());
		}
		#endregion
	}
}
