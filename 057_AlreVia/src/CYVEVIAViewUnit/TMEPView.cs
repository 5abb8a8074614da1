using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAModelUnit;
using DataModelTypes;

namespace CYVEVIAViewUnit
{
    /// <summary>
    /// What every view does alike: tell its observers, and move from one model to another.
    /// </summary>
    [TUnitName("CYVEVIAViewUnit")]
    public static partial class TMEPView
    {
        /// <summary>
        /// Tells each observer in the list (IMEPViewObserver) of the command.
        /// </summary>
        public static void NotifyObservers(IInterfaceList Observers, TMEPViewCommand Command, object Value)
        {
            for (int i = 0; i < Observers.GetCount(); i++)
            {
                IMEPViewObserver observer = Observers.Get(i) as IMEPViewObserver;
                if (observer != null)
                    observer.ViewNotification(Command, Value);
            }
        }

        /// <summary>
        /// The view leaves the views of its old model and joins those of the new one, so that only the model shown
        /// notifies it.
        /// </summary>
        public static void SetModel(IMEPView View, object OldModel, object NewModel)
        {
            IMEPModelNotification notification = View as IMEPModelNotification;
            if (notification == null)
                return;
            TMEPModel oldModel = OldModel as TMEPModel;
            if (oldModel != null)
                oldModel.RemoveView(notification);
            TMEPModel newModel = NewModel as TMEPModel;
            if (newModel != null)
                newModel.AddView(notification);
        }
    }
}
