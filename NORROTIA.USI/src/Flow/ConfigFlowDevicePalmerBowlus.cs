/*
 * Computes flow through a Palmer-Bowlus flume of a selected size, defaulting to In8. Each size
 * supplies K, an exponent n and an offset h0, and SetSize passes a string or an int to the list
 * choice.
 */
using System;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
	public class ConfigFlowDevicePalmerBowlus
	{
		
		private ListChoiceEnum<ePalmerBowlusSize> size = new ListChoiceEnum<ePalmerBowlusSize>();
	
		public ConfigFlowDevicePalmerBowlus()
		{
			size.Value = ePalmerBowlusSize.In8;
		}
		
		
		public ListChoiceEnum<ePalmerBowlusSize> Size
		{
			get { return size;}
			set{size = value;}
		}
		
		public void SetSize(string s)
		{
			size.SetValue(s);
		
		}
		
		public void SetSize(int i)
		{
			size.SetValue(i);
		
		}
				
		public double CalculateFlow(double distance)
		{	
			float K=0;
			float n=0;
			float h0=0;
			
			switch(size.Value)
			{
				case ePalmerBowlusSize.In4:
					K=1.73f;
					n=1.9573f;
					h0=0.00588f;
					break;
					
				case ePalmerBowlusSize.In6:
					K=2.071f;
					n=1.9025f;
					h0=0.005421f;
					break;
					
				case ePalmerBowlusSize.In8:
					K=2.537f;
					n=1.9724f;
					h0=0.01456f;
					break;
					
				case ePalmerBowlusSize.In10:
					K=2.843f;
					n=1.953f;
					h0=0.0161f;
					break;
					
				case ePalmerBowlusSize.In12:
					K=3.142f;
					n=1.9362f;
					h0=0.017f;
					break;
					
				case ePalmerBowlusSize.In15:
					K=3.574f;
					n=1.9062f;
					h0=0.01682f;
					break;
					
				case ePalmerBowlusSize.In18:
					K=3.988f;
					n=1.8977f;
					h0=0.01875f;
					break;
					
				case ePalmerBowlusSize.In21:
					K=4.223f;
					n=1.9619f;
					h0=0.039f;
					break;
					
				case ePalmerBowlusSize.In24:
					K=4.574f;
					n=1.9497f;
					h0=0.0408f;
					break;
					
				case ePalmerBowlusSize.In27:
					K=4.97f;
					n=1.9269f;
					h0=0.038f;
					break;
					
				case ePalmerBowlusSize.In30:
					K=5.022f;
					n=1.9663f;
					h0=0.0625f;
					break;

			}
			// Scales distance by 0.00328084, adds h0, raises to n, multiplies by K, then divides
			// by the value Toolbox.GetEnumValue gives for CubicfeetPerSecond. For In8 and distance
			// 100: (0.3281 + 0.01456)^1.9724 ≈ 0.1209, times 2.537 ≈ 0.307 before the division. An
			// unlisted size leaves K at 0 and returns 0.
			return K*Math.Pow(distance* 0.00328084   + h0,n) / Toolbox.GetEnumValue(Framework.Units.eUnitFlow.CubicfeetPerSecond);
		}
	}
}
