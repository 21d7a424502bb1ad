/*
 * One channel reading, stored as a byte code cast to CODE_DATA followed by a four-byte float
 * value.
 */
using System.IO;

namespace Inquisitor10.ReadFile.UsiFlow
{
	public class PAIR
	{
	
		public PAIR(CODE_DATA code, float value)
		{
			CodeData = code;
			Value = value;
		}

		public CODE_DATA CodeData { get; set; }
		public float Value { get; set; }

		public static PAIR Read(BinaryReader reader)
		{
			return new PAIR((CODE_DATA)reader.ReadByte(), reader.ReadSingle());
		}
	}
}
