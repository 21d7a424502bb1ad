using System.Windows.Forms;

namespace NORROTIA.Framework.Wrapper.Helpers
{
    /// <summary>
    /// Control extensions used by the touch-screen controls.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// The first control above <paramref name="control"/> whose back colour is not fully
        /// transparent. The search starts at the parent and stops at the top-level control; a
        /// control without a parent has none, and gets null.
        /// </summary>
        public static Control GetFirstNonTransparentParent(this Control control)
        {
            return control.Parent == null ? null : PRIRORA.Controls.DrawingExtended.GetFirstNonTransparentParent(control.Parent);
        }
    }
}
