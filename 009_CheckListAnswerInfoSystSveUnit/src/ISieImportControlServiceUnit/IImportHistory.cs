using System.Collections.Generic;
using Borland.Delphi;

namespace ISieImportControlServiceUnit
{
    /// <summary>
    /// One import of the document's import history: the file, when it was imported, the errors its checks found and what it
    /// brought of each journal.
    /// </summary>
    [Borland.Delphi.TUnitName("ISieImportControlServiceUnit")]
    public interface IImportHistory
    {
        string FileName { get; set; }
        TDateTime ImportDate { get; set; }
        List<TSieImportError> Errors { get; }
        List<IJournalImportInfo> JournalInfos { get; }
    }
}
