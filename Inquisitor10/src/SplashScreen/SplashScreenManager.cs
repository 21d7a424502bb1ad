using NORROTIA.Framework.TouchScreenControl;

namespace Inquisitor10.SplashScreen
{
    /// <summary>
    /// The splash shown while the main form loads its files: ProgressBarManager's bar, with the
    /// current step as its caption.
    /// </summary>
    public static class SplashScreenManager
    {
        public static void Starts(string title)
        {
            ProgressBarManager.Show();
            ProgressBarManager.SetText(title);
        }

        public static void Progress(int increment, string message)
        {
            ProgressBarManager.SetText(message);
            ProgressBarManager.Progress(increment);
        }

        public static void Ends()
        {
            ProgressBarManager.Close();
        }
    }
}
