using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// What a view tells its observers: its title changed (the value is the title as a TStringObject), or here is its navigator.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public enum TMEPViewCommand {
		vcUpdateTitle,
		vcGiveNavigator
	}
}
