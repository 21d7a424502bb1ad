/*
 * Runs Form1's message loop on the calling thread until that form closes.
 */
namespace NORROTIA.Framework.Wrapper
{
    using System;
    using System.Windows.Forms;
    using NORROTIA.Framework.Wrapper;

    public static class Program
    {
        [MTAThread]
        public static void Main()
        {
            Application.Run(new Form1());
        }
    }
}
