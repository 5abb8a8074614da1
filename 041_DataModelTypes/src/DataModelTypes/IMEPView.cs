using Borland.Delphi;
using Borland.Vcl;

namespace DataModelTypes {
	/// <summary>
	/// A view of a model: the view manager gives it its model and options, embeds it in a container, opens and closes it,
	/// and listens to it through its observers.
	/// </summary>
	[TUnitNameAttribute("DataModelTypes")]
	public partial interface IMEPView {
		void SetModel(object aModel, object aOptions);
		object GetModel();
		object GetInstance();
		void FreeInterface(out object ObjectReference);
		void Embed(TWinControl Container);
		void Disembed();
		void ViewOpen();
		void ViewClose(TViewResult aViewResult);
		void SaveDataToModel();
		void AddObserver(IMEPViewObserver Observer);
		void RemoveObserver(IMEPViewObserver Observer);
	}
}
