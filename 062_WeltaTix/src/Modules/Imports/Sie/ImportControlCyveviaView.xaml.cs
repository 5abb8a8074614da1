using System.Collections.Generic;
using System.Windows.Controls;
using DataModelTypes;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// The view of the document's import control (its model: ImportControlModelUnit.TImportControlModel): the import
    /// history, an import's info and deleting an import from the history.
    /// </summary>
    public partial class ImportControlCyveviaView : UserControl, IMEPView
    {
        private ImportControlModelUnit.TImportControlModel model;
        private readonly List<IMEPViewObserver> observers = new List<IMEPViewObserver>();

        public ImportControlCyveviaView()
        {
            InitializeComponent();
        }

        public void SetModel(object aModel, object aOptions)
        {
            model = (ImportControlModelUnit.TImportControlModel)aModel;
            TorvaVio.TMEPModelManager manager = (TorvaVio.TMEPModelManager)model.ModelManager;
            AuditStorageUnit.TAuditStorageUnit auditStorageUnit = manager.StorageUnit == null ? null : manager.StorageUnit.Owner as AuditStorageUnit.TAuditStorageUnit;
            ImportControl.DataContext = new ImportHistoryViewModel(auditStorageUnit, model.ImportHistory);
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

        public void Embed(Borland.Vcl.TWinControl Container)
        {
        }

        public void Disembed()
        {
        }

        public void ViewOpen()
        {
        }

        public void ViewClose(TViewResult aViewResult)
        {
        }

        /// <summary>The history is changed in place (a deleted import leaves it at once): nothing to save.</summary>
        public void SaveDataToModel()
        {
        }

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
