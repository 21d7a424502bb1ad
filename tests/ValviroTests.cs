/*
 * Tests save a three-day site file, read it back through Reader, and feed the parsed parts into a
 * report and a graph control before writing the VALVIRO service report to a PDF whose page count
 * and comment text are checked. A second test opens the Aqualogger header editor twice on one
 * settings object. The first pass checks that Save keeps loaded values and applies an edit. The
 * second checks that a non-numeric field raises one confirmation prompt, which a UI-thread timer
 * answers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Inquisitor10.ReadFile;
using Inquisitor10.Settings;
using Inquisitor10.VALVIRO;
using Inquisitor10.VALVIRO.Aqualogger;
using InquisitorV8;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using NORROTIA.Inquisitor8.FileV82;
using PdfSharp.Pdf.IO;

namespace Inquisitor10
{
    /// <summary>
    /// The VALVIRO service report and the Aqualogger settings editor.
    /// </summary>
    [TestClass]
    public class ValviroTests
    {
        /// <summary>
        /// Every numeric field is nonzero, so saving this header untouched raises no zero-value
        /// prompt; each call builds new objects, giving two equal but separate headers.
        /// </summary>
        private static AqlHeader Header()
        {
            var header = new AqlHeader { Offset = 0.12f, Blanking = 0.35f, TempModeManual = true, Temperature = 12.5f, SoundVelocity = 343, Totaliser = 100, TwentymA = 500, LogInterval = 15, ReportInterval = 24, ReportTime = 8, ReportDay = 3, PhScaler = 1.02f, PhOffset = 0.05f };
            header.WeirSetup = new DeviceSetup { DeviceType = DeviceType.RectFlume, Units = DeviceUnits.CubicMetrePerHour, MaxFlow = 450, NoFlow = 1200, Param1 = 300, Param2 = 600, Param3 = 900 };
            header.Relay1 = new RelaySetup { Status = RelayStatus.Sampler, At = 5, On = 1, Off = 1 };
            header.Relay2 = new RelaySetup { Status = RelayStatus.FlowHigh, At = 1, On = 300, Off = 200 };
            header.Relay3 = new RelaySetup { Status = RelayStatus.PhLow, At = 1, On = 6.5f, Off = 7 };
            header.Relay4 = new RelaySetup { Status = RelayStatus.Disabled, At = 1, On = 1, Off = 1 };
            return header;
        }

        /// <summary>
        /// An .inq file read as Form1 reads it gives the cover page, the comments, the settings, the
        /// daily report (12 columns: two sheets) and the graphs. A comment longer than a page goes on
        /// over the next, each line once.
        /// </summary>
        [TestMethod]
        public void ServiceReportHoldsEveryPart()
        {
            var dir = Path.Combine(Path.GetTempPath(), "ValviroTests");
            Directory.CreateDirectory(dir);
            var site = new SiteV82 { Name = "Harbour", SiteID = "17" };
            // 72 hourly records from 1 January 2015 span three days; the second value cycles 2 to
            // 6 through i % 5 and the last rises from 100 to 171.
            for (int i = 0; i < 72; i++)
                site.ArrayData.Add(new AqlData(new DateTime(2015, 1, 1).AddHours(i), 2 + i % 5, 7, 14, 100 + i));
            var path = Path.Combine(dir, "site.inq");
            new SerializationTools(path).Serialisation(site);

            // Configuration is reached through static members, so the site and file set here are
            // process-wide state for the read below.
            Configuration.Site = new ConfigurationSite("", "");
            Configuration.Initialize(path);
            DetailedReport detailed;
            DailyReport daily;
            DeviceSettings settings;
            var type = Reader.ReadFiles(new[] { path }, out detailed, out daily, out settings);
            using (var form = new Form())
            {
                var report = new Report();
                var graph = new Graph();
                form.Controls.AddRange(new Control[] { report, graph });
                var titles = new[] { "Totaliser", "Flow", "pH", "Temperature" };
                report.BuildGroupList(detailed);
                // MinValue to MaxValue puts no date limit on the daily table, while the graph runs
                // from 1 to 4 January, which still covers the last record at 23:00 on 3 January.
                report.AssignReport(daily, titles, DateTime.MinValue, DateTime.MaxValue);
                graph.AssignReport(detailed, titles, new DateTime(2015, 1, 1), new DateTime(2015, 1, 4));

                var pdf = Path.Combine(dir, "report.pdf");
                // Eighty numbered lines make one comment longer than a page, the case the text
                // check below targets.
                var steps = Enumerable.Range(1, 80).Select(n => "step " + n).ToArray();
                using (var valviro = new ConfigureValviroReport(type, report, graph, settings))
                {
                    // WinForms PerformClick only raises Click on a control that can be selected,
                    // which needs a visible form, so the dialog is shown first.
                    valviro.Show();
                    valviro.Controls.Find("tbTitle", true)[0].Text = "Pump";
                    valviro.Controls.Find("tbComment", true)[0].Text = string.Join("\r\n", steps);
                    ((Button)valviro.Controls.Find("btAddComment", true)[0]).PerformClick();
                    valviro.WriteServiceReport(pdf);
                }
                using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                {
                    // The expected count covers every part, including the daily report on two
                    // sheets and a comment spread over more than one page, so changing page breaks
                    // in any part changes it.
                    Assert.AreEqual(7, document.PageCount);
                }
                var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
                // Only extracted lines starting with a step label are kept; requiring all 80 in
                // order fails if a line is lost or printed twice at the page break.
                CollectionAssert.AreEqual(steps, pdftotext.StandardOutput.ReadToEnd().Split('\n').Where(l => l.StartsWith("step ")).ToArray());
            }
        }

        /// <summary>
        /// Saving untouched fields keeps every setting; an edited field reaches the settings shown
        /// in the report. A zero or empty field would ask for confirmation, so the test ends at its
        /// timeout if one is left empty. Text that is no number asks too, and Yes saves it as 0.
        /// </summary>
        [TestMethod]
        [Timeout(30000)]
        public void EnterHeaderSavesWhatItLoads()
        {
            // The editor is given this settings object, and the assertions below read its Header
            // after the form is disposed.
            var settings = new DeviceSettingsAqualogger { Header = Header() };
            using (var form = new EnterHeader(settings))
            {
                form.Show();
                Assert.IsFalse(((CheckBox)form.Controls.Find("chTempAuto", true)[0]).Checked);
                form.Controls.Find("tbDeviceMaxFlow", true)[0].Text = 475f.ToString();
                ((Button)form.Controls.Find("btSave", true)[0]).PerformClick();
            }

            var expected = Header();
            var saved = settings.Header;
            Assert.AreEqual(expected.Blanking, saved.Blanking);
            Assert.AreEqual(expected.TempModeManual, saved.TempModeManual);
            Assert.AreEqual(expected.WeirSetup.DeviceType, saved.WeirSetup.DeviceType);
            Assert.AreEqual(expected.WeirSetup.Units, saved.WeirSetup.Units);
            // The expected header is a fresh Header(), not the saved objects, so this comparison
            // passes only if RelaySetup equality compares values.
            CollectionAssert.AreEqual(new[] { expected.Relay1, expected.Relay2, expected.Relay3, expected.Relay4 },
                new[] { saved.Relay1, saved.Relay2, saved.Relay3, saved.Relay4 });
            Assert.AreEqual(475f, saved.WeirSetup.MaxFlow);
            // The edit must also reach the report text, where the second category lists the
            // maximum flow as a height in millimetres.
            CollectionAssert.Contains(settings.Categories[1].Parameters.ConvertAll(p => p.ToString()), "Max Flow Height: 475mm");

            int prompts = 0;
            using (var form = new EnterHeader(settings))
            using (var timer = new Timer { Interval = 100 })
            {
                // A WinForms timer ticks on the UI thread, which keeps pumping messages inside a
                // modal prompt, and setting DialogResult on a modal form closes it with that
                // result.
                timer.Tick += (s, e) =>
                {
                    // The list is copied first because answering a prompt closes it and changes
                    // OpenForms during the loop.
                    foreach (Form prompt in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Text == "Information").ToList())
                    {
                        prompts++;
                        prompt.DialogResult = DialogResult.Yes;
                    }
                };
                timer.Start();
                form.Show();
                // Every other field still holds a nonzero value from the first save, so this text
                // is the only cause of a prompt, and answering Yes must store 0.
                form.Controls.Find("tbBlanking", true)[0].Text = "a few";
                ((Button)form.Controls.Find("btSave", true)[0]).PerformClick();
            }
            Assert.AreEqual(1, prompts);
            Assert.AreEqual(0f, settings.Header.Blanking);
        }
    }
}
