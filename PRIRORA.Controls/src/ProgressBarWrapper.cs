/*
 * Static wrapper that runs a ProgressBarUI form with its own message loop on a background thread.
 * Show starts that thread at most once and waits half a second for the form to exist. SetMax,
 * Progress and SetValue do nothing while the form field is still null. FcClose closes the form
 * through Invoke on its own thread and clears both fields, so a later Show starts afresh.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PRIRORA.Controls
{
    public class ProgressBarWrapper
    {
        private static ProgressBarUI dpbForm;
        private static Thread th;

        public static void Show()
        {
            if (th != null) return;
            th = new Thread(FcShowThread);
            th.IsBackground = true;
            th.Start();
            Thread.Sleep(500);
        }

        public static void SetMax(int max)
        {
            if (dpbForm == null) return;
            Show();
            dpbForm.FcSetMaximum(max);
        }

        public static void FcClose()
        {
            if (th == null) return;
            if (dpbForm == null) return;
            {
                try
                {
                    // Any exception from the close is swallowed, so the fields below are still
                    // cleared.
                    dpbForm.Invoke(new DgClose(dpbForm.Close));
                }
                catch (Exception)
                {
                }
            }
            th = null;
            dpbForm = null;
        }

        private delegate void DgClose();

        public static void Progress()
        {
            Progress(1);
        }

        public static void Progress(int i)
        {
            if (dpbForm == null) return;
            Show();
            dpbForm.FcProgress(i);
        }

        public static void SetValue(int i)
        {
            if (dpbForm == null) return;
            Show();
            dpbForm.FcSetValue(i);
        }

        private static void FcShowThread()
        {
            dpbForm = new ProgressBarUI();
            Application.Run(dpbForm);
        }
    }
}
