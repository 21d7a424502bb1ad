/*
 * Reads a comma-separated log whose columns follow the fixed header in FirstLine into a detailed
 * report of nine measures, then builds the daily report from it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Inquisitor10.ReadFile.GarbeNix
{
	internal class Reader
	{
		/// <summary>
		/// Used only for its column titles. Split on commas, the titles keep their leading spaces,
		/// and element 0 is the date column.
		/// </summary>
		public const String FirstLine = "Date,  4-20mA In1 MagFlow : Flow,   4-20mA In1 MagFlow : Totaliser Forward,   4-20mA In1 MagFlow : Totaliser Reverse,   4-20mA In1 MagFlow : Totaliser Net,   4-20mA In2 MagFlow : Flow,   4-20mA In2 MagFlow : Totaliser Forward,   4-20mA In2 MagFlow : Totaliser Reverse,   4-20mA In2 MagFlow : Totaliser Net,   4-20mA In3 Redox : Redox";

		public static void Read(String path, out DetailedReport detailedReport, out DailyReport dailyReport)
		{
			detailedReport = new DetailedReport();
		    Configuration.Site.Site = "Welvovik Elberia";
		    Configuration.Site.Id = String.Empty;

            List<string> processedLines = new List<string>();

			bool notYetStarted = true;

			using (var file = new StreamReader(path))
			{
				String line = String.Empty;
				while ((line = file.ReadLine()) != null)
				{
					// Check if this is header or data
				    var cells = line.Split(',');
					// Creates the measures once, on the first line whose first cell is not "Data".
					// Flows are MinAvgMax and shown on the graph, the six totalisers are
					// Difference and hidden from the graph, and the redox column is hidden from
					// both.
					if (notYetStarted && cells[0] != "Data")
					{
                        String firstLine = FirstLine;
                        String[] cells2 = firstLine.Split(',');
                        detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, cells2[1], true, true));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[2], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[3], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[4], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, cells2[5], true, true));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[6], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[7], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.Difference, cells2[8], true, false));
                        detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, cells2[9], false, false));
						notYetStarted = false;
					}

					// Lines starting with "Date" are skipped as headers. Every other line is data,
					// and cell i goes to Measures[i - 1] in FirstLine's order.
					if (cells[0] != "Date")
					{
						// The date is parsed with the current culture, while the numbers use the
						// invariant culture.
						var date = DateTime.Parse(cells[0]);

						for (int i = 1; i < cells.Length; i++)
						{
								
							    detailedReport.Measures[i - 1].AddValue(date, Convert.ToDouble(cells[i], CultureInfo.InvariantCulture));

						}
					}
				}
			}

			dailyReport = DailyReport.Build(detailedReport);
        }
	}
}
