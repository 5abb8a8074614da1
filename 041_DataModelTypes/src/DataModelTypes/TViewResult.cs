using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// How a view was closed.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public enum TViewResult {
		vrOk,
		vrCancel
	}
}
