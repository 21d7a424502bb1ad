/*
 * Fills the designer-built labels from a LicenseSettings object with licensee name, expiry date
 * and licence type; SetLicenseSettings relies on the constructor having created those labels
 * first.
 */
using System;
using System.Windows.Forms;
using Inquisitor10.License;


namespace Inquisitor10
{
    /// <summary>
    /// A simple user control to set and display license info.
    /// </summary>
    public partial class DisplayLicense : UserControl
    {
        public DisplayLicense()
        {
            InitializeComponent();
        }
        
        public void SetLicenseSettings(LicenseSettings settings)
        {
            lbLicenseName.Text = settings.LicenseeName;
            
            // DateTime.MaxValue counts as no expiry and is shown as "Never" instead of a formatted
            // date.
            if (settings.ExpiryDate == DateTime.MaxValue)
            {
                lbExpiryDate.Text = "Never";
            }
            else
            {
                lbExpiryDate.Text = settings.ExpiryDate.ToString("dd MMMM yyyy");
            }
            
            lbLicenseType.Text = settings.LicenseType.ToString();
        }
    }
}
