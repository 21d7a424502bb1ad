/*
 * Holds the file header as four strings read in order: application name, version, site name and
 * site ID. Write pads the two site fields to at least 20 characters, and Read trims them back.
 */
using System;
using System.Globalization;
using System.IO;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public class HEADER
	{
		public HEADER(string appName, string version, string siteName, string siteId)
		{
			ApplicationName = appName;
			Version = version;
			SiteName = siteName;
			SiteId = siteId;
		}

		public string ApplicationName { get; set; }
		public string SiteName { get; set; }
		public string SiteId { get; set; }
		public string Version { get; set; }

		public string SiteNameFull
		{
			get
			{
				// An empty SiteId gives the bare name; otherwise name and ID are joined by one
				// space, e.g. "Plant 7".
				if (SiteId == string.Empty)
				{
					return SiteName;
				}
				else
				{
					return SiteName + " " + SiteId;
				}
			}
		}

		/// <summary>
		/// Takes the text up to the second dot, e.g. "2.3.7" gives 2.3; with no dot the result is
		/// 1. A version with exactly one dot is taken whole.
		/// </summary>
		public float VersionFloat
		{
			get
			{
				float version = 1;
				int index = Version.IndexOf('.');
				if (index >= 0)
				{
					index = Version.IndexOf('.', index + 1);
					if (index < 0) index = Version.Length;
					version = Convert.ToSingle(Version.Substring(0, index), CultureInfo.InvariantCulture);
				}
				return version;
			}
		}

		public static HEADER Read(BinaryReader reader)
		{
			return new HEADER(reader.ReadString(), reader.ReadString(), reader.ReadString().Trim(), reader.ReadString().Trim() );
		}

		public void Write(BinaryWriter writer)
		{
			writer.Write(ApplicationName);
			writer.Write(Version);

			string name = SiteName;
			// Names longer than 20 characters are written unshortened; the padding spaces are what
			// HEADER.Read's Trim removes.
			while (name.Length < 20)
			{
				name += " ";
			}
			writer.Write(name);
			string siteId = SiteId;
			while (siteId.Length < 20)
			{
				siteId += " ";
			}
			writer.Write(siteId);
		}
	}
}
