// Stand-in for the maker's WPF view manager: it renders no view; ShowView only tells ShowViewEvent's listeners which model was asked for.
using System.Windows.Controls;
using DataModelTypes;

namespace Cyvevia.DataModel
{
    public delegate void ShowViewEventHandler(IMEPModel model, object options);

    public class ViewManager : ContentControl, IViewManager
    {
        public event ShowViewEventHandler ShowViewEvent;

        public void ShowView(IMEPModel AModel, object AOptions)
        {
            ShowViewEventHandler LHandler = ShowViewEvent;
            if (LHandler != null)
                LHandler(AModel, AOptions);
        }
    }
}
