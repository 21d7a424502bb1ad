/*
 * Parses a semicolon-separated USI EV export into a DetailedReport with one Measure per data
 * column, then builds the DailyReport from it. It first writes the site name into the shared Site
 * settings and clears Site.Id. A missing file still yields reports, built from no values.
 */
using System;
using System.IO;
using System.Linq;
using static Inquisitor10.Configuration;
using Microsoft.VisualBasic.FileIO;

namespace Inquisitor10.ReadFile.USIEV
{
    public static class Reader
    {
        public static void ReadEVFile(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            detailedReport=new DetailedReport();
            Site.Site = "USI EV";
            Site.Id = string.Empty;
            if (File.Exists(path))
            {
                using (TextFieldParser parser = new TextFieldParser(@path))
                {
                    parser.SetDelimiters(@";");
                    // The "USI-EV" line that identified the file comes before the headers.
                    parser.ReadLine();

                    //process headers
                    var fields = parser.ReadFields();
                    // Column 0 holds timestamps, so measures start at column 1. Columns 1 to 4 get
                    // true, true flags and later columns get false, false.
                    for (int i = 1; i < fields.Count(); i++)
                    {
                        if (i<5)
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, fields[i], true, true));
                        else
                        {
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, fields[i], false, false));
                            
                        }
                    }

                    while (!parser.EndOfData)
                    {
                        fields = parser.ReadFields();
                        DateTime timestamp;
                        // If the timestamp fails to parse, TryParse leaves DateTime.MinValue, and
                        // the row's values are still added under it.
                        DateTime.TryParse(fields[0], out timestamp);
                        float value =0;
                        for (int i = 1; i < fields.Count(); i++)
                        {
                            // Cells that fail float parsing in the current culture are skipped, so
                            // column i feeds Measures[i - 1] only where it holds a number.
                            if (float.TryParse(fields[i], out value))
                            {
                                detailedReport.Measures[i - 1].AddValue(timestamp, value);
                            }
                        }
                    }
                }
            }

            dailyReport = DailyReport.Build(detailedReport);
        }
    }
}
