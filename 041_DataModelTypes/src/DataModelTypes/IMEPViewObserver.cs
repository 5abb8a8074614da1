using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// Listens to a view (the view manager: the title, the navigator a view hands out).
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public interface IMEPViewObserver {
		void ViewNotification(TMEPViewCommand Command, object Value);
	}
}
