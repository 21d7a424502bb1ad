/*
 * Holds one configuration record, a timestamp plus two bytes, and reads or writes it in the binary
 * record layout.
 */
using System;
using System.IO;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public class CONF
	{
		public CONF(DateTime date, byte index, byte code)
		{
			Date = date;
			Index = index;
			Code = code;
		}

		public DateTime Date { get; set; }

		public byte Index { get; set; }

		public byte Code { get; set; }

		public static CONF Read(BinaryReader reader)
		{
			var c = new CONF(Toolbox.ReadDateTime(reader), reader.ReadByte(), reader.ReadByte());
			return c;
		}

		public string Display()
		{
			return string.Concat(Date, " : ", Index, " : ", Code, "\r\n");
		}
		public void Write(BinaryWriter w)
		{
			// FILE.Read dispatches on this 'c' marker and has already consumed it before CONF.Read
			// runs.
			w.Write('c');
			Toolbox.WriteDateTime(w, Date);
			w.Write(Index);
			w.Write(Code);
		}
	}
}
