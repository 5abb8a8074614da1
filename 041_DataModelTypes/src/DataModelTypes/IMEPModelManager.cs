using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// A model manager of a storage unit; its members come in with the parts that call them.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public partial interface IMEPModelManager {
		object GetStorageUnit();
	}
}
