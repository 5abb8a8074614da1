using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAModelUnit;
using DataModelTypes;
using TorvaVio;

namespace ValsaRen {
	/// <summary>
	/// Shows a model in a view on the form that owns the manager: the model's manager makes the view, which gets the model
	/// and its options, fills the form and opens; a view shown before is closed and taken away, as CloseView does. A model
	/// its manager makes no view of shows none.
	/// </summary>
	[TUnitNameAttribute("ValsaRen")]
	public class TMEPViewManager : Component, IViewManager {
		readonly Component FOwner;
		IMEPView FView;

		public TMEPViewManager(Component AOwner) {
			FOwner = AOwner;
		}

		/// <summary>The view shown (nil before ShowView).</summary>
		public IMEPView View {
			get { return FView; }
		}

		public void ShowView(IMEPModel AModel, object AOptions) {
			TMEPModelManager Manager = (TMEPModelManager)((TMEPModel)AModel).GetModelManagerInterface();
			IMEPView NewView = Manager.CreateView(FOwner, AModel, AOptions, FView);
			if (FView != null && !ReferenceEquals(FView, NewView)) {
				FView.ViewClose(TViewResult.vrCancel);
				FView.Disembed();
			}
			FView = NewView;
			if (FView == null)
				return;
			FView.SetModel(AModel, AOptions);
			FView.Embed(FOwner as TWinControl);
			FView.ViewOpen();
		}

		/// <summary>Closes the view shown and takes it away; nothing when none is shown.</summary>
		public void CloseView(TViewResult AResult) {
			if (FView == null)
				return;
			FView.ViewClose(AResult);
			FView.Disembed();
			FView = null;
		}
	}
}
