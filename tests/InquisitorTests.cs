/*
 * Tests that write small log files into a temporary folder, read them through Reader.ReadFiles and
 * check the detected FileType together with one value at one time. Other tests cover merging of
 * files, reading on a comma-decimal culture, the running difference, unit conversions, the Report
 * controls' rows, range and licence cut-off, and the licence file. Configuration.Site is a shared
 * static that reading can rewrite, so each test that reads sets it first. The fixture files have
 * fixed names, so a rerun overwrites them.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Inquisitor10.License;
using Inquisitor10.ReadFile;
using CODE_DATA = Inquisitor10.ReadFile.UsiFlow.CODE_DATA;
using HEADER = Inquisitor10.ReadFile.UsiFlow.HEADER;
using Inquisitor10.Settings;
using InquisitorV8;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Inquisitor8.FileV82;
using NORROTIA.USI.Flow;

namespace Inquisitor10
{
    /// <summary>
    /// Inquisitor10's jobs: each log format read as the program reads it, files merged, the daily
    /// and detailed views with their range and licence limit, and the licence file.
    /// </summary>
    [TestClass]
    public class InquisitorTests
    {
        /// <summary>
        /// Set once in Initialize, before any test runs; every fixture file is written under it.
        /// </summary>
        private static string dir;
        private static readonly DateTime Day1 = new DateTime(2015, 1, 1);

        [ClassInitialize]
        public static void Initialize(TestContext context)
        {
            // CreateDirectory does nothing when the folder already exists, so reruns reuse it.
            dir = Path.Combine(Path.GetTempPath(), "InquisitorTests");
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Reads the files as Form1 does; checks the type and the value of one measure at one time.
        /// </summary>
        private static DetailedReport Read(FileType type, string title, int hours, double value, params string[] paths)
        {
            // Reset on every read, because reading an .inq file rewrites the site, as
            // InqFileRoundTripsWithItsSettings checks.
            Configuration.Site = new ConfigurationSite("testSite", "testId");
            DetailedReport detailed;
            DailyReport daily;
            DeviceSettings settings;
            // Only the detected type and the detailed report are checked; the daily report and
            // settings are ignored here.
            Assert.AreEqual(type, Reader.ReadFiles(paths, out detailed, out daily, out settings));
            // The tolerance of 1e-4 covers values that were stored as floats, and the title is
            // given as the failure message.
            Assert.AreEqual(value, detailed.GetMeasureByTitle(title).Values[Day1.AddHours(hours)], 1e-4, title);
            return detailed;
        }

        private static string Text(string name, params string[] lines)
        {
            var path = Path.Combine(dir, name);
            // WriteAllLines overwrites an existing file and ends each line with a newline.
            File.WriteAllLines(path, lines);
            return path;
        }

        private static string Binary(string name, Action<BinaryWriter> write)
        {
            var path = Path.Combine(dir, name);
            // The writer is disposed before the path is returned, so the bytes are on disk when
            // the reader opens the file.
            using (var writer = new BinaryWriter(File.Create(path)))
                write(writer);
            return path;
        }

        [TestMethod]
        public void TextLogsAreKnownByTheirFirstLine()
        {
            // Each case gives the first lines the reader recognises, then data rows. For example,
            // the USI-EV row "2015-01-01 00:00:00;1.5;200" under "Time;Flow;Level" gives Level 200
            // at hour 0.
            Read(FileType.UsiGarbeNix, "   4-20mA In2 MagFlow : Totaliser Net", 24, 300, Text("g.txt", ReadFile.GarbeNix.Reader.FirstLine,
                "2015-01-01 00:00:00,1,100,0,100,2,200,0,200,350", "2015-01-02 00:00:00,3,150,0,150,4,300,0,300,351"));
            Read(FileType.UsiMagflowLogger, "Totaliser", 8, 125, Text("m.txt", "USI-MagFlowLogger", "SiteName=S", "SiteId=1", "StartData",
                "Date,Flow,Totaliser", "2015-01-01 00:00,1.5,100", "2015-01-01 08:00,2.5,125"));
            Read(FileType.UsiLevel, "Sensor 2: Level", 0, 2.5, Text("l.txt", "USI-Level", "SiteName=S", "StartData", "Index,Date",
                "1,2015-01-01T00:00:00,2500,1500,10000,12000,15.5"));
            Read(FileType.UsiEV, "Level", 0, 200, Text("e.txt", "USI-EV", "Time;Flow;Level", "2015-01-01 00:00:00;1.5;200"));
        }

        [TestMethod]
        public void FileWithoutExtensionOpensTheMainForm()
        {
            // The file has no extension, so its type is known only from its content; the window
            // title takes the site name from the SiteName=S line.
            var path = Text("magflow", "USI-MagFlowLogger", "SiteName=S", "StartData", "Date,Flow", "2015-01-01 00:00,1.5");
            using (var form = new Form1(new LicenseSettings(), path))
                Assert.AreEqual("Inquisitor11 - Site: S", form.Text);
        }

        [TestMethod]
        public void LaterMagFlowHeaderKeepsValuesWithTheirColumns()
        {
            // The second header inserts Level before Totaliser. Reading 125 at hour 8 shows that
            // the later row is split by its own header and not by the first one.
            Read(FileType.UsiMagflowLogger, "Totaliser", 8, 125, Text("m2.txt", "USI-MagFlowLogger", "StartData",
                "Date,Flow,Totaliser", "2015-01-01 00:00,1.5,100", "Date,Flow,Level,Totaliser", "2015-01-01 08:00,2.5,3,125"));
        }

        [TestMethod]
        public void DotDecimalsAndOneDotVersionsAreReadOnACommaCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // fr-FR uses a comma as the decimal separator, so "15.5" and "2.3" must be parsed
            // independently of the current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Read(FileType.UsiLevel, "Sensor 2: Temperature", 0, 15.5, Text("l2.txt", "USI-Level", "StartData",
                    "1,2015-01-01T00:00:00,2500,1500,10000,12000,15.5"));
                Assert.AreEqual(2.3f, new HEADER("USI Flow", "2.3", "Site", "42").VersionFloat);
            }
            finally
            {
                // Restored in finally so that a failing assert does not leave later tests running
                // on the French culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [TestMethod]
        public void OneReadingADayGivesTheChangeFromThePreviousEnd()
        {
            var report = new SummaryReportDifference();
            report.Add(Day1, 100);
            report.Add(Day1.AddDays(1), 130);
            // Worked example: 100 on Day1 and then 130 a day later give 130 - 100 = 30, keyed by
            // the second day.
            Assert.AreEqual(30, report.Difference[Day1.AddDays(1)]);
        }

        [TestMethod]
        public void FilesOfOneTypeMergeAndOthersAreDropped()
        {
            var first = Text("a.csv", "Time;Flow", "2015-01-01 00:00:00;1.5");
            var second = Text("b.csv", "Time;Flow;Level", "2015-01-02 00:00:00;2.5;7");
            var other = Text("c.txt", "USI-MagFlowLogger", "StartData", "Date,Flow", "2015-01-03 00:00,9");
            // The two CSVs are both USI-EV and merge: Flow gets 1.5 at hour 0 and 2.5 at hour 24,
            // and Level comes from the second file. The MagFlow file is of another type, so its
            // Flow 9 is dropped and Flow keeps two values.
            var detailed = Read(FileType.UsiEV, "Flow", 24, 2.5, first, second, other);
            CollectionAssert.AreEqual(new[] { "Flow", "Level" }, detailed.Measures.Select(m => m.Title).ToArray());
            Assert.AreEqual(2, detailed.Measures[0].Values.Count);
        }

        [TestMethod]
        public void BinaryLogsAreKnownByTheirExtension()
        {
            // BinaryWriter.Write(string) writes a length prefix before the text, while the record
            // times below are written as char arrays, which have no prefix.
            Read(FileType.UsiFenbedex, "Flow L/s", 0, 1.5, Binary("f.emd", w => { w.Write('h'); w.Write("header"); w.Write('d'); w.Write("1501010000,100,1500,7.0,7.1"); }));
            Read(FileType.UsiFlow, "Totaliser", 0, 12, Binary("u.ufd", WriteUfd));
            // The pH record holds min, max, avg: each goes to its own measure.
            var ph = Read(FileType.UsmPH, "MAX [pH]", 0, 8, Binary("1234.usp", w =>
            {
                // 256 bytes of zeros stand before the first record.
                w.Write(new byte[256]); w.Write("2015-01-01 00:00:00 ".ToCharArray());
                // The array is float[], so the integer literals are also written as 4-byte floats;
                // 6, 8 and 7 give MIN 6, MAX 8 and AVG 7.
                foreach (var v in new[] { 6f, 8f, 7f, 15, 16, 1, 2, 3 }) w.Write(v);
                w.Write(new byte[] { 1, 1, 0 });
            }));
            Assert.AreEqual(7, ph.GetMeasureByTitle("AVG [pH]").Values[Day1]);
            Read(FileType.UsmLevel, "Temperature [C]", 0, 14, Binary("1234.usl", w =>
            {
                w.Write("2015-01-01 00:00:00 ".ToCharArray());
                // float[] again: five 4-byte floats, and Temperature is checked as 14, the last of
                // them.
                foreach (var v in new[] { 1000f, 50, 2000, 3, 14 }) w.Write(v);
                w.Write((short)0);
            }));
            Read(FileType.UsmFlow, "Totaliser [m3]", 0, 1000, Binary("1234.usf", w =>
            {
                w.Write("2015-01-01 00:00:00 ".ToCharArray());
                foreach (var v in new[] { 5f, 7, 3, 100, 200, 12 }) w.Write(v);
                // 1000.0 is written as an 8-byte double and is checked as Totaliser 1000.
                w.Write(1000.0); w.Write(300f); w.Write(400f); w.Write((short)0);
            }));
            Read(FileType.UsmAV, "Depth MAX[mm]", 0, 200, Binary("1234.usv", w =>
            {
                // This record's time has two trailing spaces and is followed by one byte, so its
                // layout differs from the other USM records.
                w.Write("2015-01-01 00:00:00  ".ToCharArray()); w.Write((byte)1);
                w.Write(5f); w.Write(7f); w.Write(3f); w.Write((short)100); w.Write((short)200);
                w.Write(0.5f); w.Write(0.9f); w.Write(500.0); w.Write(11f);
            }));
            Read(FileType.UsmUV254, "Turb", 0, 15, Binary("uv.usc", w =>
            {
                w.Write(new byte[256]); w.Write("2015-01-01 00:00:00 ".ToCharArray());
                // Fifteen floats with the values 1 to 15; Turb is checked as 15, the last one. The
                // final Write(0) adds a 4-byte int.
                for (int i = 1; i <= 15; i++) w.Write((float)i);
                w.Write(0);
            }));
        }

        private static void WriteUfd(BinaryWriter w)
        {
            // Shared by two tests: one reads its Totaliser value, the other places a conf.xml
            // beside it.
            new HEADER("USI Flow", "1.0.0", "Site", "42").Write(w);
            w.Write('d'); w.Write(-1L); w.Write("150101000000"); w.Write(12000.0); w.Write(1); w.Write((byte)CODE_DATA.Flow); w.Write(5.5f);
        }

        [TestMethod]
        public void UfdTakesTheSettingsOfTheConfXmlBesideIt()
        {
            Directory.CreateDirectory(Path.Combine(dir, "ufd"));
            var path = Binary(Path.Combine("ufd", "u.ufd"), WriteUfd);
            // Loading from a path that was never written still yields a ConfigurationFlow with
            // alarms. The test edits it and saves it as conf.xml in the .ufd's folder.
            var conf = ConfigurationFlow.LoadXML(Path.Combine(dir, "none.xml"));
            conf.Alarms[0].SmsEnabled = true;
            using (var writer = new StreamWriter(Path.Combine(dir, "ufd", "conf.xml")))
                new XmlSerializer(typeof(ConfigurationFlow)).Serialize(writer, conf);

            DeviceSettings settings;
            DetailedReport detailed;
            DailyReport daily;
            // Set to an empty site so that no name left by an earlier test remains.
            Configuration.Site = new ConfigurationSite("", "");
            Reader.ReadFiles(new[] { path }, out detailed, out daily, out settings);
            // Trim removes the padding around each title; the two inner spaces of "pH Internal  :
            // Status" are kept.
            var inputs = settings.Categories.Single(c => c.Title == "Inputs").Parameters.Select(p => p.Title.Trim()).ToArray();
            CollectionAssert.AreEqual(new[] { "pH Internal  : Status", "4-20mA Port 1: Status", "4-20mA Port 2: Status", "4-20mA Port 3: Status" }, inputs);
            Assert.AreEqual("Alarm 1 status", settings.Categories.Single(c => c.Title == "Alarms").Parameters[0].Title.Trim());
        }

        [TestMethod]
        public void InqFileRoundTripsWithItsSettings()
        {
            var site = new SiteV82 { Name = "Aqua", SiteID = "8" };
            site.ArrayData.Add(new AqlData(Day1, 2.5f, 7f, 14f, 1000f));
            site.AqlHeader.WeirSetup = new DeviceSetup { DeviceType = DeviceType.RectFlume, Units = DeviceUnits.CubicMetrePerDay };
            var path = Path.Combine(dir, "a.inq");
            // Written with the program's own serialiser, so the read below exercises both
            // directions.
            new SerializationTools(path).Serialisation(site);

            DeviceSettings settings;
            DetailedReport detailed;
            DailyReport daily;
            Configuration.Site = new ConfigurationSite("", "");
            Assert.AreEqual(FileType.Aqualogger, Reader.ReadFiles(new[] { path }, out detailed, out daily, out settings));
            Assert.AreEqual(2.5, detailed.GetMeasureByTitle("Flow").Values[Day1]);
            // Reading the file sets the shared site: Name "Aqua" and SiteID "8" give "Aqua 8".
            Assert.AreEqual("Aqua 8", Configuration.Site.SiteFullName);
            var device = settings.Categories.Single(c => c.Title == "Primary Device").Parameters.Select(p => p.ToString()).ToList();
            // Settings are compared by their ToString output, so a new Setting with the same title
            // and text matches.
            CollectionAssert.Contains(device, new Setting("Device", "Rectangular Flume").ToString());
            CollectionAssert.Contains(device, new Setting("Units", "m3/day").ToString());

            // A file of another type is refused before an object of that type is built.
            var other = Path.Combine(dir, "other.inq");
            using (var stream = File.Create(other))
                new BinaryFormatter().Serialize(stream, new NoSite());
            Assert.ThrowsException<FormatException>(() => new SerializationTools(other).Deserialisation());
            // OnDeserialized runs only after an object has been built, so Built staying false
            // shows that the stream was refused first.
            Assert.IsFalse(NoSite.Built);
        }

        /// <summary>
        /// A type that no site file holds; it records whether a read has built it.
        /// </summary>
        [Serializable]
        public class NoSite
        {
            /// <summary>
            /// Static so the test can read it without an instance; nothing resets it.
            /// </summary>
            public static bool Built;

            [OnDeserialized]
            private void OnBuilt(StreamingContext context)
            {
                Built = true;
            }
        }

        [TestMethod]
        public void FeetAndTonsConvert()
        {
            var site = new SiteV82();
            // 1 ft is 0.3048 m, and times 1000 gives 304.8 mm.
            Assert.AreEqual(0.3048, site.FcConversionRate("ft", "m"));
            Assert.AreEqual(304.8, site.FcConversionRate("ft", "mm"));
            Assert.AreEqual(1.102, site.FcConversionRate("T", "usT"));
            Assert.AreEqual(0.9072, site.FcConversionRate("usT", "T"));
        }

        [TestMethod]
        public void FlowRatesConvertBetweenEveryPair()
        {
            var site = new SiteV82();
            Assert.AreEqual(0.001, site.FcConversionRateFlow("L/s", "m3/s"), 1e-9);
            // Worked example: 1 L/s is 0.001 m3/s, which times 3600 s gives 3.6 m3/hour and times
            // 86400 gives 86.4 m3/day.
            Assert.AreEqual(3.6, site.FcConversionRateFlow("L/s", "m3/hour"), 1e-9);
            Assert.AreEqual(15.850, site.FcConversionRateFlow("L/s", "GPM"), 1e-3);
            Assert.AreEqual(86400, site.FcConversionRateFlow("m3/s", "m3/day"), 1e-6);
            Assert.AreEqual(227.12, site.FcConversionRateFlow("GPS", "L/min"), 1e-2);
            Assert.AreEqual(0.26417, site.FcConversionRateFlow("L/min", "GPM"), 1e-5);
            // 1 L/min is one sixtieth of 1 L/s.
            Assert.AreEqual(1 / 60.0, site.FcConversionRateFlow("L/min", "L/s"), 1e-9);
        }

        /// <summary>
        /// Two values a day over three days: the daily rows, the columns a measure hides, the date
        /// range and the expiry of the licence.
        /// </summary>
        [TestMethod]
        public void ReportsShowTheRangeAndNothingAfterAnExpiredLicence()
        {
            var detailed = new DetailedReport();
            var flow = new Measure(Processors.MinAvgMax, "Flow", true, true);
            var total = new Measure(Processors.Difference, "Totaliser", true, false);
            // Six readings 12 hours apart: Flow 0 to 5 and Totaliser 100 to 150, two per day over
            // three days.
            for (int i = 0; i < 6; i++)
            {
                flow.AddValue(Day1.AddHours(12 * i), i);
                total.AddValue(Day1.AddHours(12 * i), 100 + 10 * i);
            }
            detailed.Measures.AddRange(new[] { flow, total });
            var groups = new[] { "Flow", "Totaliser" };
            // The last second of the third day, so the range covers exactly three days.
            var end = Day1.AddDays(3).AddSeconds(-1);

            using (var form = new Form())
            {
                var daily = new Report();
                var report = new Report();
                form.Controls.AddRange(new Control[] { daily, report });
                report.BuildGroupList(detailed);
                daily.AssignReport(DailyReport.Build(detailed), groups, Day1, end);
                report.AssignReport(detailed, groups, Day1, end);

                var grid = daily.GetDataGridView();
                Assert.AreEqual(3, grid.Rows.Count);
                // Day two holds hours 24 and 36. Flow 2 and 3 give 2, 2.5 and 3. Totaliser 120 and
                // 130 give 120, 130 and 20, the change from the first day's last value of 110.
                CollectionAssert.AreEqual(new object[] { 2.0, 2.5, 3.0, 120.0, 130.0, 20.0 },
                    Enumerable.Range(1, 6).Select(c => grid.Rows[1].Cells[c].Value).ToArray());
                daily.ChangeColumnVisibility("Flow", false);
                // Hiding Flow's three columns leaves the first column and Totaliser's three
                // visible.
                Assert.AreEqual(4, grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible));

                report.SetDateRange(Day1.AddDays(1), Day1.AddDays(2).AddSeconds(-1));
                // The range covers day two only, with two 12-hour readings, so the detailed grid
                // has 2 rows.
                Assert.AreEqual(2, report.GetDataGridView().Rows.Count);

                var expired = new LicenseSettings { ExpiryDate = Day1.AddHours(30) };
                report.SetDateRange(Day1, end);
                report.SetLicense(expired);
                daily.SetLicense(expired);
                // With expiry at hour 30, the detailed grid keeps the readings at hours 0, 12 and
                // 24, while the daily grid keeps one row.
                Assert.AreEqual(3, report.GetDataGridView().Rows.Count);
                Assert.AreEqual(1, grid.Rows.Count);
            }
        }

        /// <summary>
        /// The program runs only when the licence read is not of type None; it warns when the
        /// licence is about to expire or has expired. A missing file gives the default licence.
        /// </summary>
        [TestMethod]
        public void LicenceFileGivesTypeAndStatus()
        {
            var path = Path.Combine(dir, "test.license");
            LicenseFile.Generate(new LicenseSettings { LicenseeName = "Test", ExpiryDate = Day1 }, path);
            var expired = LicenseFile.ReadLicenseFile(path);
            Assert.AreEqual("Test", expired.LicenseeName);
            // An expiry on Day1 is long past, so the status is Expired; ten days ahead counts as
            // AboutToExpire and two months ahead as Valid.
            Assert.AreEqual(LicenseStatus.Expired, expired.GetLicenseStatus());

            LicenseFile.Generate(new LicenseSettings { LicenseType = LicenseTypes.None }, path);
            // A type of None round-trips through the file, which is the type that stops the
            // program from running.
            Assert.AreEqual(LicenseTypes.None, LicenseFile.ReadLicenseFile(path).LicenseType);

            Assert.AreEqual(LicenseStatus.AboutToExpire, new LicenseSettings { ExpiryDate = DateTime.Now.AddDays(10) }.GetLicenseStatus());
            Assert.AreEqual(LicenseStatus.Valid, new LicenseSettings { ExpiryDate = DateTime.Now.AddMonths(2) }.GetLicenseStatus());
            Assert.AreEqual("NotLicensed", LicenseFile.ReadLicenseFile(Path.Combine(dir, "missing.license")).LicenseeName);
        }
    }
}
