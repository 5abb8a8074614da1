/*
 * Wraps the document's import history for the view. Each entry gets an ImportInfoViewModel in
 * Imports, kept in step with the list, and a deletion removes an entry from both.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISieImportControlServiceUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>The document's import history: its imports, the one selected, and deleting one from the history.</summary>
    public class ImportHistoryViewModel : ViewModelBase
    {
        private readonly List<IImportHistory> history;
        private ImportInfoViewModel selectedImportHistory;

        public ImportHistoryViewModel(AuditStorageUnit.TAuditStorageUnit auditStorageUnit, List<IImportHistory> history)
        {
            // Keeps the caller's list itself, not a copy, so a removal here changes the document's
            // history directly.
            this.history = history;
            Imports = new ObservableCollection<ImportInfoViewModel>();
            foreach (IImportHistory import in history)
                Imports.Add(new ImportInfoViewModel(auditStorageUnit, import));
        }

        public ObservableCollection<ImportInfoViewModel> Imports { get; private set; }

        public ImportInfoViewModel SelectedImportHistory
        {
            get { return selectedImportHistory; }
            set
            {
                selectedImportHistory = value;
                NotifyPropertyChanged("SelectedImportHistory");
            }
        }

        /// <summary>Removes the import from the document's history.</summary>
        public void DeleteImportItem(ImportInfoViewModel item)
        {
            // Removes the entry from the history first, then from the shown list. A deleted item
            // that was selected is cleared, so the view does not point at a removed import.
            history.Remove(item.ImportHistory);
            Imports.Remove(item);
            if (SelectedImportHistory == item)
                SelectedImportHistory = null;
        }
    }
}
