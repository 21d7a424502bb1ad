/*
 * Identifies a data log's format and parses it into detailed and daily reports. ReadFile first
 * compares the file's first line with fixed headers, then falls back to the file extension, and
 * hands the path to the matching format reader. ReadFiles calls ReadFile for each path, merges the
 * detailed reports of files whose format matches the first one, and builds a single daily report
 * from the merged data.
 */
using System;
using System.IO;

namespace Inquisitor10.ReadFile
{
    public class Reader
    {
        /// <summary>
        /// Needs at least one path, since path[0] is read unconditionally and decides the returned
        /// format. setting ends up as whatever the last non-empty path produced, even when that
        /// file's data was not merged.
        /// </summary>
        public static FileType ReadFiles(string[] path, out DetailedReport detailedReport, out DailyReport dailyReport, out Settings.DeviceSettings setting)
        {
            // Starts empty so the first file is added through MergeWith like every later one.
            detailedReport = new DetailedReport();
            DetailedReport tempDetailedReport;
            DailyReport tempDailyReport;
            // The per-file daily report is discarded; the daily report is rebuilt after all
            // merging.
            var result = ReadFile(path[0], out tempDetailedReport, out tempDailyReport, out setting);
            detailedReport.MergeWith(tempDetailedReport);
            for (int i = 1; i < path.Length; i++)
            {
                // Empty strings are skipped instead of being opened.
                if (path[i] != "")
                {
                    var tempresult = ReadFile(path[i], out tempDetailedReport, out tempDailyReport, out setting);
                    // A file of another format is still read but its data is dropped, e.g. a .usp
                    // file among .ufd files.
                    if (result == tempresult)
                        detailedReport.MergeWith(tempDetailedReport);
                }
            }
            // Built once from the merged detailed report rather than combining per-file daily
            // reports.
            dailyReport = DailyReport.Build(detailedReport);
            return result;
        }

        /// <summary>
        /// Throws NotImplementedException when neither the header nor the extension matches. Every
        /// returning path assigns all three out parameters; setting is a DeviceSettingsNull except
        /// for .inq and .ufd, whose readers supply it.
        /// </summary>
        public static FileType ReadFile(string path, out DetailedReport detailedReport, out DailyReport dailyReport, out Settings.DeviceSettings setting)
        {
            string line = string.Empty;
            // FileShare.ReadWrite lets the header be read while another process has the file open
            // for writing. Only the first line is read, and the stream is closed before the path
            // is handed on.
            using (var streamReader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // Read one line from file
                line = streamReader.ReadLine();
            }

            // Lower-cased so the extension match ignores case, e.g. .UFD matches ".ufd".
            string ext = Path.GetExtension(path).ToLower();

            // An empty file, where ReadLine returns null, or a blank first line skips the header
            // checks and goes straight to the extension.
            if (!string.IsNullOrEmpty(line))
            {
                // Header checks take precedence over the extension, so a file with this exact
                // header goes to the GarbeNix reader whatever its extension. The comparison is
                // exact, so any change in spacing makes it fail.
                if (line == "Date,  4-20mA In1 MagFlow : Flow,   4-20mA In1 MagFlow : Totaliser Forward,   4-20mA In1 MagFlow : Totaliser Reverse,   " +
                                                           "4-20mA In1 MagFlow : Totaliser Net,   4-20mA In2 MagFlow : Flow,   4-20mA In2 MagFlow : Totaliser Forward,   " +
                                                           "4-20mA In2 MagFlow : Totaliser Reverse,   4-20mA In2 MagFlow : Totaliser Net,   4-20mA In3 Redox : Redox")
                {
                    Inquisitor10.ReadFile.GarbeNix.Reader.Read(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiGarbeNix;
                }
                if (line == "USI-MagFlowLogger")
                {
                    Inquisitor10.ReadFile.MagFlowLogger.Reader.Read(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiMagflowLogger;
                }
                if (line == "USI-Level")
                {
                    Inquisitor10.ReadFile.UsiLevel.Reader.Read(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiLevel;
                }

                if (line == "USI-EV")
                {
                    Inquisitor10.ReadFile.USIEV.Reader.ReadEVFile(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiEV;
                }
            }

            // Reached only when no header matched.
            switch (ext)
            {
                case ".emd":
                    Inquisitor10.ReadFile.Fenbedex.Reader.Read(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiFenbedex;
                case ".inq":
                    Inquisitor10.ReadFile.Inquisitor8.Reader.Read(path, out detailedReport, out dailyReport, out setting);
                    return FileType.Aqualogger;
                case ".ufd":
                    Inquisitor10.ReadFile.UsiFlow.Reader.Read(path, out detailedReport, out dailyReport, out setting);
                    return FileType.UsiFlow;
                // This reuses the GarbeNix reader but reports the type as UsiFlow, so it merges
                // with .ufd files.
                case ".usi":
                    Inquisitor10.ReadFile.GarbeNix.Reader.Read(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiFlow;
                // .csv files go to the USM reader but are reported as UsiEV, so ReadFiles merges
                // them with files that carry the USI-EV header.
                case ".csv":
                    Inquisitor10.ReadFile.USM.Reader.ReadEVFile(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsiEV;
                case ".usp":
                    Inquisitor10.ReadFile.USM.Reader.ReadPH(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsmPH;
                case ".usl":
                    Inquisitor10.ReadFile.USM.Reader.ReadLevel(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsmLevel;
                case ".usv":
                    Inquisitor10.ReadFile.USM.Reader.ReadAV(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsmAV;
                case ".usf":
                    Inquisitor10.ReadFile.USM.Reader.ReadFlow(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsmFlow;
                case ".usc":
                    Inquisitor10.ReadFile.USM.Reader.ReadUV254(path, out detailedReport, out dailyReport);
                    setting = new Settings.DeviceSettingsNull();
                    return FileType.UsmUV254;
                default:
                    throw new NotImplementedException("This file can not be read");
            }
        }
    }
}
