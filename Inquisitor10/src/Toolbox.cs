/*
 * Holds helpers: one fills an array with a single value, and two show a save dialog filtered to
 * PDF or CSV and hand back the chosen path.
 */
using System.Windows.Forms;

namespace Inquisitor10
{
    static class Toolbox
    {
        /// <summary>
        /// Every element gets the same value, so for a reference type T all elements point to one
        /// object.
        /// </summary>
        public static T[] InitializeArray<T>(int length, T defaultValue)
        {
            T[] myArray = new T[length];
            for (int x = 0; x < myArray.Length; x++)
                myArray[x] = defaultValue;
            return myArray;
        }

        /// <summary>
        /// fileName seeds the dialog and is overwritten only when the user confirms; on cancel it
        /// keeps its input and false is returned.
        /// </summary>
        public static bool OpenPdfSaveDialog(string directory, ref string fileName)
        {
            bool result = false;
            // The using block disposes the dialog whether or not the user confirms.
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "pdf";
                saveFileDialog.Filter = @"PDF (*.pdf)|*.pdf";
                saveFileDialog.InitialDirectory = directory;
                saveFileDialog.FileName = fileName;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveFileDialog.FileName;
                    result = true;
                }
            }
            return result;
        }

        public static bool OpenCsvSaveDialog(string directory, ref string fileName)
        {
            bool result = false;
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.DefaultExt = "csv";
                saveFileDialog.Filter = @"CSV (*.csv)|*.csv";
                saveFileDialog.InitialDirectory = directory;
                saveFileDialog.FileName = fileName;
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = saveFileDialog.FileName;
                    result = true;
                }
            }
            return result;
        }
    }
}
