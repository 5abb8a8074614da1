using System.Collections.Generic;
using System.Linq;
using ISieImportControlServiceUnit;
using WeltaTix.ViewModel;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// One import as the import-info dialog and the import history show it: the file and when it was imported, what it
    /// brought of each journal, and the default import tests run over the errors its checks found.
    /// </summary>
    public class ImportInfoViewModel : ViewModelBase
    {
        public ImportInfoViewModel(AuditStorageUnit.TAuditStorageUnit auditStorageUnit, IImportHistory importHistory)
        {
            ImportHistory = importHistory;
            TestResults = ImportTest.DefaultTests.Select(test => test.Run(auditStorageUnit, importHistory.Errors)).ToList();
        }

        public IImportHistory ImportHistory { get; private set; }
        public string FileName { get { return ImportHistory.FileName; } }
        public string ImportDate { get { return SieImportControl.VisualDate(ImportHistory.ImportDate); } }
        public List<IJournalImportInfo> JournalInfos { get { return ImportHistory.JournalInfos; } }
        public List<ImportTestResultViewModel> TestResults { get; private set; }

        public override string ToString()
        {
            return ImportDate + " " + FileName;
        }
    }
}
