/*
 * Stores license settings as XML on disk with each byte's two nibbles swapped, and reads them back
 * the same way. Generate serializes a LicenseSettings into memory, then writes the swapped bytes
 * to the file. ReadLicenseFile swaps them back into memory and passes that stream to LoadXML. A
 * nibble swap undoes itself, so both directions share Toolbox.Reverse. Both parameterless entry
 * points build the same per-user application-data path.
 */
using System;
using System.IO;

namespace Inquisitor10.License {
	public static class LicenseFile {
		/// <summary>
		/// Shared by the default Generate and ReadLicenseFile so both resolve the same file.
		/// </summary>
		private const string LicenseFileName = "inquisitor10.license";

		/// <summary>
		/// The target folder is not created here, so it must already exist for File.Create to
		/// succeed.
		/// </summary>
		public static void Generate( LicenseSettings license ) {
			// look in application data
			string directory = Environment.GetFolderPath(
				Environment.SpecialFolder.ApplicationData );

			// append path
			directory = Path.Combine( directory,
				"PelroVik", "Inquisitor10" );

			// output
			Generate( license, directory, LicenseFileName );
		}


		public static void Generate( LicenseSettings license,
			string directory, string fileName ) {
			Generate( license, Path.Combine( directory, fileName ) );
		}

		/// <summary>
		/// Any existing file is deleted and then recreated, so the result holds only the new
		/// content.
		/// </summary>
		public static void Generate( LicenseSettings settings,
			string licenseFilePath ) {
			if( File.Exists( licenseFilePath ) ) {
				File.Delete( licenseFilePath );
			}

			// Stream Setup
			Stream weirdStream = new MemoryStream();
			Stream licenseStream = File.Create( licenseFilePath );

			// Write
			settings.SaveXML( weirdStream );

			// Crypt Write 
			int length = ( int )weirdStream.Length;
			// Serialization leaves the position at the end; without rewinding, ReadByte would
			// start at the end of the stream.
			weirdStream.Position = 0;
			for( int i = 0; i < length; i++ ) {
				licenseStream.WriteByte( Toolbox.Reverse( ( byte )weirdStream.ReadByte() ) );
			}

			// Clean Up
			licenseStream.Close();
			weirdStream.Close();
		}

		public static LicenseSettings ReadLicenseFile() {
			// look in application data
			string directory = Environment.GetFolderPath(
				Environment.SpecialFolder.ApplicationData );

			// append path
			string licenseFile = Path.Combine( directory,
				"PelroVik", "Inquisitor10", LicenseFileName );

			// return
			return ReadLicenseFile( licenseFile );
		}

		/// <summary>
		/// A missing file yields default settings instead of an exception.
		/// </summary>
		public static LicenseSettings ReadLicenseFile( string licenseFilePath ) {
			// quit if not exists
			if( !File.Exists( licenseFilePath ) ) {
				return new LicenseSettings();
			}

			// Setup Streams
			Stream licenseStream = File.OpenRead( licenseFilePath );
			Stream weirdStream = new MemoryStream();

			// Read
			while( licenseStream.Position < licenseStream.Length ) {
				weirdStream.WriteByte( Toolbox.Reverse( ( byte )licenseStream.ReadByte() ) );
			}
			licenseStream.Close();

			// final stop
			weirdStream.Position = 0;

			// return
			return LicenseSettings.LoadXML( weirdStream );
		}
	}

	public class LicenseSettings {

		#region Constructor

		/// <summary>
		/// These defaults are returned when no license can be read; XmlSerializer also runs this
		/// constructor, so elements absent from the XML keep these values.
		/// </summary>
		public LicenseSettings() {
			this.LicenseeName = "NotLicensed";
			this.ExpiryDate = DateTime.MaxValue;
			this.LicenseType = LicenseTypes.User;
		}

		#endregion
		#region Accessor properties
		public string LicenseeName { get; set; }

		public LicenseTypes LicenseType { get; set; }

		public DateTime ExpiryDate { get; set; }
		#endregion

		#region Methods public
		/// <summary>
		/// returns the default file name
		/// </summary>
		public static string GetConfigFileName() {
			// Resolved against the process working directory, not the executable's folder.
			return System.IO.Directory.GetCurrentDirectory() + "\\conf.xml";
		}

		public static LicenseSettings LoadXML( Stream reader ) {
			LicenseSettings settings = null;

			System.Xml.Serialization.XmlSerializer serializer =
				 new System.Xml.Serialization.XmlSerializer(
				 typeof( LicenseSettings ) );

			// Any deserialization failure, such as corrupted or wrongly decoded bytes, falls back
			// to default settings.
			try {
				settings = ( LicenseSettings )serializer.Deserialize(
					System.Xml.XmlReader.Create( reader, new System.Xml.XmlReaderSettings {
						DtdProcessing = System.Xml.DtdProcessing.Prohibit,
						XmlResolver = null
					} ) );
				reader.Close();
			} catch( Exception ) {
				settings = new LicenseSettings();
			}
			return settings;
		}

		public void SaveXML( Stream writer ) {

			try {
				System.Xml.Serialization.XmlSerializer serializer =
					new System.Xml.Serialization.XmlSerializer( this.GetType() );

				serializer.Serialize( writer, this );
			} catch( Exception ex ) {
				// Example: an outer message "A" with one inner "B" gives "A", a blank line, then
				// "1:B".
				string message = ex.Message;
				int level = 1;

				while( ex.InnerException != null ) {
					ex = ex.InnerException;
					message += "\r\n\r\n" + level + ":" + ex.Message;
					level++;
				}

				System.Windows.Forms.MessageBox.Show( "Fail MyConfigSave\n" + message );
			}
		}

		public LicenseStatus GetLicenseStatus() {
			// More than a month before ExpiryDate is Valid, within the final month is
			// AboutToExpire, and from ExpiryDate on is Expired, all measured against local time.
			if( DateTime.Now < this.ExpiryDate.AddMonths( -1 ) ) {
				return LicenseStatus.Valid;
			}
			if( DateTime.Now < this.ExpiryDate ) {
				return LicenseStatus.AboutToExpire;
			}

			return LicenseStatus.Expired;
		}
		#endregion
	}
	internal static class Toolbox {

		/// <summary>
		/// Swaps the high and low nibbles: for 0x3C, back is 0x03 and front is 0xC0, giving 0xC3;
		/// applying it twice restores the byte.
		/// </summary>
		public static byte Reverse( this byte b ) {
			byte back = ( byte )( b >> 4 );
			byte front = ( byte )( ( b & 0xf ) << 4 );

			return ( byte )( back | front );
		}

		public static byte GetFirstNibble( this byte b ) {
			return ( byte )( b >> 4 );
		}

		public static byte GetSecondNibble( this byte b ) {
			return ( byte )( b & 0xf );
		}
	}
}
