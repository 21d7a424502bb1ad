/*
 * Turns a logger binary file into reports. ReadData parses it with FILE.Read, the header's site
 * name and ID go into the shared Configuration.Site, and thirteen measures are created in a fixed
 * order and filled from each data record. Optional channels are then shown only if they received
 * data, the daily report is built from the detailed one, and device settings come from a conf.xml
 * beside the file when one exists.
 */
using Inquisitor10.Settings;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NORROTIA.USI.Flow;

namespace Inquisitor10.ReadFile.UsiFlow
{
	class Reader
	{
		public static void Read(string path, out DetailedReport detailedReport, out DailyReport dailyReport, out DeviceSettings setting)
		{
			FILE file = ReadData(path, true);

			detailedReport = new DetailedReport();

			Configuration.Site.Site = file.Header.SiteName;
			Configuration.Site.Id = file.Header.SiteId;

			// Call order fixes the positions used by Measures[0] to Measures[12] below; AddMeasure
			// ignores a repeated title, so a duplicate would shift every later index.
			AddMeasure( detailedReport.Measures,  Processors.Difference, "Totaliser", true, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax,  "Flow", true, true);	
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax,  "Temperature", true, true);	
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax,  "Level", false, false);	
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax,  "Distance", false, false);								
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax,  "pH Internal", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "4-20mA In 1", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "4-20mA In 2", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "4-20mA In 3", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "Modbus 1", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "Modbus 2", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "Modbus 3", false, false);
			AddMeasure( detailedReport.Measures, Processors.MinAvgMax, "Modbus 4", false, false);

			foreach (var pair in file.Datas)
			{
				// The totaliser is divided by 1000, e.g. 12500 becomes 12.5; channels missing from
				// a record still add 0 through the DATA properties.
				detailedReport.Measures[0].AddValue(pair.Date, pair.Totaliser / 1000);
				detailedReport.Measures[1].AddValue(pair.Date, pair.Flow);
				detailedReport.Measures[2].AddValue(pair.Date, pair.Temperature);
				detailedReport.Measures[3].AddValue(pair.Date, pair.Level);
				detailedReport.Measures[4].AddValue(pair.Date, pair.Distance);
				detailedReport.Measures[5].AddValue(pair.Date, pair.Loop1);
				detailedReport.Measures[6].AddValue(pair.Date, pair.Loop2);
				detailedReport.Measures[7].AddValue(pair.Date, pair.Loop3);
				detailedReport.Measures[8].AddValue(pair.Date, pair.Loop4);
				detailedReport.Measures[9].AddValue(pair.Date, pair.Modbus1);
				detailedReport.Measures[10].AddValue(pair.Date, pair.Modbus2);
				detailedReport.Measures[11].AddValue(pair.Date, pair.Modbus3);
				detailedReport.Measures[12].AddValue(pair.Date, pair.Modbus4);
			}

			// Positions 5 to 12 take both visibilities from DataPresent; the first five keep the
			// defaults passed to AddMeasure.
			for (int i = 5; i < 13; i++)
			{
				detailedReport.Measures[i].DefaultGraphVisibility = detailedReport.Measures[i].DefaultReportVisibility = detailedReport.Measures[i].DataPresent;
			}

			dailyReport = DailyReport.Build(detailedReport);
			// Stays the null settings object unless conf.xml is found.
			setting = new DeviceSettingsNull();

			if( File.Exists(Path.Combine(Path.GetDirectoryName(path), "conf.xml")) )
			{
				string readPath = Path.GetDirectoryName(path);
				setting = new DeviceSettingsUsiFlow();
				var configuration = ConfigurationFlow.LoadXML(Path.Combine(readPath, "conf.xml"));
				( (DeviceSettingsUsiFlow)setting).Header = configuration;

				((DeviceSettingsUsiFlow)setting).UpdateSettings();
			}
		}

		/// <summary>
		/// Adds nothing when a measure with the same title already exists.
		/// </summary>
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

		#region ReadData
		static FILE ReadData(string path, bool loadingbar)
		{
			FILE file;
			// Opened read-only and disposed once FILE.Read returns with the full date range;
			// FileMode.Open throws if the path does not exist.
			using (var reader = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
			{
				file = FILE.Read(reader);

			}
			return file;
		}
		#endregion
	}
}
