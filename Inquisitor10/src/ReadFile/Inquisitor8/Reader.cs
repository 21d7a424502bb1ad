/*
 * Loads an Inquisitor8 logger file into a detailed report, a daily summary built from it, and the
 * logger's settings. Each stored record feeds four measures and is also written as one line of a
 * CSV file in the user's Personal folder. The site name and id are copied into the shared
 * Configuration.
 */
using Inquisitor10.Settings;
using InquisitorV8;
using NORROTIA.Inquisitor8.FileV82;
using System;
using System.IO;

namespace Inquisitor10.ReadFile.Inquisitor8
{
    internal class Reader
    {

        internal static void Read(String path, out DetailedReport detailedReport, out DailyReport dailyReport, out DeviceSettings setting)
        {
            detailedReport = new DetailedReport();
            SiteV82 siteA82 = new SiteV82();

            SerializationTools oSerializationTools = null;
            oSerializationTools = new SerializationTools(path);
            siteA82 = oSerializationTools.Deserialisation();

            // The order fixes the indexes used in the loop: 0 totaliser, 1 flow, 2 pH, 3
            // temperature.
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Totaliser", true, false));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Flow", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "pH", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Temperature", true, true));


            var writeFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            // Write a file containing  all the Aqualogger file lines
            using (StreamWriter outputFile = File.CreateText(Path.Combine(writeFile, "AqualoggerLines.csv")))
            {
                // File.CreateText overwrites an existing AqualoggerLines.csv, so it holds only the
                // latest file read.
                foreach (var data in siteA82.ArrayData)
                {
                    detailedReport.Measures[0].AddValue(data.DataDate, data.Totaliser);
                    detailedReport.Measures[1].AddValue(data.DataDate, data.MaxFlow);
                    detailedReport.Measures[2].AddValue(data.DataDate, data.Ph);
                    detailedReport.Measures[3].AddValue(data.DataDate, data.Temperature);
                    outputFile.WriteLine(data.DataDate + "," + data.Totaliser + "," + data.MaxFlow + "," + data.MaxFlow + "," + data.Ph + "," + data.Temperature);
                }
            }

            Configuration.Site.Site = siteA82.Name;
            Configuration.Site.Id = siteA82.SiteID;

            // Needs the loop finished, since the daily report is derived from the filled detailed
            // report.
            dailyReport = DailyReport.Build(detailedReport);

            // Header must be set before UpdateSettings reads it.
            setting = new DeviceSettingsAqualogger() { Header = siteA82.AqlHeader };
            ((DeviceSettingsAqualogger)setting).UpdateSettings();
        }
    }
}
