/*
 * Page control tied to a MenuButton: setting Title or Icon writes the same value onto the button.
 * Every resize stretches each child control to the page's full size, and InvokeResize is
 * overridden to do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace PRIRORA.Controls
{
    public class TabPage : ABS_CustomControl
    {
        private System.ComponentModel.IContainer components;
        #region Component designer
		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null)) components.Dispose();
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TabPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "TabPage";
			this.Resize += new System.EventHandler(this.TabPage_Resize);
			this.ResumeLayout(false);

		}
		#endregion
        
        protected string title=string.Empty;
        /// <summary>
        /// Created by the field initializer, which runs before any constructor body, so the Title
        /// and Icon setters always have a button to write to. Assigning Button later does not copy
        /// the current title or icon onto the new button.
        /// </summary>
        protected MenuButton button=new MenuButton();
        protected IconCharset icon = IconCharset.Default;
        
        /// <summary>
        /// The parameterless and single-argument constructors fill in "No title" and
        /// IconCharset.Default.
        /// </summary>
        public TabPage():this("No title") {}
        public TabPage(string title) : this(title, IconCharset.Default) {}
        public TabPage(IconCharset icon) : this("No title", icon) {}
        public TabPage(string title, IconCharset icon)
        {
            InitializeComponent();
            Title = title;
            Icon = icon;
        }
        public MenuButton Button
        { get { return button; } set { button = value; } }
        public string Title
        { get { return title; } set { title = value; button.Text = value; } }
        public IconCharset Icon
        { get { return icon; } set { icon = value; button.Icon = value; } }
        
        
        void TabPage_Resize(object sender, EventArgs e)
        {
            foreach (Control c in this.Controls) {
                c.Size = this.Size;
            }
        }
        
        public override void InvokeResize(EventArgs e) { }
    }

}
