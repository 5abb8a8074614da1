using Borland.Delphi;

namespace WordProcessorViewOptionsUnit
{
	/// <summary>
	/// Told when the cursor of a word-processor view moved.
	/// </summary>
	[TUnitName("WordProcessorViewOptionsUnit")]
	public delegate void TCursorPosUpdated(object Sender);
}
