/*
 * Builds the main window from one or more logger files. The constructor reads the files into a
 * detailed report, a daily report and device settings, derives group and item title lists, and
 * bounds the date pickers by the first data date and the load time. It then hands the data to the
 * two report views and the graph. ApplyDateRange pushes the picked range into all three views, and
 * ModifyLicense spreads a license to them and offers a replacement when it is expiring or expired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Inquisitor10.License;
using System.Threading;

namespace Inquisitor10
{
    /// <summary>
    /// The main form
    /// </summary>
	public partial class Form1 : Form
	{

        /// <summary>
        /// The detailed report
        /// </summary>
		DetailedReport detailedReport;
        /// <summary>
        /// The daily report
        /// </summary>
		DailyReport dailyReport;

        /// <summary>
        /// The device settings
        /// </summary>
        Settings.DeviceSettings deviceSettings;

        /// <summary>
        /// The type of the file that was read
        /// </summary>
        ReadFile.FileType fileType;

        /// <summary>
        /// Initializes a new instance of the <see cref="Form1"/> class.
        /// </summary>
        /// <param name="license">The license.</param>
        /// <param name="filePath">The file path.</param>
        public Form1(LicenseSettings license, params string[] filePath)
		{
            DateTime openTime = DateTime.Now;
            
            // The splash screen stays open for the whole constructor and is closed at its end,
            // after the license is applied.
            SplashScreen.SplashScreenManager.Starts("Inquisitor loading");
            int val = 16;
            InitializeComponent();

            string co2title = "";

            //Configuration
            Configuration.Site = new ConfigurationSite("testSite", "testId");
            // filePath[0] is read without a check; Program only builds this form when at least one
            // path is given.
            Configuration.Initialize(filePath[0]);

            //Some default
            string[] temp = filePath[0].Split('\\', '/');
            // The name is split on both separators, so the last element is the file name, and then
            // on dots. For "1234log.usp", typeFile is ["1234log", "usp"]. The extension test below
            // reads only typeFile[1], the part after the first dot.
            string[] typeFile = temp[temp.Length - 1].Split('.');

            SplashScreen.SplashScreenManager.Progress(val, "Reading file...");

            // Fills both reports and the device settings through out parameters; everything below
            // reads them.
            fileType = ReadFile.Reader.ReadFiles(filePath, out this.detailedReport, out this.dailyReport,out deviceSettings);

            SplashScreen.SplashScreenManager.Progress(val, "Processing data...");

            // Items get every measure title, for the graph. Groups get each group title once, in
            // first-seen order, while a measure with no group title adds its own title unchecked.
            // For measures A (no group), B and C (group G), groups is [A, G] and items is [A, B,
            // C].
            var groups = new List<string>();
			var items = new List<string>();
			
			foreach (var item in detailedReport.Measures)
			{
				items.Add(item.Title);
				
				if (item.GroupTitle == "")
				{
					groups.Add(item.Title);
				}
				else
				{
					bool isthere = false;
					foreach (string group in groups)
					{
						if (group == item.GroupTitle)
						{
							isthere = true;
						}
					}
					if (isthere == false)
					{
						groups.Add(item.GroupTitle);
					}
				}
				
			}
            
            //Load information to the reports and to the graph
            //Data Start and Data End need to be done before the load information to the reports and to the graph

			DateTime firstDataDate;
			// Values is sorted by date, so the first key of the first measure is taken as the
			// earliest reading; with no measures or no values the indexing throws and the fixed
			// fallback date is used.
			try
			{
				firstDataDate = detailedReport.Measures[0].Values.Keys[0];
			}
			catch
			{
				firstDataDate = new DateTime(2000, 1, 1);
			}

			DateTime now = DateTime.Now;

			dtEnd.Value = now;
			dtStart.Value = firstDataDate;

			// Both pickers are limited to the span from the first data date to the moment of
			// loading.
			dtStart.MinDate = dtEnd.MinDate = firstDataDate;
			dtStart.MaxDate = dtEnd.MaxDate = now;

			DateTime primaryFirstMonth = firstDataDate;

	        // Caps the value at the first day of the previous month; data starting earlier than
	        // that is left as it is.
	        if (primaryFirstMonth > new DateTime(now.Year, now.Month, 1).AddMonths(-1))
	        {
		        primaryFirstMonth = new DateTime(now.Year, now.Month, 1).AddMonths(-1);
	        }

            // Report exist and GroupCollection is build here
            reportDetailed.BuildGroupList(detailedReport);

            SplashScreen.SplashScreenManager.Progress(val, "Processing Daily Report...");
            // The report views receive group titles while the graph receives individual measure
            // titles; all three start with the full picker span.
            reportDaily.AssignReport(dailyReport, groups.ToArray(), dtStart.Value, dtEnd.Value);
            SplashScreen.SplashScreenManager.Progress(val, "Processing Detailed Report...");
            reportDetailed.AssignReport(detailedReport, groups.ToArray(), dtStart.Value, dtEnd.Value);
            SplashScreen.SplashScreenManager.Progress(val, "Processing Graph...");
            graph1.AssignReport(detailedReport, items.ToArray(), dtStart.Value, dtEnd.Value);

            ApplyDateRange();

            SplashScreen.SplashScreenManager.Progress(val, "Check License...");

            //Set the serial number as site ID
            if (typeFile.Length > 1 && (typeFile[1].ToLower() == "usp" //Inquisitor 1 Pro and Tablet
                || typeFile[1].ToLower() == "usf" //Inquisitor 1 Flow
                || typeFile[1].ToLower() == "usl" //Inquisitor 1 Light
                || typeFile[1].ToLower() == "usv")) //Virtual Inquisitor 1 Log Viewer
            {
                // Remove(4) keeps the first four characters of the file name, so "A1B2data.usp"
                // gives the id "SN: A1B2".
                co2title = "SN: " + temp[temp.Length - 1].Remove(4); //Get the 4 first lettre
                Configuration.Site.Id = co2title;
            }
            
            // Set the license
            ModifyLicense(license);
            System.Threading.Thread.Sleep(500);
			
	        SplashScreen.SplashScreenManager.Ends();
		}


		private void ValviroToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            var PDFReport = new VALVIRO.ConfigureValviroReport(fileType, reportDaily, graph1, deviceSettings);
            PDFReport.ShowDialog();
		}

		/// <summary>
		/// Whatever license the about box holds when it closes is reapplied, whether or not it
		/// changed.
		/// </summary>
		private void HelpToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            var form = new AboutBox(Configuration.License);
			form.ShowDialog();

            // After aboutBox, refresh license
            ModifyLicense(form.License);
		}
      
        // Called after Licence check of AboutBox is done
        private void ModifyLicense(LicenseSettings license)
        {
            // All three views get the stored license. In both warning branches, Yes plus a chosen
            // file reapplies this method to the new license, so it goes through the same checks;
            // No or a cancelled dialog keeps the current one.
            Configuration.License = license;

            valviRoToolStripMenuItem.Visible = true;

            reportDaily.SetLicense(Configuration.License);
            reportDetailed.SetLicense(Configuration.License);
            graph1.SetLicense(Configuration.License);                

            if ((Configuration.License.GetLicenseStatus() == LicenseStatus.AboutToExpire))
            {
                var dlgResult = MessageBox.Show(String.Format("Warning:\r\nYour license will expire on the {0}." +
                                               "\r\nDo you want to update your license?" +
                                               "\r\nSelect Yes to update your license." +
                                               "\r\nSelect No to continue using the current license.",
                                               Configuration.License.ExpiryDate.ToString("dd MMMM yyyy")),
                "License will expire soon", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dlgResult == DialogResult.Yes)
                {
                    var selectFileDlg = new SelectNewLicenseFile();
                    if (selectFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        ModifyLicense(selectFileDlg.CurrentLicense);
                    }
                }
            }

            else if ((Configuration.License.GetLicenseStatus() == LicenseStatus.Expired))
            {
                var dlgResult = MessageBox.Show(String.Format("Your license has expired on the {0}." +
                                               "\r\nDo you want to update your license?" +
                                               "\r\nSelect Yes to update your license." +
                                               "\r\nSelect No to continue using the current license. Please note that " +
                                               "you will not be able to see any data recorded after the end of the license.",
                                              Configuration.License.ExpiryDate.ToString("dd MMMM yyyy")),
                "License will expire soon", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dlgResult == DialogResult.Yes)
                {
                    var selectFileDlg = new SelectNewLicenseFile();
                    if (selectFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        ModifyLicense(selectFileDlg.CurrentLicense);
                    }
                }
            }

            // The title is rewritten on every call, including each nested call made for a
            // replacement license.
            this.Text = string.Format("Inquisitor11 - Site: {0}", Configuration.Site.SiteFullName);
        }
        

        private void BtDisplay_Click(object sender, EventArgs e)
		{
			ApplyDateRange();
		}

		private void ApplyDateRange()
		{
			// Compares full date-times: equal or reversed picks change nothing.
			if (dtStart.Value < dtEnd.Value)
			{
				DateTime dateFrom = dtStart.Value.Date;
				// The start drops to midnight and the end widens to 23:59:59 of its day, so an end
				// picked at 14:30 still covers that whole day.
				DateTime dateTo = dtEnd.Value.Date.AddDays(1).AddSeconds(-1);

				reportDaily.SetDateRange(dateFrom, dateTo);
				reportDetailed.SetDateRange(dateFrom, dateTo);
				graph1.SetDateRange(dateFrom, dateTo);
			}
		}

		private void fileToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

	}
	

}
