using Borland.Delphi;

namespace WordProcessorModelUnit
{
	/// <summary>
	/// The watermark text a word-processor document is printed and shown with (empty: none).
	/// </summary>
	[TUnitName("WordProcessorModelUnit")]
	public class TWatermark
	{
		public string Text = "";
	}
}
