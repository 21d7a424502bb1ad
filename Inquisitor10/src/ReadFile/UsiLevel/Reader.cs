/*
 * Reads a text log for two sensors. Key=value settings lines up to a line reading StartData set
 * the site name and ID; after that, every other line is a comma-separated row of index, timestamp,
 * level, distance, volume, weight and temperature. Ten measures, five per sensor, are created
 * first, and each row's values go to the measures titled with index plus one before the daily
 * report is built from the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using Inquisitor10.Settings;

namespace Inquisitor10.ReadFile.UsiLevel
{
	class Reader
	{
		const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
		public static void Read(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
		{
			detailedReport = new DetailedReport();

			using (StreamReader reader = new StreamReader(path))
			{
				ReadSettings(reader);

				for (int i = 0; i < 2; i++)
				{
					AddMeasure(detailedReport.Measures, Processors.MinAvgMax, String.Format( "Sensor {0}: Level", (i+1).ToString()), true, true);	
					AddMeasure(detailedReport.Measures, Processors.MinAvgMax, String.Format("Sensor {0}: Distance", (i + 1).ToString()), true, true);	
					AddMeasure(detailedReport.Measures, Processors.MinAvgMax, String.Format("Sensor {0}: Volume", (i + 1).ToString()), true, true);	
					AddMeasure(detailedReport.Measures, Processors.MinAvgMax, String.Format("Sensor {0}: Weight", (i + 1).ToString()), true, true);	
					AddMeasure(detailedReport.Measures, Processors.MinAvgMax, String.Format("Sensor {0}: Temperature", (i + 1).ToString()), true, true);	
				}

				string line = string.Empty;
				while ((line = reader.ReadLine()) != null)
				{
					// Lines beginning with Index are skipped; all others must hold at least seven
					// fields or the indexing below throws.
					if (!line.StartsWith("Index"))
					{
						string[] values = line.Split(',');

						int i = 0;
						// The sensor index is zero-based: 0 feeds the Sensor 1 measures and 1 the
						// Sensor 2 ones.
						int index = Convert.ToInt32(values[i++]);
						DateTime date = DateTime.ParseExact(values[i++], DateTimeFormat, null);
						// Invariant culture means a point decimal separator, e.g. 2500.5.
						double level = Convert.ToDouble(values[i++], CultureInfo.InvariantCulture);
						double dist = Convert.ToDouble(values[i++], CultureInfo.InvariantCulture);
						double vol = Convert.ToDouble(values[i++], CultureInfo.InvariantCulture);
						double mass = Convert.ToDouble(values[i++], CultureInfo.InvariantCulture);
						double temp = Convert.ToDouble(values[i++], CultureInfo.InvariantCulture);

						// All but temperature are divided by 1000, e.g. a level of 2500 is stored
						// as 2.5.
						detailedReport.GetMeasureByTitle(String.Format("Sensor {0}: Level", (index + 1).ToString())).AddValue(date, level / 1000);
						detailedReport.GetMeasureByTitle(String.Format("Sensor {0}: Distance", (index + 1).ToString())).AddValue(date, dist / 1000);
						detailedReport.GetMeasureByTitle(String.Format("Sensor {0}: Volume", (index + 1).ToString())).AddValue(date, vol / 1000);
						detailedReport.GetMeasureByTitle(String.Format("Sensor {0}: Weight", (index + 1).ToString())).AddValue(date, mass / 1000);
						detailedReport.GetMeasureByTitle(String.Format("Sensor {0}: Temperature", (index + 1).ToString())).AddValue(date, temp);
					}

				}
			}

			dailyReport = DailyReport.Build(detailedReport);

		}

		private static void ReadSettings(StreamReader reader)
		{
			string line = string.Empty;
			while ((line = reader.ReadLine()) != "StartData")
			{
				// Only the text between the first and a second '=' is kept as the value; lines
				// without '=' match neither key.
				string[] values = line.Split('=');
				if (values[0] == "SiteName")
				{
					Configuration.Site.Site = values[1];
				}
				else if (values[0] == "SiteId")
				{
					Configuration.Site.Id = values[1];
				}
			}
		}

		private static void AddMeasure(List<Measure> measures, Processors processor, string title, bool defaultReportVisibility, bool defaultGraphVisibility)
		{
			foreach (var m in measures)
			{
				if (m.Title == title)
				{
					return;
				}
			}
			measures.Add(new Measure(processor, title, defaultReportVisibility, defaultGraphVisibility));
		}
	}
}
