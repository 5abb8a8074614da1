/*
 * Records one import: its file name, when it ran, the errors found and the per-journal results.
 * ImportInfoDlg fills it after an import.
 */
using System.Collections.Generic;
using Borland.Delphi;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>One import of the document's import history.</summary>
    public class ImportHistory : IImportHistory
    {
        public ImportHistory()
        {
            // Everything starts empty rather than null, and the lists are filled in place because
            // their setters are private.
            FileName = "";
            Errors = new List<TSieImportError>();
            JournalInfos = new List<IJournalImportInfo>();
        }

        public string FileName { get; set; }
        public TDateTime ImportDate { get; set; }
        public List<TSieImportError> Errors { get; private set; }
        public List<IJournalImportInfo> JournalInfos { get; private set; }
    }
}
