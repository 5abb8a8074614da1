namespace AuditAppUnit
{
    public abstract partial class TAuditApp
    {
        /// <summary>
        /// When the annual accounts program started the audit program to hand over last year's annual accounts (its
        /// command line names the audit file, /BKFILE, the closing of books file, /FROMFILE or /BKPATH, and what to take
        /// over, /ACCMAN=T, /ROWMAN=T, /SYNCBAS=T; TTransferAnnualAccount.CheckIfTransfer): the audit file is opened
        /// (unless it is the open document) and the transfer made into it. False when no transfer was asked for, it is
        /// refused or the audit file cannot be opened.
        /// </summary>
        public bool TransferFromAnnualAccountProgram()
        {
            string ReFileName = "";
            if (!TransferAnnualAccountUnit.TTransferAnnualAccount.CheckIfTransfer(ActiveStorageUnit, ref ReFileName))
                return false;
            AuditStorageUnit.TAuditStorageUnit Document = ActiveStorageUnit;
            TransferAnnualAccount = true;
            try
            {
                if (Document == null || !Borland.Vcl.Units.SysUtils.AnsiSameText(Document.FileName, ReFileName))
                    Document = ReadAll(ReFileName, "");
                if (Document == null)
                    return false;
                TransferAnnualAccountUnit.TTransferAnnualAccount.TransferDataFromAnnualAccountProgram(Document);
            }
            finally
            {
                TransferAnnualAccount = false;
            }
            return true;
        }
    }
}
