/*
 * Represents one logged sample: a timestamp, a double totaliser and a list of code/value pairs.
 * Read takes the date, the totaliser, an Int32 pair count and then that many pairs from the
 * stream; the 'd' marker before them has already been consumed by FILE.Read. The named float
 * properties each look up one channel code through GetPairByCode and give 0 when the record has no
 * pair for it, so callers always get a number.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public class DATA
	{
		public DATA(DateTime date, double totaliser, List<PAIR> pairs)
		{
			Date = date;
			Pairs = pairs;
			Totaliser = totaliser;
		}
		/// <summary>
		/// Copies the array into a new list, so later changes to the array do not reach Pairs.
		/// </summary>
		public DATA(DateTime date, double totaliser, params PAIR[] pairs)
			: this(date, totaliser, new List<PAIR>(pairs))
		{
		}

		public DateTime Date { get; set; }
		public List<PAIR> Pairs { get; set; }

		public double Totaliser { get; set; }

		public float Distance
		{
			get
			{
				// GetPairByCode returns a placeholder coded Error when no Distance pair exists; a
				// found pair carries the Distance code, so only the missing case yields 0. The
				// other channel properties follow the same pattern.
				var pair = GetPairByCode(CODE_DATA.Distance);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Flow
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Flow);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Level
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Level);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Loop1
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Loop1);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Loop2
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Loop2);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Loop3
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Loop3);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Loop4
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Loop4);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Modbus1
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Modbus1);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Modbus2
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Modbus2);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Modbus3
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Modbus3);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Modbus4
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Modbus4);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}
		public float Temperature
		{
			get
			{
				var pair = GetPairByCode(CODE_DATA.Temperature);
				if (pair.CodeData == CODE_DATA.Error)
				{
					return 0f;
				}
				return pair.Value;
			}
		}

		public static DATA Read(BinaryReader reader, float version)
		{
			DateTime date = Toolbox.ReadDateTime(reader);
			double totaliser = reader.ReadDouble();
			int countPair = reader.ReadInt32();

			// A count of 20 or more gives an empty record with totaliser 0, and the pair bytes are
			// not read from the stream.
			if (countPair < 20)
			{
				var pairs = new List<PAIR>(countPair);

				for (int i = 0; i < countPair; i++)
				{
					pairs.Add(PAIR.Read(reader));
				}

				return new DATA(date, totaliser, pairs);
			}
			else
			{
				return new DATA(date, 0, new List<PAIR>(0));
			}

		}

		public PAIR GetPairByCode(CODE_DATA code)
		{
			// Linear scan where the first match wins; e.g. pairs [Flow 3.2, Flow 4.0] give Flow
			// 3.2, and an absent code gives (Error, 0).
			var pairNull = new PAIR(CODE_DATA.Error, 0f);
			foreach (var pair in Pairs)
			{
				if (pair.CodeData == code)
				{
					pairNull = pair;
					break;
				}
			}
			return pairNull;
		}

		public PAIR GetPairByString(string codeText)
		{
			var pairNull = new PAIR(CODE_DATA.Error, 0f);
			foreach (var pair in Pairs)
			{
				// Compares the enum's name, so "Flow" matches CODE_DATA.Flow exactly and
				// case-sensitively; unknown text yields the Error placeholder.
				if (pair.CodeData.ToString() == codeText)
				{
					pairNull = pair;
					break;
				}
			}
			return pairNull;
		}
	}
}
