using CYVEVIAMessagesUnit;
using LogNetUnit;
using NewYearDocumentationPdfUnit;

namespace AuditAppUnit
{
    /// <summary>
    /// The user's lock of a document: a locked file is read and printed, no longer changed or saved over (a new financial
    /// year is made from it).
    /// </summary>
    public abstract partial class TAuditApp
    {
        /// <summary>
        /// Locks the document: unless ADontAsk the user is asked first (a bureau file with the bureau's question);
        /// AAskResult names the PDFs of the documentation made before the lock (arYesSubAskResultCancel: none). The lock is
        /// written into the file at once. False, with nothing locked, when the user says no, the file is locked already or it
        /// could not be saved.
        /// </summary>
        public bool UserLockFile(AuditStorageUnit.TAuditStorageUnit AAuditStorageUnit, bool ADontAsk, TAskResultNewYearDocumentationPdf AAskResult)
        {
            if (AAuditStorageUnit == null || AAuditStorageUnit.UserHasLockedFile)
                return false;
            if (!ADontAsk)
            {
                string Question = AAuditStorageUnit.IsBureauFile ? AuditAppRes.Properties.Resources.cLockFileQuestionBureau1 : AuditAppRes.Properties.Resources.cLockFileQuestion1;
                if (TMEPMessages.AskMsg(0, Question + " " + AuditAppRes.Properties.Resources.cLockFileQuestion2) != TAskMsgResult.amrYes)
                    return false;
            }
            if ((AAskResult & (TAskResultNewYearDocumentationPdf.nydoPdf | TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc)) != 0)
            {
                PrintTreeUnit.TPrintTreeRoot PrintTree = BuildPrintTreeUnit.Units.BuildPrintTreeUnit.BuildPrtTree(AAuditStorageUnit);
                if (PrintTree != null && (AAskResult & TAskResultNewYearDocumentationPdf.nydoPdf) != 0)
                    PrintDlgUnit.TPrintDlgForm.CreateFullDokPDF(PrintDlgUnit.TPrintDlgForm.qj.bzp, AAuditStorageUnit, PrintTree, false);
                if (PrintTree != null && (AAskResult & TAskResultNewYearDocumentationPdf.nydoPdfWithExtDoc) != 0)
                    PrintDlgUnit.TPrintDlgForm.CreateFullDokPDF(PrintDlgUnit.TPrintDlgForm.qj.bzp, AAuditStorageUnit, PrintTree, true);
            }
            AAuditStorageUnit.UserHasLockedFile = true;
            if (!WriteAll(false, false, AAuditStorageUnit, false))
            {
                AAuditStorageUnit.UserHasLockedFile = false;
                return false;
            }
            TLog.Msg(TLog.fb.bop, "{5B0E8C21-7D64-4A3F-9E1B-C2F47A6D3E90}", TLogLevel.llNormal, TLogType.ltInfo, "UserLockFile [" + AuditBasicUnit.TAuditBasic.StorageUnitToString(AuditBasicUnit.TAuditBasic.fj.box, AAuditStorageUnit) + "]");
            return true;
        }
    }
}
