/*
 * Reads USM logger exports into a DetailedReport and builds a DailyReport from it, with one public
 * method per file kind. ReadEVFile parses semicolon-separated text with a header row. The other
 * methods read fixed-length binary records: a 20- or 21-character timestamp followed by
 * little-endian numeric fields, each added to the Measure at a fixed index. Each method first
 * writes its site name into the shared Site settings and clears Site.Id. A missing file yields
 * reports built from no values. ReadPH and ReadUV254 skip a 256-byte block before the first
 * record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Inquisitor10.Configuration;
using Microsoft.VisualBasic.FileIO;
using File = System.IO.File;

namespace Inquisitor10.ReadFile.USM
{
    /// <summary>
    /// All members are static, so probesList is shared by every ReadPH call.
    /// </summary>
    class Reader
    {
        static int fileFirstRow = 0;
        /// <summary>
        /// The first row is the header: column 0 names the timestamp column, and every later column
        /// becomes a Measure in order. Each following row adds its numeric cells to those Measures
        /// by position.
        /// </summary>
        public static void ReadEVFile(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            detailedReport = new DetailedReport();
            // Records "USI EV" as the site name, the same value the USI EV reader writes.
            Site.Site = "USI EV";
            Site.Id = string.Empty;
            if (File.Exists(path))
            {
                using (TextFieldParser parser = new TextFieldParser(@path))
                {
                    parser.SetDelimiters(@";");

                    //process headers
                    var fields = parser.ReadFields();
                    // Columns 1 to 4 get true, true flags and later columns get false, false.
                    // Measures[i - 1] always matches column i.
                    for (int i = 1; i < fields.Count(); i++)
                    {
                        if (i < 5)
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
                        // A failed parse leaves DateTime.MinValue as the row's timestamp.
                        DateTime.TryParse(fields[0], out timestamp);
                        float value = 0;
                        for (int i = 1; i < fields.Count(); i++)
                        {
                            // Non-numeric cells are skipped rather than stored, so a Measure can
                            // have fewer values than there are rows.
                            if (float.TryParse(fields[i], out value))
                            {
                                detailedReport.Measures[i - 1].AddValue(timestamp, value);
                            }
                        }
                    }
                }
            }

            // Built even when the file is missing, from the empty DetailedReport.
            dailyReport = DailyReport.Build(detailedReport);
        }

        /// <summary>
        /// Unit label sets for ReadPH. Index 0 holds the primary-value units chosen by the units
        /// byte, and indexes 1 to 5 hold the three digital-channel labels chosen by probeType. Each
        /// ReadPH call appends six arrays, but the lookups only use indexes 0 to 5, which the first
        /// call fills.
        /// </summary>
        private static List<string[]> probesList = new List<string[]>();
        /// <summary>
        /// Reads a pH logger file: a 256-byte block, then records of a 20-character timestamp,
        /// eight floats and three single bytes (55 bytes when the characters take one byte each).
        /// Measure names come from the first decoded record's probeType and units bytes, so the
        /// eight Measures exist only once a record decodes.
        /// </summary>
        public static void ReadPH(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            int iter = 0;
            detailedReport = new DetailedReport();
            Site.Site = "USM PH";
            Site.Id = string.Empty;

            // Labels for the three digital channels. They stay "N/A" when probeType is outside 1
            // to 5.
            string ss, us, vs, ws = "N/A";
            us = "N/A";
            vs = "N/A";
            ws = "N/A";
            // Only 0 and 1 occur here, so Measures are added on the first decoded record and never
            // again.
            int headerCount = 0;
            // header ph  [pH]  [mV] [ppm]
            // header DO  [%Sat]  [mg/L] [ppm]
            // header orp  [pH]  [mV]  
            // header NTU [NTU] [FNU] [mg/L]
            // header CT  [µS/cm] [ppt] [ppm]
            // header Brine  [mS/cm] [g/Kg] [mS/cm]



            string[] ph = { "[pH]", "[mV]", "[ppm]" };
            string[] DO = { "[%Sat]", "[mg/L]", "[ppm]" };
            string[] orp = { "[pH]", "[mV]", " " };
            string[] NTU = { "[NTU]", "[FNU]", "[mg/L]" };
            string[] CT = { "[µS/cm]", "[ppt]", "[ppm]" };
            string[] Brine = { "[mS/cm]", "[g/Kg]", "[mS/cm]" };

            probesList.Add(ph);
            probesList.Add(DO);
            probesList.Add(orp);
            probesList.Add(NTU);
            probesList.Add(CT);
            probesList.Add(Brine);

            // Set once the leading 256 bytes are skipped, so the skip runs once per file.
            bool first = false;
            // With no file, nothing is read and the Measures list stays empty, because ReadPH only
            // creates Measures from a decoded record.
            if (File.Exists(path))
            {
                using (var fileData = new BinaryReader(File.Open(@path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // End of stream is checked only at record starts. A file that ends partway
                    // through a record makes the next ReadSingle or ReadByte throw
                    // EndOfStreamException, which reaches the caller.
                    while (fileData.BaseStream.Position != fileData.BaseStream.Length)
                    {
                        if (!first)
                        {
                            fileData.ReadBytes(256);
                            first = true;
                        }                        
                        // ReadChars(20) consumes 20 characters in the reader's default UTF-8
                        // encoding. Joined, they form the text that DateTime.TryParse reads in the
                        // current culture.
                        string chars = String.Join("", fileData.ReadChars(20));
                        DateTime dt;
                        // After a failure only those 20 characters have been consumed, so the next
                        // pass tries the following 20 as a timestamp. A message box appears for
                        // each failure, and the fourth failure ends reading, keeping the values
                        // already added.
                        if (!DateTime.TryParse(chars, out dt))  // if data is not correct abort (current day)
                        {
                            iter++;
                            MessageBox.Show("Error Decoding data!!");
                            if (iter > 3)
                                break;
                            else
                                continue;
                        }


                        // After the timestamp a record holds the min, max and avg floats, then t1
                        // and four analog floats, then probeType, units and one extra byte.
                        float minVal = fileData.ReadSingle();
                        float maxVal = fileData.ReadSingle();
                        float avgVal = fileData.ReadSingle();
                        float t1 = fileData.ReadSingle();
                        float analog1 = fileData.ReadSingle();
                        float analog2 = fileData.ReadSingle();
                        float analog3 = fileData.ReadSingle();
                        float analog4 = fileData.ReadSingle();
                        // probeType and units only matter in the first decoded record, which names
                        // the Measures. Later records read them only to stay aligned.
                        byte probeType = fileData.ReadByte();
                        byte units = fileData.ReadByte();
                        fileData.ReadByte(); // just to get past an included error in the recordset  quality missing in the data record



                        // Measures are added in the index order that the assignments below rely
                        // on: 0 AVG, 1 MIN, 2 MAX, 3 analog temperature, 4 digital temperature, 5
                        // to 7 the digital channels.
                        if (headerCount == 0)
                        {

                            // units 1 picks "[pH]", 2 picks "[mV]", and any other value picks
                            // "[ppm]", the three entries of probesList[0].
                            switch (units)
                            {
                                case 1:
                                    ss = probesList[0][0];
                                    break;
                                case 2:
                                    ss = probesList[0][1];
                                    break;
                                default:
                                    ss = probesList[0][2];
                                    break;
                            }
                            // probeType 1 to 5 picks probesList[probeType]; for example, 4 gives
                            // "[µS/cm]", "[ppt]" and "[ppm]". Any other value leaves all three
                            // labels at "N/A".
                            switch (probeType)
                            {
                                case (1):
                                    us = probesList[1][0];
                                    vs = probesList[1][1];
                                    ws = probesList[1][2];
                                    break;
                                case (2):
                                    us = probesList[2][0];
                                    vs = probesList[2][1];
                                    ws = probesList[2][2];
                                    break;
                                case (3):
                                    us = probesList[3][0];
                                    vs = probesList[3][1];
                                    ws = probesList[3][2];
                                    break;
                                case (4):
                                    us = probesList[4][0];
                                    vs = probesList[4][1];
                                    ws = probesList[4][2];
                                    break;
                                case (5):
                                    us = probesList[5][0];
                                    vs = probesList[5][1];
                                    ws = probesList[5][2];
                                    break;
                            }

                            // create the masters
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "AVG " + ss, true, true));
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "MIN " + ss, true, true));
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "MAX " + ss, true, true));                        
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Analog Temp[C]", true, true));                        
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Dig. Temp [C]", false, false));
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Dig. " + us, false, false));
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Dig. " + vs, false, false));
                            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Dig. " + ws, false, false));
                            headerCount++;
                        }

                        DateTime timestamp;
                        // assign values to all values
                        timestamp = dt;
                        // Average, minimum and maximum go to indexes 0 to 2, t1 to 3, and analog1
                        // to analog4 to 4 to 7.
                        detailedReport.Measures[0].AddValue(timestamp, avgVal);
                        detailedReport.Measures[1].AddValue(timestamp, minVal);
                        detailedReport.Measures[2].AddValue(timestamp, maxVal);
                        detailedReport.Measures[3].AddValue(timestamp, t1);
                        detailedReport.Measures[4].AddValue(timestamp, analog1);
                        detailedReport.Measures[5].AddValue(timestamp, analog2);
                        detailedReport.Measures[6].AddValue(timestamp, analog3);
                        detailedReport.Measures[7].AddValue(timestamp, analog4);

                    }
                }
            }
            // Built even when no record decoded, from a DetailedReport with no Measures.
            dailyReport = DailyReport.Build(detailedReport);
        }

        /// <summary>
        /// Reads a level logger file with no leading block. Each record is a 20-character
        /// timestamp, five floats and two single bytes (42 bytes when the characters take one byte
        /// each). Each float goes to the Measure created in the same position.
        /// </summary>
        public static void ReadLevel(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {

            int iter = 0;
            detailedReport = new DetailedReport();
            Site.Site = "USM Level";
            Site.Id = string.Empty;

            // All five Measures use Processors.Difference and are created before the file is
            // opened, so a missing or empty file still yields five empty Measures.
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Average Level[mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Average Volume", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Average Distance[m/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Average Weight Tonne", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Temperature [C]", true, true));

            if (File.Exists(path))
            {
                using (var fileData = new BinaryReader(File.Open(@path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (fileData.BaseStream.Position != fileData.BaseStream.Length)
                    {
                        string chars = String.Join("", fileData.ReadChars(20));
                        DateTime dt;
                        // Same recovery as in ReadPH: the next 20 characters are tried as a
                        // timestamp, and the fourth failure stops reading.
                        if (!DateTime.TryParse(chars, out dt))  // if data is not correct abort (current day)
                        {
                            iter++;
                            MessageBox.Show("Error Decoding data!!");
                            if (iter > 3)
                                break;
                            else
                                continue;
                        }

                        float AverageLevel = fileData.ReadSingle();
                        float AverageVolume = fileData.ReadSingle();
                        float AverageDistance = fileData.ReadSingle();
                        float AverageWeight = fileData.ReadSingle();
                        float Temperature = fileData.ReadSingle();
                        // The two trailing bytes are discarded. Without both reads, the next
                        // timestamp read would begin on these bytes.
                        fileData.ReadByte(); // just to get past an included error in the recordset  quality missing in the data record
                        fileData.ReadByte();



                        DateTime timestamp;
                        // assign values to all values
                        timestamp = dt;                    
                        // Values go to indexes 0 to 4 in the order they were read.
                        detailedReport.Measures[0].AddValue(timestamp, AverageLevel);
                        detailedReport.Measures[1].AddValue(timestamp, AverageVolume);
                        detailedReport.Measures[2].AddValue(timestamp, AverageDistance);
                        detailedReport.Measures[3].AddValue(timestamp, AverageWeight);
                        detailedReport.Measures[4].AddValue(timestamp, Temperature);

                    }
                }
            }

            dailyReport = DailyReport.Build(detailedReport);
        }

        /// <summary>
        /// Reads a flow logger file. Each record is a 20-character timestamp, six floats, a double
        /// totaliser, two floats and two discarded bytes, 62 bytes when the characters take one
        /// byte each.
        /// </summary>
        public static void ReadFlow(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            detailedReport = new DetailedReport();
            Site.Site = "USM Flow";
            int iter = 0;
            Site.Id = string.Empty;

            // The index order here matches the assignments below: flow average, maximum and
            // minimum, distance minimum and maximum, temperature, totaliser, then level minimum
            // and maximum.
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Flow AVG [l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Flow MAX [l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Flow MIN [l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Distance MIN [mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Distance MAX [mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Temperature [C]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Totaliser [m3]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Level MIN [mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Level MAX [mm]", true, true));

            if (File.Exists(path))
            {
                using (var fileData = new BinaryReader(File.Open(@path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (fileData.BaseStream.Position != fileData.BaseStream.Length)
                    {
                        string chars = String.Join("", fileData.ReadChars(20));
                        DateTime dt;
                        // Same recovery as in the other binary readers: the next 20 characters are
                        // tried, and the fourth failure stops reading.
                        if (!DateTime.TryParse(chars, out dt))  // if data is not correct abort (current day)
                        {
                            iter++;
                            MessageBox.Show("Error Decoding data!!");
                            if (iter > 3)
                                break;
                            else
                                continue;
                        }
                        float AVG = fileData.ReadSingle();
                        float MAXF = fileData.ReadSingle();
                        float MINF = fileData.ReadSingle();
                        float MINDist = fileData.ReadSingle();
                        float MAXDist = fileData.ReadSingle();
                        float t = fileData.ReadSingle();
                        // The totaliser takes eight bytes, unlike the four-byte floats around it,
                        // so the fields after it start four bytes later than they would after
                        // another float.
                        double Totaliser = fileData.ReadDouble();
                        float minLevel = fileData.ReadSingle();
                        float maxLevel = fileData.ReadSingle();
                        fileData.ReadByte(); // just to get past an included error in the recordset  quality missing in the data record
                        fileData.ReadByte();

                        // Each field goes to the index matching its read order, 0 to 8.
                        DateTime timestamp = dt;
                        detailedReport.Measures[0].AddValue(timestamp, AVG);
                        detailedReport.Measures[1].AddValue(timestamp, MAXF);
                        detailedReport.Measures[2].AddValue(timestamp, MINF);
                        detailedReport.Measures[3].AddValue(timestamp, MINDist);
                        detailedReport.Measures[4].AddValue(timestamp, MAXDist);
                        detailedReport.Measures[5].AddValue(timestamp, t);
                        detailedReport.Measures[6].AddValue(timestamp, Totaliser);
                        detailedReport.Measures[7].AddValue(timestamp, minLevel);
                        detailedReport.Measures[8].AddValue(timestamp, maxLevel);

                    }
                }
            }
            dailyReport = DailyReport.Build(detailedReport);
        }

        /// <summary>
        /// Reads an area-velocity logger file. Each record is a 21-character timestamp, one byte,
        /// three floats, two 16-bit depths, two floats, a double totaliser and a float temperature,
        /// with no trailing bytes (58 bytes when the characters take one byte each).
        /// </summary>
        public static void ReadAV(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            detailedReport = new DetailedReport();
            Site.Site = "USM AV";
            int iter = 0;
            Site.Id = string.Empty;

            // The Measure order differs from the field order in the file: totaliser is index 0 and
            // temperature index 8. Flow AVG is the only MinAvgMax measure here.
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Totaliser[m3]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Flow AVG[l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Flow MAX[l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Flow MIN[l/s]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Depth MIN[mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Depth MAX[mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "AV MIN[mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "AV MAX[mm]", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "Temperature [C]", true, true));


            if (File.Exists(path))
            {
                using (var fileData = new BinaryReader(File.Open(@path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (fileData.BaseStream.Position != fileData.BaseStream.Length)
                    {
                        // The timestamp here is 21 characters wide, one more than in the other
                        // binary readers. On a parse failure the next 21 characters are tried.
                        string chars = String.Join("", fileData.ReadChars(21));
                        DateTime dt;
                        if (!DateTime.TryParse(chars, out dt))  // if data is not correct abort (current day)
                        {
                            iter++;
                            MessageBox.Show("Error Decoding data!!");
                            if (iter > 3)
                                break;
                            else
                                continue;
                        }

                        // dosID is read to keep the position aligned and is not stored.
                        byte dosID = fileData.ReadByte();
                        float AVG = fileData.ReadSingle();
                        float MAXF = fileData.ReadSingle();
                        float MINF = fileData.ReadSingle();
                        // Depths are signed 16-bit values, so each lies between -32768 and 32767
                        // before it is added.
                        short MinDepth = fileData.ReadInt16();
                        short MaxDepth = fileData.ReadInt16();
                        float MinAV = fileData.ReadSingle();
                        float MaxAV = fileData.ReadSingle();
                        double Totaliser = fileData.ReadDouble();
                        float T = fileData.ReadSingle();

                        // The default DateTime is replaced at once by the parsed dt.
                        DateTime timestamp = new DateTime();
                        timestamp = dt;
                        // Values go by index, not by file order: the totaliser to 0, temperature
                        // to 8, and the remaining seven fields to 1 to 7 in the order they were
                        // read.
                        detailedReport.Measures[0].AddValue(timestamp, Totaliser);
                        detailedReport.Measures[8].AddValue(timestamp, T);
                        detailedReport.Measures[1].AddValue(timestamp, AVG);
                        detailedReport.Measures[2].AddValue(timestamp, MAXF);
                        detailedReport.Measures[3].AddValue(timestamp, MINF);
                        detailedReport.Measures[4].AddValue(timestamp, MinDepth);
                        detailedReport.Measures[5].AddValue(timestamp, MaxDepth);
                        detailedReport.Measures[6].AddValue(timestamp, MinAV);
                        detailedReport.Measures[7].AddValue(timestamp, MaxAV);

                    }
                }
            }
            // Built even when the file is missing, from nine empty Measures.
            dailyReport = DailyReport.Build(detailedReport);
        }

        /// <summary>
        /// Reads a UV254 logger file: a 256-byte block, then records of a 20-character timestamp,
        /// fifteen floats and four discarded bytes (84 bytes when the characters take one byte
        /// each).
        /// </summary>
        public static void ReadUV254(string path, out DetailedReport detailedReport, out DailyReport dailyReport)
        {
            detailedReport = new DetailedReport();

            Site.Site = "USM UV254";
            int iter = 0;
            Site.Id = string.Empty;

            // Each Measure here takes two labels, a group such as "UV" and a name such as "UVT".
            // The fifteen Measures are created in the same order as the floats in a record, so
            // float n goes to Measures[n].
            detailedReport.Measures.Add(new Measure(Processors.Difference, "PH", "probe minimum", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "PH", "probe average", true, true));
            detailedReport.Measures.Add(new Measure(Processors.Difference, "PH", "probe maximum", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Temperature", "mBus Temperature", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Temperature", "probe Temperature", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Surrogate", "COD", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Surrogate", "BOD", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Surrogate", "TOC", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "Surrogate", "DOC", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "UV", "UVT", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "UV", "UVA", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "UV", "IRT", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "UV", "IRA", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "TSS", "TSS", true, true));
            detailedReport.Measures.Add(new Measure(Processors.MinAvgMax, "TSS", "Turb", true, true));

            bool first = false;
            if (File.Exists(path))
            {

                using (var fileData = new BinaryReader(File.Open(@path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {

                    while (fileData.BaseStream.Position != fileData.BaseStream.Length)
                    {
                        // The 256-byte skip runs once, before the first timestamp, guarded by
                        // first.
                        if (!first)
                        {
                            fileData.ReadBytes(256);
                            first = true;
                        }
                        string chars = String.Join("", fileData.ReadChars(20));
                        DateTime dt;
                        // As in ReadPH, each failure shows a message and the next 20 characters
                        // are tried, until the fourth failure stops reading.
                        if (!DateTime.TryParse(chars, out dt))  // if data is not correct abort (current day)
                        {
                            iter++;
                            MessageBox.Show("Error Decoding data!!");
                            if (iter > 3)
                                break;
                            else
                                continue;
                        }

                        // Read order: probe minimum, average and maximum, two temperatures, four
                        // surrogates, four UV values, then TSS and turbidity.
                        float probeMinimum = fileData.ReadSingle();
                        float probeAverage = fileData.ReadSingle();
                        float probeMaximum = fileData.ReadSingle();
                        float mBusTemperature = fileData.ReadSingle();
                        float probeTemperature = fileData.ReadSingle();
                        float cod = fileData.ReadSingle();
                        float bod = fileData.ReadSingle();
                        float toc = fileData.ReadSingle();
                        float doc = fileData.ReadSingle();
                        float uvt = fileData.ReadSingle();
                        float uva = fileData.ReadSingle();
                        float irt = fileData.ReadSingle();
                        float ira = fileData.ReadSingle();
                        float tss = fileData.ReadSingle();
                        float turb = fileData.ReadSingle();
                        // Four single bytes end each record, and all four are discarded so the
                        // next read starts on a timestamp.
                        fileData.ReadByte(); // just to get past an included error in the recordset  quality missing in the data record
                        fileData.ReadByte();
                        fileData.ReadByte(); // just to get past an included error in the recordset  quality missing in the data record
                        fileData.ReadByte();


                        DateTime timestamp;
                        timestamp = dt;
                        // The fifteen floats go to indexes 0 to 14 in the order they were read.
                        detailedReport.Measures[0].AddValue(timestamp, probeMinimum);
                        detailedReport.Measures[1].AddValue(timestamp, probeAverage);
                        detailedReport.Measures[2].AddValue(timestamp, probeMaximum);
                        detailedReport.Measures[3].AddValue(timestamp, mBusTemperature);
                        detailedReport.Measures[4].AddValue(timestamp, probeTemperature);
                        detailedReport.Measures[5].AddValue(timestamp, cod);
                        detailedReport.Measures[6].AddValue(timestamp, bod);
                        detailedReport.Measures[7].AddValue(timestamp, toc);
                        detailedReport.Measures[8].AddValue(timestamp, doc);
                        detailedReport.Measures[9].AddValue(timestamp, uvt);
                        detailedReport.Measures[10].AddValue(timestamp, uva);
                        detailedReport.Measures[11].AddValue(timestamp, irt);
                        detailedReport.Measures[12].AddValue(timestamp, ira);
                        detailedReport.Measures[13].AddValue(timestamp, tss);
                        detailedReport.Measures[14].AddValue(timestamp, turb);

                    }
                }
            }
            // Built even when the file is missing, from fifteen empty Measures.
            dailyReport = DailyReport.Build(detailedReport);
        }
    }
}
