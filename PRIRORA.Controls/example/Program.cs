using System;
using System.Windows.Forms;

namespace PRIRORA.Controls
{
    /// <summary>
    /// Opens a demo window of the controls: Main, or the one named as the first argument (Main2,
    /// Main3, TestLevel, testDial, Date).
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
                case "Date": form = DateForm(); break;
                default: form = new Main(); break;
            }
            Application.Run(form);
        }

        /// <summary>A date field with its keypad attached by SetKeypad, as a caller attaches it.</summary>
        private static Form DateForm()
        {
            Form form = new Form { Width = 420, Height = 460 };
            DateKeypad keypad = new DateKeypad { Left = 20, Top = 60, Visible = false, UsesTheme = true };
            LinkableLabelDate field = new LinkableLabelDate { Left = 20, Top = 20, Width = 150, Height = 30, UsesTheme = true };
            field.SetKeypad(keypad);
            form.Controls.Add(keypad);
            form.Controls.Add(field);
            return form;
        }
    }
}
