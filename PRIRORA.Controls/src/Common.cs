/*
 * Gathers shared static settings for the controls. They include font folder names, the bracket and
 * separator strings that ColorHSL.ToString uses, the menu titles for each section and a lookup
 * from upper-case title to icon. The fields are plain public statics, so a change made at run time
 * is seen by every caller.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AlphabetCalculator;

namespace PRIRORA.Controls
{
    public static class Common
    {
        #region Properties

        public static string FontAwesomeName = "FontAwesome";
        public static string FontFolderName = "Fonts";

        /// <summary>
        /// Cache keyed by a text and a font together, so the same text in two fonts takes two
        /// entries.
        /// </summary>
        public static Dictionary<KeyValuePair<string, Font>, Rectangle> FrameSizeTable = new Dictionary<KeyValuePair<string, Font>, Rectangle>();

        public static string OpenToString = "(";
        public static string CloseToString = ")";
        public static string MiddleToString = " : ";
        public static string SeperationToString = ", ";


        /// <summary>
        /// Titles are in mixed case while IconTitleMapping keys are upper case, so a lookup must
        /// upper-case first: "Viewing Graph" becomes "VIEWING GRAPH" and gives AreaChart.
        /// </summary>
        public static string[] MainMenus = { "Run", "Setup", "Logger" };

        public static string[] RunMenus = { "Text", "Viewing Graph", "Report", "Echo Profile", "Display Config", "Outputs" };

        /// <summary>
        /// The same seven names appear again after Sensors; each of them still maps through a
        /// single icon key.
        /// </summary>
        public static string[] SetupMenus = { "System", "Device Setup", "Relays", "I/O", "Comms", "Details", "Engineer", "Sensors", "System", "Device Setup", "Relays", "I/O", "Comms", "Details", "Engineer" };

        public static string[] LoggerMenus = { "Download", "Data Viewer", "Run Event", "Fault Event" };

        public static Dictionary<string, IconCharset> IconTitleMapping = CreateIconDictionary();
        #endregion

        #region Methods

        /// <summary>
        /// Builds a new dictionary on every call. Dictionary.Add throws on a repeated key, so each
        /// title is added once, while DISPLAY CONFIG and DEVICE SETUP share the Gear icon.
        /// </summary>
        public static Dictionary<string, IconCharset> CreateIconDictionary()
        {
            Dictionary<string, IconCharset> iconTitle = new Dictionary<string, IconCharset>();

            iconTitle.Add("RUN", IconCharset.Play);
            iconTitle.Add("SETUP", IconCharset.Gears);
            iconTitle.Add("LOGGER", IconCharset.Bars);
            iconTitle.Add("TEXT", IconCharset.AlignLeft);
            iconTitle.Add("VIEWING GRAPH", IconCharset.AreaChart);
            iconTitle.Add("REPORT", IconCharset.Table);
            iconTitle.Add("ECHO PROFILE", IconCharset.LineChart);
            iconTitle.Add("DISPLAY CONFIG", IconCharset.Gear);
            iconTitle.Add("OUTPUTS", IconCharset.SignOut);
            iconTitle.Add("SYSTEM", IconCharset.Home);
            iconTitle.Add("DEVICE SETUP", IconCharset.Gear);
            iconTitle.Add("RELAYS", IconCharset.Wifi);
            iconTitle.Add("I/O", IconCharset.Exchange);
            iconTitle.Add("COMMS", IconCharset.Phone);
            iconTitle.Add("DETAILS", IconCharset.EllipsisH);
            iconTitle.Add("ENGINEER", IconCharset.Wrench);
            iconTitle.Add("SENSORS", IconCharset.Tachometer);
            iconTitle.Add("DOWNLOAD", IconCharset.Download);
            iconTitle.Add("DATA VIEWER", IconCharset.Database);
            iconTitle.Add("RUN EVENT", IconCharset.Comment);
            iconTitle.Add("FAULT EVENT", IconCharset.Bolt);

            return iconTitle;
        }
        #endregion
    }
}
