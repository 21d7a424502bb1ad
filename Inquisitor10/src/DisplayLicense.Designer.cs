using System.Windows.Forms;


namespace Inquisitor10
{
    /// <summary>
    /// A simple user control to set and display license info.
    /// </summary>
    partial class DisplayLicense : UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lbLicenseNameTitle = new System.Windows.Forms.Label();
            lbLicenseName = new System.Windows.Forms.Label();
            lbExpiryDateTitle = new System.Windows.Forms.Label();
            lbExpiryDate = new System.Windows.Forms.Label();
            lbLicenseTypeTitle = new System.Windows.Forms.Label();
            lbLicenseType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbLicenseNameTitle
            // 
            lbLicenseNameTitle.Location = new System.Drawing.Point(3, 11);
            lbLicenseNameTitle.Name = "lbLicenseNameTitle";
            lbLicenseNameTitle.Size = new System.Drawing.Size(82, 23);
            lbLicenseNameTitle.TabIndex = 0;
            lbLicenseNameTitle.Text = "Licensed to:";
            // 
            // lbLicenseName
            // 
            lbLicenseName.Location = new System.Drawing.Point(91, 11);
            lbLicenseName.Name = "lbLicenseName";
            lbLicenseName.Size = new System.Drawing.Size(118, 23);
            lbLicenseName.TabIndex = 0;
            lbLicenseName.Text = "LicenseName";
            // 
            // lbExpiryDateTitle
            // 
            lbExpiryDateTitle.Location = new System.Drawing.Point(3, 34);
            lbExpiryDateTitle.Name = "lbExpiryDateTitle";
            lbExpiryDateTitle.Size = new System.Drawing.Size(82, 23);
            lbExpiryDateTitle.TabIndex = 0;
            lbExpiryDateTitle.Text = "Expiry Date:";
            // 
            // lbExpiryDate
            // 
            lbExpiryDate.Location = new System.Drawing.Point(91, 34);
            lbExpiryDate.Name = "lbExpiryDate";
            lbExpiryDate.Size = new System.Drawing.Size(118, 23);
            lbExpiryDate.TabIndex = 0;
            lbExpiryDate.Text = "dd MMMM yyyy";
            // 
            // lbLicenseTypeTitle
            // 
            lbLicenseTypeTitle.Location = new System.Drawing.Point(3, 57);
            lbLicenseTypeTitle.Name = "lbLicenseTypeTitle";
            lbLicenseTypeTitle.Size = new System.Drawing.Size(82, 23);
            lbLicenseTypeTitle.TabIndex = 0;
            lbLicenseTypeTitle.Text = "License Type:";
            // 
            // lbLicenseType
            // 
            lbLicenseType.Location = new System.Drawing.Point(91, 57);
            lbLicenseType.Name = "lbLicenseType";
            lbLicenseType.Size = new System.Drawing.Size(118, 23);
            lbLicenseType.TabIndex = 0;
            lbLicenseType.Text = "Full/User";
            // 
            // DisplayLicense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(lbLicenseType);
            this.Controls.Add(lbLicenseTypeTitle);
            this.Controls.Add(lbExpiryDate);
            this.Controls.Add(lbExpiryDateTitle);
            this.Controls.Add(lbLicenseName);
            this.Controls.Add(lbLicenseNameTitle);
            this.Name = "DisplayLicense";
            this.Size = new System.Drawing.Size(226, 87);
            this.ResumeLayout(false);
        }
        
        private Label lbLicenseNameTitle;
        private Label lbLicenseName;
        private Label lbExpiryDateTitle;
        private Label lbExpiryDate;
        private Label lbLicenseTypeTitle;
        private Label lbLicenseType;

        #endregion
    }
}
