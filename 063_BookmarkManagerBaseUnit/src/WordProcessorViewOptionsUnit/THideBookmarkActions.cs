using Borland.Delphi;

namespace WordProcessorViewOptionsUnit
{
	/// <summary>
	/// The kinds of bookmark actions a view hides; no kind is named by the program's code yet.
	/// </summary>
	[TUnitName("WordProcessorViewOptionsUnit")]
	public enum THideBookmarkAction : byte
	{
	}

	[TUnitName("WordProcessorViewOptionsUnit")]
	[System.Flags]
	[TSetElementType(typeof(THideBookmarkAction))]
	public enum THideBookmarkActions : byte
	{
	}
}
