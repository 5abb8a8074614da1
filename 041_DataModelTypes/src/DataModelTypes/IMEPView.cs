using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// A view a model manager makes for one of its models; its members come in with the parts that call them.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public partial interface IMEPView {
	}
}
