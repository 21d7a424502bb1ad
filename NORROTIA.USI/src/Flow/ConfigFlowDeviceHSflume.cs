/*
 * Computes flow through an HS flume from a measured distance. The size comes from a list choice
 * that defaults to Size1Ft and selects a coefficient K and an exponent n for a power law.
 */
using System;
using NORROTIA.Framework.TouchScreenControl;
using NORROTIA.Framework;

namespace NORROTIA.USI.Flow
{
	public class ConfigFlowDeviceHsflume
	{
        private ListChoiceEnum<eHSFlumeSize> size = new ListChoiceEnum<eHSFlumeSize>();
	
		public ConfigFlowDeviceHsflume()
		{
			size.Value = eHSFlumeSize.Size1Ft;
		}
		
		public ListChoiceEnum<eHSFlumeSize> Size
		{
			get { return size;}
			set{size = value;}
		}
				
		public double CalculateFlow(double distance)
		{	
			float K=0;
			float n=0;

			
			switch(size.Value)
			{
				case eHSFlumeSize.Size4In:
					K=126.5f;
					n=1.52f;
					break;
					
				case eHSFlumeSize.Size6In:
					K=176.5f;
					n=1.547f;
					break;
					
				case eHSFlumeSize.Size8In:
					K=381.2f;
					n=1.58f;
					break;
					
				case eHSFlumeSize.Size0_75Ft:
					K=535.4f;
					n=1.53f;
					break;
					
				case eHSFlumeSize.Size1Ft:
					K=690.9f;
					n=1.522f;
					break;
					
				case eHSFlumeSize.Size1_5Ft:
					K=1056f;
					n=1.538f;
					break;
					
				case eHSFlumeSize.Size2Ft:
					K=1429f;
					n=1.55f;
					break;
					
				case eHSFlumeSize.Size2_5Ft:
					K=2184f;
					n=1.566f;
					break;
					
				case eHSFlumeSize.Size3Ft:
					K=2954f;
					n=1.578f;
					break;
					
				case eHSFlumeSize.Size4Ft:
					K=3732f;
					n=1.587f;
					break;
					
				case eHSFlumeSize.Size4_5Ft:
					K=4521f;
					n=1.595f;
					break;
			}
			// Returns K × (distance × 0.001)^n. For Size1Ft and distance 200: 0.2^1.522 ≈ 0.0863,
			// times 690.9 ≈ 59.6. A size not listed leaves K at 0, so the result is 0; a negative
			// distance gives NaN from Math.Pow.
			return K*Math.Pow((distance*0.001),n);
		}
		
		public void SetSize(string s)
		{
			size.SetValue(s);
		
		}
		
		public void SetSize(int i)
		{
			size.SetValue(i);
		
		}
			
	}
}
