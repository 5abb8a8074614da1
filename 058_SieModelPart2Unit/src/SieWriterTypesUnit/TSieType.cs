namespace SieWriterTypesUnit
{
	/// <summary>The SIE file type of #SIETYP 1..4 (ordinal = type - 1).</summary>
	[Borland.Delphi.TUnitName("SieWriterTypesUnit")]
	public enum TSieType : byte
	{
		stSie1 = 0,
		stSie2 = 1,
		stSie3 = 2,
		stSie4 = 3,
	}
}

namespace SieWriterTypesUnit.Units
{
	[Borland.Delphi.TUnitName("SieWriterTypesUnit")]
	public sealed class SieWriterTypesUnit
	{
	}
}
