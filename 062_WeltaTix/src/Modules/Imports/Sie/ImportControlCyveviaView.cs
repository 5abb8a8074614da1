using System.Collections.Generic;
using System.Windows.Controls;
using DataModelTypes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// The view of the open document's import control (its TImportControlModel) that the WPF view factory makes: the
    /// import history with what each import's checks found.
    /// </summary>
    public class ImportControlCyveviaView : UserControl, IMEPView
    {
        private ImportControlModelUnit.TImportControlModel model;
        private readonly List<IMEPViewObserver> observers = new List<IMEPViewObserver>();

        public void SetModel(object aModel, object aOptions)
        {
            model = aModel as ImportControlModelUnit.TImportControlModel;
            Content = model == null ? null : new ImportControlWithHistory { DataContext = new ImportHistoryViewModel(App.auditApp.ActiveStorageUnit, model.ImportHistory) };
        }

        public object GetModel()
        {
            return model;
        }

        public object GetInstance()
        {
            return this;
        }

        public void FreeInterface(out object ObjectReference)
        {
            ObjectReference = this;
        }

        public void Embed(Borland.Vcl.TWinControl Container) { }
        public void Disembed() { }
        public void ViewOpen() { }
        public void ViewClose(TViewResult aViewResult) { }
        public void SaveDataToModel() { }

        public void AddObserver(IMEPViewObserver Observer)
        {
            observers.Add(Observer);
        }

        public void RemoveObserver(IMEPViewObserver Observer)
        {
            observers.Remove(Observer);
        }
    }
}
