using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// What sets up a model manager when a storage unit takes it in (the manager's Init hands itself to InitModelManager).
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public partial interface IMEPModelManagerInitializator {
		void InitModelManager(object ModelManager);
	}
}
