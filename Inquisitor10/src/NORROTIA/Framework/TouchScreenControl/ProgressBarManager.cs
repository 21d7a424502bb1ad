using System;
using System.Diagnostics;
using System.Threading;

namespace NORROTIA.Framework.TouchScreenControl
{
    /// <summary>
    /// Class ProgressBarManager allows multiple thread to write in a progress bar.
    /// </summary>
    public class ProgressBarManager
    {
        /// <summary>
        /// One form and one thread are shared by all callers. The form runs its own message loop on
        /// that thread.
        /// </summary>
        private static ProgressBarForm dpbForm;
        private static Thread thread;

        /// <summary>
        /// Shows the progress bar.
        /// </summary>
        public static void Show()
        {
            if (thread != null) { return; }

            // A separate background thread keeps the form repainting while the caller is busy, and
            // it does not keep the process alive.
            thread = new Thread(ShowThread);
            thread.IsBackground = true;
            thread.Start();
            // Gives the new thread time to create the form. dpbForm stays null until it does, and
            // until then the other methods return without doing anything.
            Thread.Sleep(500);
        }

        /// <summary>
        /// Sets the maximum value to progress bar.
        /// </summary>
        /// <param name="maximum">The maximum.</param>
        public static void SetMaximum(int maximum)
        {
            // Calls made before the form exists are dropped.
            if (dpbForm == null) { return; }

            Show();

            dpbForm.SetMaximum(maximum);
        }
        
        /// <summary>
        /// Close the instance of progress bar.
        /// </summary>
        public static void Close()
        {
            if (thread == null) { return; }
            if (dpbForm == null) { return; }

            try
            {
                // Close has to run on the form's own thread, so it goes through Invoke. A failure
                // is only logged, and the fields below are reset either way so that a later Show
                // starts a new form.
                dpbForm.Invoke(new DgClose((dpbForm.Close)));
            }
            catch(Exception ex)
            {
                Debug.WriteLine("Exception when closing the ProgressBar control: " + ex.ToString());
            }
            thread = null;
            dpbForm = null;
        }

                
        /// <summary>
        /// Advances the progress bar.
        /// </summary>
        public static void Progress()
        {
            Progress(1);
        }

        /// <summary>
        /// Advances the progress bar with certain increment.
        /// </summary>
        /// <param name="increment">The increment.</param>
        public static void Progress(int increment)
        {
            if (dpbForm == null) { return; }

            Show();

            dpbForm.Progress(increment);
        }

        /// <summary>
        /// Sets the value of progress bar.
        /// </summary>
        /// <param name="value">The value to be set in the progress bar.</param>
        public static void SetValue(int value)
        {
            if (dpbForm == null) { return; }

            Show();

            dpbForm.SetValue(value);
        }

        /// <summary>
        /// Sets the caption of the progress bar.
        /// </summary>
        public static void SetText(string text)
        {
            if (dpbForm == null) { return; }

            dpbForm.SetText(text);
        }

        /// <summary>
        /// Shows the progress bar thread.
        /// </summary>
        private static void ShowThread()
        {
            // This runs after the constructor, so TopMost ends up false even though
            // InitializeComponent sets it to true.
            dpbForm = new ProgressBarForm {TopMost = false};
            System.Windows.Forms.Application.Run(dpbForm);
        }

        #region delegates and events

        private delegate void DgClose();

        #endregion
    }
}
