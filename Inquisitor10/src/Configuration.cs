using System.IO;
using Inquisitor10.License;

namespace Inquisitor10
{
    /// <summary>
    /// What the whole program shares: the site of the files read, the licence in force and the
    /// folder of the first file (where save dialogs start).
    /// </summary>
    public static class Configuration
    {
        public static ConfigurationSite Site { get; set; }

        public static LicenseSettings License { get; set; }

        public static string FilesDirectory { get; private set; }

        public static void Initialize(string firstFilePath)
        {
            FilesDirectory = Path.GetDirectoryName(Path.GetFullPath(firstFilePath));
        }
    }

    /// <summary>
    /// The site named by the files; the readers set Site and Id.
    /// </summary>
    public class ConfigurationSite
    {
        public ConfigurationSite(string site, string id)
        {
            Site = site;
            Id = id;
        }

        public string Site { get; set; }

        public string Id { get; set; }

        /// <summary>
        /// The id is appended only when there is one, e.g. "North" and "12" give "North 12".
        /// </summary>
        public string SiteFullName
        {
            get { return string.IsNullOrEmpty(Id) ? Site : Site + " " + Id; }
        }
    }
}
