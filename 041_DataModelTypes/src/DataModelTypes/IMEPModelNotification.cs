using Borland.Delphi;

namespace DataModelTypes {
	/// <summary>
	/// A view that its model tells of changes (a command of the model with its value).
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public interface IMEPModelNotification {
		void ModelNotification(object Sender, int Command, object Value);
	}
}
