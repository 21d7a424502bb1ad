using System;

namespace NORROTIA.Framework.TouchScreenControl
{
    public delegate void ModeChangedEventHandler(object sender, ModeChangedEventArgs e);

    /// <summary>
    /// Tells whether a field has entered (true) or left (false) its edit mode.
    /// </summary>
    public class ModeChangedEventArgs : EventArgs
    {
        private bool isEditMode;

        public ModeChangedEventArgs(bool isEditMode)
        {
            this.isEditMode = isEditMode;
        }

        public bool IsEditMode
        {
            get { return this.isEditMode; }
        }
    }
}
