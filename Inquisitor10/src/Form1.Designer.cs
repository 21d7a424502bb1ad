namespace Inquisitor10
{
	partial class Form1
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.valviRoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.dtEnd = new System.Windows.Forms.DateTimePicker();
			this.dtStart = new System.Windows.Forms.DateTimePicker();
			this.btDisplay = new System.Windows.Forms.Button();
			this.reportDaily = new Inquisitor10.Report();
			this.reportDetailed = new Inquisitor10.Report();
			this.graph1 = new Inquisitor10.Graph();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.valviRoToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(1027, 24);
			this.menuStrip1.TabIndex = 1;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			this.fileToolStripMenuItem.Click += new System.EventHandler(this.fileToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(92, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// valviRoToolStripMenuItem
			// 
			this.valviRoToolStripMenuItem.AutoSize = false;
			this.valviRoToolStripMenuItem.Name = "valviRoToolStripMenuItem";
			this.valviRoToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.valviRoToolStripMenuItem.Text = "VALVIRO";
			this.valviRoToolStripMenuItem.Click += new System.EventHandler(this.ValviroToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.helpToolStripMenuItem.Text = "About";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Location = new System.Drawing.Point(12, 53);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(1003, 738);
			this.tabControl1.TabIndex = 2;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.reportDaily);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(995, 712);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Daily";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.reportDetailed);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(995, 712);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Detailed";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.graph1);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage3.Size = new System.Drawing.Size(995, 712);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Graph";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// dtEnd
			// 
			this.dtEnd.Location = new System.Drawing.Point(218, 27);
			this.dtEnd.Name = "dtEnd";
			this.dtEnd.Size = new System.Drawing.Size(200, 20);
			this.dtEnd.TabIndex = 1;
			// 
			// dtStart
			// 
			this.dtStart.Location = new System.Drawing.Point(12, 27);
			this.dtStart.Name = "dtStart";
			this.dtStart.Size = new System.Drawing.Size(200, 20);
			this.dtStart.TabIndex = 1;
			this.dtStart.Value = new System.DateTime(2014, 9, 6, 16, 57, 0, 0);
			// 
			// btDisplay
			// 
			this.btDisplay.Location = new System.Drawing.Point(424, 28);
			this.btDisplay.Name = "btDisplay";
			this.btDisplay.Size = new System.Drawing.Size(80, 27);
			this.btDisplay.TabIndex = 3;
			this.btDisplay.Text = "Display";
			this.btDisplay.UseVisualStyleBackColor = true;
			this.btDisplay.Click += new System.EventHandler(this.BtDisplay_Click);
			// 
			// reportDaily
			// 
			this.reportDaily.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.reportDaily.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportDaily.Location = new System.Drawing.Point(3, 3);
			this.reportDaily.Name = "reportDaily";
			this.reportDaily.Size = new System.Drawing.Size(989, 706);
			this.reportDaily.TabIndex = 1;
			// 
			// reportDetailed
			// 
			this.reportDetailed.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.reportDetailed.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportDetailed.Location = new System.Drawing.Point(3, 3);
			this.reportDetailed.Name = "reportDetailed";
			this.reportDetailed.Size = new System.Drawing.Size(989, 706);
			this.reportDetailed.TabIndex = 1;
			// 
			// graph1
			// 
			this.graph1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.graph1.Location = new System.Drawing.Point(3, 3);
			this.graph1.Name = "graph1";
			this.graph1.Size = new System.Drawing.Size(989, 706);
			this.graph1.TabIndex = 0;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1027, 803);
			this.Controls.Add(this.btDisplay);
			this.Controls.Add(this.dtEnd);
			this.Controls.Add(this.dtStart);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.MinimumSize = new System.Drawing.Size(1024, 768);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Inquisitor 11";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private Report reportDaily;
		private System.Windows.Forms.TabPage tabPage2;
		private Report reportDetailed;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.DateTimePicker dtEnd;
		private System.Windows.Forms.DateTimePicker dtStart;
		private Graph graph1;
		private System.Windows.Forms.ToolStripMenuItem valviRoToolStripMenuItem;
		private System.Windows.Forms.Button btDisplay;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
	}
}
