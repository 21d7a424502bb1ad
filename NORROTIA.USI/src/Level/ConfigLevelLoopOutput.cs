/*
 * A level-module current-loop output whose type decides whether it is enabled. The type is read
 * and set by its enum description, and every assignment to Type calls the base WriteSpi(0).
 */
using System;
using NORROTIA.USI.Common;
using NORROTIA.Framework;

namespace NORROTIA.USI.Level
{
	public class ConfigLevelLoopOutput : ConfigLoopOutput
	{
		private LevelLoopOutputType type;
		
		public ConfigLevelLoopOutput()
			: base(0)
		{
		}
		
		
		public ConfigLevelLoopOutput(int spiIndex)
			: base(spiIndex)
		{
		}
		
		public LevelLoopOutputType Type
		{
			get { return type;}
			set{ type = value;WriteSpi(0);
			}
		}
		
		public override bool IsEnabled()
		{
			return type != LevelLoopOutputType.Disabled;
		}

		public override string GetTypeAsString()
		{
			return Toolbox.GetEnumDescription(type);
		}

		
		public override void SetTypeAsString(string type)
		{
			// Stops at the first matching description. With no match, neither the type nor the SPI
			// write happens.
			foreach(LevelLoopOutputType evt in Toolbox.GetEnumItem(LevelLoopOutputType.Disabled))
			{
				if(Toolbox.GetEnumDescription(evt) == type)
				{
					Type = evt;
					break;
				}
			}
		}
	}
}
