// Stand-in for the maker's WPF view manager: it renders no view (View stays nil); it keeps the model it was asked to show, makes the container frame its program gives for the Delphi views (GetDelphiNetViewContainer) the first time, tells ShowViewEvent's listeners about it, and on CloseView lets it go and raises ViewClosedEvent.
using System.Windows.Controls;
using DataModelTypes;

namespace Cyvevia.DataModel
{
    public delegate void ShowViewEventHandler(IMEPModel model, object options);

    public delegate void ViewClosedEventHandler(ViewManager sender);

    public class ViewManager : ContentControl, IViewManager
    {
        public event ShowViewEventHandler ShowViewEvent;

        public event ViewClosedEventHandler ViewClosedEvent;

        /// <summary>The model shown; nil when none is.</summary>
        public IMEPModel Model { get; private set; }

        /// <summary>The view of the model; no view is rendered here.</summary>
        public object View { get; private set; }

        /// <summary>How the last view was closed.</summary>
        public TViewResult ViewResult { get; private set; }

        /// <summary>The frame the Delphi views are shown in (made by GetDelphiNetViewContainer when the first model is shown).</summary>
        public Borland.Vcl.TFrame DelphiViewContainer { get; private set; }

        /// <summary>The frame the program shows its Delphi views in; none by default.</summary>
        protected virtual Borland.Vcl.TFrame GetDelphiNetViewContainer()
        {
            return null;
        }

        public void ShowView(IMEPModel AModel, object AOptions)
        {
            if (DelphiViewContainer == null)
                DelphiViewContainer = GetDelphiNetViewContainer();
            Model = AModel;
            ShowViewEventHandler LHandler = ShowViewEvent;
            if (LHandler != null)
                LHandler(AModel, AOptions);
        }

        public void CloseView(TViewResult AResult)
        {
            ViewResult = AResult;
            Model = null;
            ViewClosedEventHandler LHandler = ViewClosedEvent;
            if (LHandler != null)
                LHandler(this);
        }
    }
}
