using Borland.Delphi;

namespace WPViewUnit
{
	/// <summary>
	/// The commands of a word-processor view (implemented by the view's command set); the view manager that calls
	/// them is the host's, so no member is named here yet.
	/// </summary>
	[TUnitName("WPViewUnit")]
	public interface IWPViewCommands
	{
	}
}
