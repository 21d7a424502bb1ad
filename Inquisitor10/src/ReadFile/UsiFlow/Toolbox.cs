/*
 * Reads a timestamp from an Int64 tag: -1 means a string in yyMMddHHmmss follows, and any other
 * value is a Windows file time turned into local time and moved back eight hours. Years up to 2000
 * are rebuilt from their parts, dropping fractions of a second.
 */
using System;
using System.IO;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public static class Toolbox
	{
		const string DateFormat = "yyMMddHHmmss";

		internal static DateTime ReadDateTime(BinaryReader reader)
		{
			DateTime dateTime;
			long tag = reader.ReadInt64();

			if (tag == -1)
			{
				dateTime = DateTime.ParseExact(reader.ReadString(), DateFormat, null);
			}
			else
			{
				dateTime = DateTime.FromFileTime(tag);
				dateTime = dateTime.AddHours(-8);
			}


			if (dateTime.Year <= 2000)
			{
				return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second);
			}

			return dateTime;
		}

		internal static void WriteDateTime(BinaryWriter writer, DateTime dateTime)
		{
			writer.Write(dateTime.ToFileTime());
		}
	}
}
