/*
 * TabPage that carries three access flags: engineer-only, password required and logout on enter.
 * The class only stores and exposes these flags; nothing in it acts on them. Its constructors
 * chain to the matching TabPage constructors, so the title, icon and base resize handling are set
 * up first.
 */
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace PRIRORA.Controls
{
    public class TabPageExtended : TabPage
    {
        protected bool isEngineerOnly;
        protected bool passwordRequired;
        protected bool logoutOnEnter;
        private System.ComponentModel.IContainer components;

        public TabPageExtended() : base() { }
        public TabPageExtended(string title) : base(title) { }
        public TabPageExtended(IconCharset icon) : base(icon) { }
        public TabPageExtended(string title, IconCharset icon) : base(title,icon) { }
        /// <summary>
        /// The three-flag form uses "No title" and IconCharset.Default.
        /// </summary>
        public TabPageExtended(bool isEngineerOnly, bool passwordRequired, bool logoutOnEnter) : 
            this("No title", IconCharset.Default, isEngineerOnly, passwordRequired, logoutOnEnter) { }
        /// <summary>
        /// Only this constructor runs this class's InitializeComponent. As a result, components is
        /// non-null, and Dispose has something to release, only for pages built here or through the
        /// three-flag constructor.
        /// </summary>
        public TabPageExtended(string title, IconCharset icon, bool isEngineerOnly, bool passwordRequired, bool logoutOnEnter) : base(title, icon)
        {
            InitializeComponent();
            IsEngineerOnly = isEngineerOnly;
            PasswordRequired = passwordRequired;
            LogoutOnEnter = logoutOnEnter;
        }
        
        public bool IsEngineerOnly
        { get { return isEngineerOnly; } set { isEngineerOnly = value; } }
        public bool PasswordRequired
        { get { return passwordRequired; } set { passwordRequired = value; } }
        public bool LogoutOnEnter
        { get { return logoutOnEnter; } set { logoutOnEnter = value; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }
        #endregion
    }
}
