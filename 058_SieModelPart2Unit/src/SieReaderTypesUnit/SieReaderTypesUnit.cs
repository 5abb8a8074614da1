using System;

namespace SieReaderTypesUnit
{
	/// <summary>
	/// The SIE file types (SieWriterTypesUnit.TSieType) a reader accepts, one bit per type: bit n
	/// for ordinal n, so SIE 4 alone is 8.
	/// </summary>
	[Flags]
	[Borland.Delphi.TUnitName("SieReaderTypesUnit")]
	[Borland.Delphi.TSetElementType(typeof(SieWriterTypesUnit.TSieType))]
	[Serializable]
	public enum TSetOfSieTypes : byte
	{
		stSie1 = 1,
		stSie2 = 2,
		stSie3 = 4,
		stSie4 = 8,
	}

	/// <summary>The reader's option set; its callers pass it whole, none of its options is named in the program.</summary>
	[Flags]
	[Borland.Delphi.TUnitName("SieReaderTypesUnit")]
	[Serializable]
	public enum TSieReaderOptions : int
	{
	}
}

namespace SieReaderTypesUnit.Units
{
	[Borland.Delphi.TUnitName("SieReaderTypesUnit")]
	public sealed class SieReaderTypesUnit
	{
	}
}
