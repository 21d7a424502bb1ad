/*
 * Computes flow from level by linear interpolation over a table of 32 level/flow points,
 * serialised to XML as a "Table" element of "Point" items.
 */
using System.Xml.Serialization;

namespace NORROTIA.USI.Flow
{
	public class ConfigFlowDeviceTable
	{
		private LookupTablePoint[] table = new LookupTablePoint[32]; //32 points pour la table

		public ConfigFlowDeviceTable()
		{
			
			table=new LookupTablePoint [32];
			
			for(int i=0;i<table.Length;i++)
			{
				// Every point starts at (0, 0), so a table with no data returns 0 for any level.
				table[i]= new LookupTablePoint (0,0);
			}

		}
		
		[XmlArray("Table"),XmlArrayItem("Point")]
		public LookupTablePoint[] Table
		{
			get { return table; }
			set { table = value; }
		}
		
		public double CalculateFlow(double level)
		{
			int indice=-1;
			double flow = -1;
			//calcule d'interpolation 
			//Q(x) = (x-x1) * [(Q2-Q1)/(x2-x1)] + Q1
			
			if(level <= table[0].A)
			{
				flow = table[0].B;
			} else
			{
				// The first segment that brackets the level wins. With points (100, 10) and (200,
				// 30), level 150 gives 50 × (20 / 100) + 10 = 20.
				for(int i = 0; i < table.Length-1; i++)
				{
					if(table[i].A <= level && level <= table[i+1].A)
					{
						indice = i;
						break;
					}
				}
				
				if(indice != -1)
				{
					flow = (level - table[indice].A) * ((table[indice+1].B - table[indice].B) / (table[indice+1].A - table[indice].A)) + table[indice].B;
				} else
				{
					// The level is above every point: walk back past trailing points with A ≤ 0
					// and return the flow of the last positive one, or of point 0.
					indice = table.Length - 1;
					
					while(indice > 0 && table[indice].A <= 0)
						indice--;
					
					flow = table[indice].B;
				}
			}
		
			return flow;
		}
	}
}
