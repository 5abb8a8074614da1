using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// Shows a model in a view of the program's main form; the WPF start hands in its view manager.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public interface IViewManager {
		void ShowView(IMEPModel AModel, object AOptions);
	}
}
