/*
 * Reads a block header from a stream and can skip the block it describes. ReadHeader compares a
 * leading ID string with four known IDs, then reads ID-specific header bytes and a 4-byte size.
 * SkipFile uses that size to seek past the block. Errors come back as a byte: 0 for success, 100
 * for a bad or short header, and 5 for a failed seek.
 */
using System;

using Borland.Delphi;
using Borland.Delphi.Units;
using PKWareExtractUnit.Units;

using Borland.Vcl;

namespace PKWareExtractUnit
{
	/// <summary>
	/// Short string of up to six characters, stored as a length byte
	/// followed by the characters.
	/// </summary>
	[TShortString(6)]
	struct String6 : IFormattable
	{
		public byte[] Data;

		public String6(byte[] Value)
		{
			Data = Value;
		}

		public static implicit operator String6(byte[] Value)
		{
			return new String6(Value);
		}

		public static implicit operator byte[](String6 Value)
		{
			return Value.Data;
		}

		public override string ToString()
		{
			return Borland.Delphi.Units.System.ReadOf(Data);
		}

		public string ToString(string AFormat, System.IFormatProvider AProvider)
		{
			return Borland.Delphi.Units.System.ReadOf(Data, AFormat, AProvider);
		}
	}

	[TUnitName("PKWareExtractUnit")]
	public class TPKWareExtract
	{
		/// <summary>
		/// Returns true only when the ID matches one of the four known IDs and the fields after it
		/// read fully; FSize and Compressed are valid only then.
		/// </summary>
		public static bool ReadHeader(TStream S, ref bool Compressed, ref int FSize, ref byte Err)
		{
			bool Result;
			String6 Id = new byte[7];
			ushort PosValue = 0;
			byte[] OldHeader = new byte[13];

			Err = 0;
			// Reads a 7-byte short string from the stream and keeps at most six characters in Id.
			AssignShortString(Id.Data, TStreamHelper.ReadShortStringTypeFromSize(S, 7).Data, 6);
			string IdText = Id.ToString();

			bool IsNew = IdText == PKWareExtractUnit.Units.PKWareExtractUnit.NewPosId.ToString()
				|| IdText == PKWareExtractUnit.Units.PKWareExtractUnit.NewCompressPosId.ToString();
			Result = IsNew
				|| IdText == PKWareExtractUnit.Units.PKWareExtractUnit.OldPosId.ToString()
				|| IdText == PKWareExtractUnit.Units.PKWareExtractUnit.OldCompressPosId.ToString();

			if (Result)
			{
				// New IDs are followed by a 2-byte field and old IDs by a 13-byte short string;
				// only the 2-byte read feeds Result.
				if (IsNew)
					Result = S.Read(ref PosValue, 2) == 2;
				else
					AssignShortString(OldHeader, TStreamHelper.ReadShortStringTypeFromSize(S, 13).Data, 12);

				Result = Result && S.Read(ref FSize, 4) == 4;
				if (!Result)
					Err = 100;
			}
			else
			{
				Err = 100;
			}

			// Stays false whenever the header failed, even for a compressed ID.
			Compressed = Result
				&& (IdText == PKWareExtractUnit.Units.PKWareExtractUnit.NewCompressPosId.ToString()
					|| IdText == PKWareExtractUnit.Units.PKWareExtractUnit.OldCompressPosId.ToString());
			return Result;
		}

		public static byte SkipFile(TStream InStream)
		{
			byte Err = 0;
			// Saved so that an unrecognised or short header can be undone by seeking back.
			int StartPos = (int)InStream.Position;
			int Size = 0;
			bool Compressed = false;

			if (ReadHeader(InStream, ref Compressed, ref Size, ref Err))
			{
				// A zero or negative size leaves the stream just after the header.
				if (Size > 0)
				{
					try
					{
						InStream.Position = InStream.Position + Size;
					}
					catch (System.Exception)
					{
						Err = 5;
					}
				}
			}
			else
			{
				// The stream returns to its start only on a header failure, not on a failed seek.
				InStream.Position = StartPos;
			}
			return Err;
		}

		private static void AssignShortString(byte[] Dest, byte[] Source, int MaxLength)
		{
			if (Source == null || Source.Length == 0)
			{
				Dest[0] = 0;
				return;
			}
			// Clamps to the source's length byte, to MaxLength and to the bytes actually present;
			// for example, length byte 9, MaxLength 6 and an 8-byte source give min(min(9,6),7) =
			// 6.
			int Len = System.Math.Min(System.Math.Min((int)Source[0], MaxLength), Source.Length - 1);
			Dest[0] = (byte)Len;
			System.Array.Copy(Source, 1, Dest, 1, Len);
		}
	}
}
