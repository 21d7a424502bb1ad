/*
 * Parses a whole log: the header, then a loop over one-byte markers until the stream ends, where
 * 'c' starts a configuration record, 'd' a data record, and any other byte is skipped. Records
 * outside the start/end range are dropped, and data records also need a year from 2011 to 2099.
 * While collecting data it notes where each new day begins, then sorts both lists by date and
 * wraps them in a FILE.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public class FILE
	{
		public FILE()
			: this(new HEADER("ERROR", string.Empty, string.Empty,string.Empty), new List<CONF>(), new List<DATA>())
		{
		}

		public FILE(HEADER header)
			: this(header, new List<CONF>(), new List<DATA>())
		{
		}

		public FILE(HEADER header, List<CONF> confs, List<DATA> datas)
		{
			Confs = confs;
			Datas = datas;
			Header = header;



			IndexDayStart = new List<int>();
		}

		public List<CONF> Confs { get; private set; }
		public List<DATA> Datas { get; private set; }
		public HEADER Header { get; private set; }
		public List<int> IndexDayStart { get; private set; }



		public static FILE Read(BinaryReader reader)
		{
			return Read(reader, DateTime.MinValue, DateTime.MaxValue);
		}

		public static FILE Read(BinaryReader reader, DateTime start, DateTime end)
		{
			// Recreates readFile.csv in the working directory with only a heading row; IO and
			// access errors are ignored so parsing still proceeds.
			var debugFile = "readFile.csv";
			try
			{
				using (StreamWriter writer = File.CreateText(debugFile))
				{
					writer.WriteLine("Date,Totaliser, Distance, Flow, Level, Temperature, Ph ");
				}
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}


			List<CONF> confs = new List<CONF>();
			List<DATA> datas = new List<DATA>();
			
			HEADER header = HEADER.Read(reader);

			List<int> DayStart_index = new List<int>();
			try
			{
				while (reader.BaseStream.Position < reader.BaseStream.Length)
				{
					byte b = reader.ReadByte();
					char c = (char)b;
					if (c == 'c')
					{
						var c1 = CONF.Read(reader);
						if (start <= c1.Date && c1.Date <= end)
						{
							confs.Add(c1);
						}
					}
					else if (c == 'd')
					{
						var d1 = DATA.Read(reader, header.VersionFloat);
						if (d1.Date.Year > 2010 && d1.Date.Year < 2100 && start <= d1.Date && d1.Date <= end)
						{
							if (datas.Count > 0)
							{
								// Only the day of month is compared: 23:50 on the 1st followed by
								// 00:10 on the 2nd adds the index; positions are taken in file
								// order, before the sort.
								if (datas[datas.Count - 1].Date.Day != d1.Date.Day)
								{
									DayStart_index.Add(datas.Count);
								}
							}
							else
							{
								DayStart_index.Add(datas.Count);
							}

							datas.Add(d1);
						}
					}

				}
			
			datas.Sort((p1, p2) => p1.Date.CompareTo(p2.Date));
			confs.Sort((p1, p2) => p1.Date.CompareTo(p2.Date));
			}
			catch{
				// Any exception, such as running out of bytes mid-record, lands here; the sort is
				// skipped and whatever was parsed is still returned.
				MessageBox.Show("File is corrupted only part data available ", "Warning message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}



			return new FILE(header, confs, datas){ IndexDayStart= DayStart_index };
		}
	}

}
