/*
 * Computes flow over a V-notch weir for one of six angles, defaulting to Angle90, and converts the
 * result by the CubicmeterPerDay unit value.
 */
using System;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework;
using NORROTIA.Framework.Units;


namespace NORROTIA.USI.Flow
{
	public class ConfigFlowDeviceVnotch
	{
        private ListChoiceEnum<eVNotchAngle> angle = new ListChoiceEnum<eVNotchAngle>();
	
				
		public ConfigFlowDeviceVnotch()
		{
			angle.Value = eVNotchAngle.Angle90;
		}
		
		public ListChoiceEnum<eVNotchAngle> Angle
		{
			get { return angle;}
			set{angle = value;}
		}
		
		public double CalculateFlow(double level)
		{
			double flow=0;
			
			
			// Angle90, Angle53_8 and Angle28_4 use (a / (level + b) + c) × level^2.5 on the raw
			// level. Angle60, Angle45 and Angle22_30 use K × (level × 0.001)^2.5 × 24. For Angle90
			// at level 100: (0.01066 / 115.24 + 0.003737) × 100000 ≈ 383.
			if(angle.Value== eVNotchAngle.Angle90)
			{
				flow = ((0.01066/((level + 15.24)) + 0.003737) * Math.Pow(level, 2.5) );
			}
			
			else if(angle.Value== eVNotchAngle.Angle60)
			{
				flow =2868*Math.Pow((level*0.001),2.5)*24;
			}
			
			else if(angle.Value== eVNotchAngle.Angle53_8)
			{
				
				flow =(0.007019/((level + 14.45)) + 0.001877) * Math.Pow(level, 2.5);
			}
			else if(angle.Value== eVNotchAngle.Angle45)
			{
				flow =2057*Math.Pow((level*0.001),2.5)*24;
			}
			else if(angle.Value== eVNotchAngle.Angle28_4)
			{
				flow =(0.005123/((level + 5.08)) + 0.0009474) * Math.Pow(level, 2.5);
			}
			else if(angle.Value== eVNotchAngle.Angle22_30)
			{
				flow=987.8*Math.Pow((level*0.001),2.5)*24;
			}
			
			// An angle not listed leaves flow at 0. The result is divided by Toolbox.GetEnumValue
			// for CubicmeterPerDay.
			return flow/Toolbox.GetEnumValue(eUnitFlow.CubicmeterPerDay);
		}
		
		public void SetAngle(string s)
		{
			angle.SetValue(s);
		
		}
		
		public void SetAngle(int i)
		{
			angle.SetValue(i);
		
		}
			
	}
}
