/*
 * Reads a binary Fenbedex log into a detailed report with four fixed measures, then builds the
 * daily report from it. Each record is a one-character tag followed by a length-prefixed string:
 * 'd' records hold a date and comma-separated values, and 'h' records are read and dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Inquisitor10.ReadFile.Fenbedex
{
    internal class Reader
	{
		public static void Read(String path, out DetailedReport detailedReport, out DailyReport dailyReport)
		{
			detailedReport = new DetailedReport();
		    Configuration.Site.Site = "Fenbedex";
		    Configuration.Site.Id = String.Empty;
		    List<string> processedLines = new List<string>();

            // fixed measures
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Totaliser m3", true, false));
            // Measure order matches column order, since cell i of a data record goes to Measures[i
            // - 1]: column 1 is the totaliser and column 2 is the flow.
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Flow L/s", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "pH Internal", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "pH Meter", true, true));

            string currentLine;
            using (var br = new BinaryReader(new FileStream(path, FileMode.Open, FileAccess.Read)))
		    {
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                   // A tag other than 'd' or 'h' reads nothing more, so the next character is
                   // taken as the next tag.
                   var c = br.ReadChar();
                    switch (c)
                    {
                        case 'd':
                            // A record that fails to parse is abandoned at the failing step;
                            // values already added from it stay.
                            try
                            {
                                currentLine = br.ReadString();
                                processedLines.Add(currentLine);
                                string[] cells = currentLine.Split(',');

                                // The date format is two digits each for year, month, day, hour
                                // and minute, with no seconds.
                                DateTime dot = DateTime.ParseExact(cells[0], "yyMMddHHmm", null);

                                for (var i = 1; i < cells.Length; i++)
                                {
                                    if (i == 2)
                                    {
                                        // The flow column is divided by 1000, so 2500 is stored as
                                        // 2.5.
                                        detailedReport.Measures[i - 1].AddValue(dot, (Convert.ToDouble(cells[i], CultureInfo.InvariantCulture)) / 1000);

                                    }
                                    else
                                    {
                                        detailedReport.Measures[i - 1].AddValue(dot, Convert.ToDouble(cells[i], CultureInfo.InvariantCulture));

                                    }
                                }
                            }
                            catch { }
                            break;

                        case 'h':
                            currentLine = br.ReadString();
                            break;

                    }
                }

            }

			dailyReport = DailyReport.Build(detailedReport);
            

        }

	}
}
