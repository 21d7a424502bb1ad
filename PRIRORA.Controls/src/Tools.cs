using System.ComponentModel;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Platform and designer checks used by the controls, and the folder the themes are kept in.
    /// </summary>
    public static class Tools
    {
        public static bool IsWindowsCe()
        {
            return NORROTIA.Framework.Toolbox.IsWindowsCe();
        }

        /// <summary>
        /// True while a forms designer is creating the controls.
        /// </summary>
        public static bool IsInDesignMode()
        {
            return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
        }

        /// <summary>
        /// True when the control, or one of its parents, is sited on a design surface.
        /// </summary>
        public static bool IsInDesignMode(Control control)
        {
            for (Control c = control; c != null; c = c.Parent)
            {
                if (c.Site != null && c.Site.DesignMode)
                {
                    return true;
                }
            }
            return IsInDesignMode();
        }

        public static string GetCurrentDirectory()
        {
            return NORROTIA.Framework.Toolbox.GetCurrentDirectory();
        }
    }
}
