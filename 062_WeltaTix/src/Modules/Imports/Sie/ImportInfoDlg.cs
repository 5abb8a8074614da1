using System.Collections.Generic;
using System.Windows;
using ISieImportControlServiceUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// Shows what an import brought (each journal's vouchers, sums, missing and repeated voucher numbers) and the default
    /// import tests over the errors its checks found.
    /// </summary>
    public class ImportInfoDlg
    {
        public static void ShowDlg(AuditStorageUnit.TAuditStorageUnit auditStorageUnit, List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems)
        {
            ImportHistory importHistory = new ImportHistory();
            importHistory.FileName = fileName;
            importHistory.ImportDate = Borland.Vcl.Units.SysUtils.Now();
            importHistory.Errors.AddRange(errors);
            importHistory.JournalInfos.AddRange(verificationItems);

            Window w = new ImportInfoView();
            w.DataContext = new ImportInfoViewModel(auditStorageUnit, importHistory);
            w.ShowDialog();
        }
    }
}
