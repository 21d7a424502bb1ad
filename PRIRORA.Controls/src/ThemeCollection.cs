/*
 * Holds every theme and which one is current, as one lazily created instance. The list is stored
 * as XML in Themes.xml and the index as plain text in SelectedTheme.html, both in the directory
 * Tools.GetCurrentDirectory returns. Load reads or rebuilds the list, fills missing styles and
 * sets the index directly. Later index changes go through CurrentThemeIndex, which saves the index
 * and raises ThemeChanged, then Refresh. In design mode the four built-in themes are used and
 * nothing is written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using NORROTIA.Framework;

namespace PRIRORA.Controls
{
    public class ThemeCollection
    {
        #region Contrustors

        public ThemeCollection()
        {
            fontFilenames.Add("Leelawadee", "leelawadee.ttf");
            fontFilenames.Add("FontAwesome", "fontawesome-webfont.ttf");
        }

        /// <summary>
        /// Adds the four built-in themes, in this order, after the parameterless constructor has
        /// filled the font table. XmlSerializer uses the parameterless constructor, so a
        /// deserialized list comes only from the file.
        /// </summary>
        public ThemeCollection(bool boolean) : this()
        {
            themes.Add(new Theme(Color.Gray));
            themes.Add(new Theme(Color.Thistle));
            themes.Add(new Theme(Color.DarkSeaGreen));
            themes.Add(new Theme(Color.LightSteelBlue));
        }
        
        #endregion

        #region Properties

        const string FileName = "Themes.xml";
        const string FileNameSelectedTheme = "SelectedTheme.html";

        /// <summary>
        /// Stays false until Load finishes. Index changes made while XmlSerializer sets
        /// CurrentThemeIndex during deserialization therefore do not write the index file.
        /// </summary>
        bool containsAThemeCollection;

        static ThemeCollection instance;

        List<Theme> themes = new List<Theme>();
        Dictionary<string, string> fontFilenames = new Dictionary<string, string>();

        public delegate void ThemeChangedEventHandler();
        public event ThemeChangedEventHandler ThemeChanged;

        public event ThemeChangedEventHandler Refresh;

        public static ThemeCollection Instance { get { if (instance == null) { instance = Load(); } return instance; } }

        public List<Theme> Themes { get { return themes; } set { themes = value; } }

        public Theme CurrentTheme { get { return Themes[CurrentThemeIndex]; } }

        private int currentThemeIndex;
        public int CurrentThemeIndex
        {
            get
            {
                return currentThemeIndex;
            }
            set
            {
                // Setting the current index again does nothing. The value is not range-checked
                // here, and CurrentTheme indexes Themes directly with it.
                if (currentThemeIndex != value || (Themes.Count > 0 && CurrentTheme.Name != Themes[value].Name))
                {
                    currentThemeIndex = value;

                    UpdateTheme();
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The index file is written before any listener runs, and ThemeChanged subscribers run
        /// before Refresh subscribers.
        /// </summary>
        public void UpdateTheme()
        {
            if (containsAThemeCollection)
            {
                SaveSelectedTheme();
            }

            InvokeThemeChanged();
        }

        public void InvokeThemeChanged()
        {
            if (ThemeChanged != null)
            {
                ThemeChanged();
            }

            if (Refresh != null)
            {
                Refresh();
            }
        }

        /// <summary>
        /// Get the name of every theme
        /// </summary>
        public List<string> GetThemesNames()
        {
            List<string> themesNames = new List<string>();

            for (int i = 0; i < this.Themes.Count; i++)
            {
                themesNames.Add(ThemeCollection.Instance.Themes[i].Name);
            }
            return themesNames;
        }

        public StyleControl GetStyle(System.Type type, HierarchyUI hierarchyUI)
        {
            return CurrentTheme.GetStyle(type, hierarchyUI);
        }

        public static ThemeCollection Load()
        {
            if (Tools.IsInDesignMode())
            {
                return new ThemeCollection(true);
            }

            ThemeCollection themeCollection = null;
            string filePath = GetFilePath();

            FileInfo info = new FileInfo(filePath);

            bool save = false;
            // If Themes.xml is missing or throws while deserializing, the four built-in themes are
            // used instead and written back at the end.
            if (info.Exists)
            {
                XmlSerializer x = new XmlSerializer(typeof(ThemeCollection));

                using (StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8))
                {
                    try
                    {
                        themeCollection = (ThemeCollection)x.Deserialize(sr);
                        sr.Close();
                    }
                    catch
                    {
                        themeCollection = new ThemeCollection(true);
                        save = true;
                    }
                }
            }
            else
            {
                themeCollection = new ThemeCollection(true);
                save = true;
            }


            // Initialize only adds missing types, so this gives Silver-based defaults to types a
            // stored theme lacks and changes nothing in freshly built themes.
            foreach (Theme theme in themeCollection.Themes)
            {
                theme.Initialize(Color.Silver);
            }

            // A stored index past the end of the list falls back to 0. It is set through the
            // field, so nothing is saved and no event is raised.
            int selectedThemeIndex = LoadSelectedTheme();
            if (selectedThemeIndex < themeCollection.Themes.Count)
            {
                themeCollection.currentThemeIndex = selectedThemeIndex;
            }
            else
            {
                themeCollection.currentThemeIndex = 0;
            }

            if (save)
            {
                themeCollection.Save();
            }

            themeCollection.containsAThemeCollection = true;

            return themeCollection;
        }

        public void Save()
        {
            if (Tools.IsInDesignMode())
            {
                return;
            }

            // Writes the whole collection, then the index file. A serializing error shows a
            // message box with the outer message followed by each inner message, numbered from
            // "1:", and the index is still saved afterwards.
            string filePath = GetFilePath();

            using (StreamWriter sw = new StreamWriter(filePath))
            {

                try
                {

                    XmlSerializer x = new XmlSerializer(typeof(ThemeCollection));

                    x.Serialize(sw, this);

                }
                catch (Exception e)
                {
                    string message = Tools.GetCurrentDirectory() + " : ThemeCollection.Save" + "\r\n\r\n" + e.Message;

                    int i = 1;
                    while (e.InnerException != null)
                    {
                        e = e.InnerException;
                        message += "\r\n\r\n" + i + ":" + e.Message;
                        i++;
                    }

                    MessageBox.Show(message);
                }
            }

            SaveSelectedTheme();

        }

        void SaveSelectedTheme()
        {
            using (StreamWriter sw = new StreamWriter(GetFilePathSelectedTheme()))
            {
                sw.Write(currentThemeIndex.ToString());
            }
        }

        /// <summary>
        /// Reads the first line as an integer, and a missing file gives 0. An empty file also gives
        /// 0, because ReadLine returns null and Convert.ToInt32 turns null into 0. Text that cannot
        /// be read as an int is logged with the time to a WrongSelectedTheme file, replacing its
        /// content, and 0 is returned.
        /// </summary>
        public static int LoadSelectedTheme()
        {
            int selectedTheme = 0;
            if (File.Exists(GetFilePathSelectedTheme()))
            {
                using (StreamReader sr = new StreamReader(GetFilePathSelectedTheme()))
                {
                    string boolean = sr.ReadLine();

                    try
                    {
                        selectedTheme = Convert.ToInt32(boolean);
                    }
                    catch (Exception)
                    {
                        using (StreamWriter swBug = new StreamWriter(Toolbox.GetCurrentDirectory() + "\\WrongSelectedTheme"))
                        {
                            swBug.WriteLine("Selected Theme : " + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " : " + boolean);
                        }
                    }
                }
            }

            return selectedTheme;
        }

        private static string GetFilePath()
        {
            return Path.Combine(Tools.GetCurrentDirectory(), FileName);
        }

        private static string GetFilePathSelectedTheme()
        {
            return Path.Combine(Tools.GetCurrentDirectory(), FileNameSelectedTheme);
        }

        #endregion
    }
}
