using System;
using System.Windows.Forms;
using Inquisitor10.License;


namespace Inquisitor10
{
    /// <summary>
    /// Main Program
    /// </summary>
	public static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		public static void Main(params string[] args)
		{
            //Startup parameters
            bool run = true;
            // An empty array means no file was given, which keeps the main form from starting.
            string[] filePaths = new string[0];
		    
		    // These calls must run before the first window is created.
		    Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

            // Check the license.
            LicenseSettings license = LicenseFile.ReadLicenseFile();

            var formSelect = new FormSelect();

			// Check if the user try to open Inquisitor with any file (Arguments)
			if (args.Length>0)
			{
                // Command-line arguments are taken as file paths and skip the selection dialog.
                filePaths = args;
                run = true;
			}

			// A initiate the main form with file 
			if (run && filePaths.Length > 0)
			{

                // Check license before starting the main form
                if (license.LicenseType != LicenseTypes.None)
                {
                    //Launch application
                    Application.Run(new Form1(license, filePaths));
                }
                else
                {
                    // Without a license the user must pick a license file. If that dialog is
                    // cancelled, the application ends without opening the main form.
                    var selectFileDlg = new SelectNewLicenseFile();
                    if (selectFileDlg.ShowDialog() == DialogResult.OK)
                    {
                        license = selectFileDlg.CurrentLicense;
                        //Launch application
                        Application.Run(new Form1(license, filePaths));
                    }
                }
			}
			else
			{
				// Both results copy the dialog's paths and run flag, so the outcome depends on
				// those fields and not on the dialog result.
				if (formSelect.ShowDialog() == DialogResult.OK)
				{
                    filePaths = formSelect.filePaths;
                    run = formSelect.run;

				}
				else
				{
                    filePaths = formSelect.filePaths;
                    run = formSelect.run;
				}

                formSelect.Dispose();

                // The main form opens only when the dialog set run and gave at least one path.
                if (run && filePaths.Length > 0)
                {

                    // Check license before starting the main form
                    if (license.LicenseType != LicenseTypes.None)
                    {
                        //Launch application
                        Application.Run(new Form1(license, filePaths));
                    }
                    else
                    {
                        var selectFileDlg = new SelectNewLicenseFile();
                        if (selectFileDlg.ShowDialog() == DialogResult.OK)
                        {
                            license = selectFileDlg.CurrentLicense;
                            //Launch application
                            Application.Run(new Form1(license, filePaths));
                        }
                    }
                }

				
			}
			

		}

	}

}
