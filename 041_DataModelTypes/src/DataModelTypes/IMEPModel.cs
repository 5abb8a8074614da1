using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// A model of a model manager; its members come in with the parts that call them.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public partial interface IMEPModel {
		IMEPModelManager GetModelManagerInterface();
	}
}
