namespace Inquisitor10
{
    partial class Report
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.clbGroups = new System.Windows.Forms.CheckedListBox();
            this.panelExport = new System.Windows.Forms.Panel();
            this.btPdf = new System.Windows.Forms.Button();
            this.btCsv = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelExport.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(180, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(620, 500);
            this.dataGridView1.TabIndex = 1;
            // 
            // clbGroups
            // 
            this.clbGroups.BackColor = System.Drawing.SystemColors.Window;
            this.clbGroups.CheckOnClick = true;
            this.clbGroups.Dock = System.Windows.Forms.DockStyle.Left;
            this.clbGroups.IntegralHeight = false;
            this.clbGroups.Location = new System.Drawing.Point(0, 0);
            this.clbGroups.Name = "clbGroups";
            this.clbGroups.Size = new System.Drawing.Size(180, 500);
            this.clbGroups.TabIndex = 0;
            // 
            // panelExport
            // 
            this.panelExport.Controls.Add(this.btPdf);
            this.panelExport.Controls.Add(this.btCsv);
            this.panelExport.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExport.Name = "panelExport";
            this.panelExport.Padding = new System.Windows.Forms.Padding(3);
            this.panelExport.Size = new System.Drawing.Size(800, 59);
            this.panelExport.TabIndex = 2;
            // 
            // btPdf
            // 
            this.btPdf.Dock = System.Windows.Forms.DockStyle.Right;
            this.btPdf.Name = "btPdf";
            this.btPdf.Size = new System.Drawing.Size(51, 53);
            this.btPdf.TabIndex = 3;
            this.btPdf.Text = "PDF";
            this.btPdf.UseVisualStyleBackColor = true;
            this.btPdf.Click += new System.EventHandler(this.BtPdf_Click);
            // 
            // btCsv
            // 
            this.btCsv.Dock = System.Windows.Forms.DockStyle.Right;
            this.btCsv.Name = "btCsv";
            this.btCsv.Size = new System.Drawing.Size(51, 53);
            this.btCsv.TabIndex = 4;
            this.btCsv.Text = "CSV";
            this.btCsv.UseVisualStyleBackColor = true;
            this.btCsv.Click += new System.EventHandler(this.BtCsv_Click);
            // 
            // Report
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.clbGroups);
            this.Controls.Add(this.panelExport);
            this.Name = "Report";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelExport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.CheckedListBox clbGroups;
        private System.Windows.Forms.Panel panelExport;
        private System.Windows.Forms.Button btPdf;
        private System.Windows.Forms.Button btCsv;
    }
}
