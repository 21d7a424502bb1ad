using System;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Opens a demo window of the controls: Main, or the one named as the first argument (Main2,
    /// Main3, TestLevel, testDial).
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "Main";
            Form form;
            switch (name)
            {
                case "Main2": form = new Main2(); break;
                case "Main3": form = new Main3(); break;
                case "TestLevel": form = new TestLevel(); break;
                case "testDial": form = new PRIRORA.Controls.Test.testDial(); break;
                default: form = new Main(); break;
            }
            Application.Run(form);
        }
    }
}
