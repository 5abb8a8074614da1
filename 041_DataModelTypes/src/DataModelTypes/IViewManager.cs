using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// Shows a model in a view of the program's main form and closes it; the WPF start hands in its view manager.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public interface IViewManager {
		void ShowView(IMEPModel AModel, object AOptions);

		/// <summary>Closes the view shown, with how it was closed.</summary>
		void CloseView(TViewResult AResult);
	}
}
