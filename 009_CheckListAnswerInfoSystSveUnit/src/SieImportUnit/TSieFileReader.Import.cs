using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
using ISieImportControlServiceUnit;
using StorageTypes;

namespace SieImportUnit
{
    /// <summary>How an SIE file is imported into a document (the default way only, so far).</summary>
    [TUnitName("SieImportUnit")]
    public enum TSieImportType
    {
        sitDefault
    }

    /// <summary>
    /// Imports an SIE file into a document's accounts database, and takes the SIE file out of a closing-of-books export.
    /// </summary>
    public partial class TSieFileReader
    {
        /// <summary>
        /// Reads the SIE file (any SIE type) and transfers its years, accounts, balances and journal entries into the
        /// document's accounts database; the file's name, check sum and the date are kept in the fundamental data. False,
        /// with the reader's critical errors shown, when the file cannot be imported, or when the user cancels at the
        /// registered import control's dialog (its checks run before the transfer and after it). Flag is handed on by
        /// nothing (what it switches stands nowhere).
        /// </summary>
        public static bool Import(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, TSieImportType ImportType, string FileName, bool Flag)
        {
            SieReaderUnit.TSieReader Reader = new SieReaderUnit.TSieReader();
            Reader.SieReaderOptions = (SieReaderTypesUnit.TSieReaderOptions)29859487;
            Reader.SieFileName = FileName;
            Reader.ExpectedSieTypes = SieReaderTypesUnit.TSetOfSieTypes.stSie1 | SieReaderTypesUnit.TSetOfSieTypes.stSie2 | SieReaderTypesUnit.TSetOfSieTypes.stSie3 | SieReaderTypesUnit.TSetOfSieTypes.stSie4;
            SieModelUnit.TSieModel Model = new SieModelUnit.TSieModel((System.ComponentModel.Component)null);
            SieReaderMessagesUnit.TSieReaderMessages Messages;
            Reader.Read(ref Model, out Messages);
            if (Messages.ReadingCancelledByUser())
                return false;
            if (Messages.CriticalErrorsCount > 0)
            {
                StringBuilder Text = new StringBuilder("The SIE file " + FileName + " cannot be imported:");
                for (int i = 0; i < Messages.MessageCount; i++)
                    if (Messages.MessageTypeByMessageItemId(i) == SieReaderMessagesUnit.TSieMessageType.smtCriticalError)
                        Text.Append("\r\n" + Messages.MessageTextByMessageItemId(i));
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgInfo, 0, Text.ToString(), "", "");
                return false;
            }
            // the import control the program's start registers (none on a bare Delphi side): the file's checks before the
            // transfer, each answered "cancel" (false) stops the import
            ISieImportControlService Control = ServiceProviderUnit.TServiceProvider.GetInstance().GetServices<ISieImportControlService>();
            List<TSieImportError> Errors = new List<TSieImportError>();
            if (Control != null && !CheckBeforeTransfer(Control, Errors, AuditStorageUnit, Model))
                return false;
            AccountsManagerInterfaceUnit.IAccountsManager AccountsManager = AuditStorageUnit.AccountsManager;
            AccountsManager.StopObservers();
            try
            {
                for (int i = 0; i < Model.FinancialYearCollection.Count; i++)
                    AMUtilitiesUnit.TAMUtilities.AddFinancialYearIfNotExists(Model.FinancialYearCollection[i].BeginningDate, Model.FinancialYearCollection[i].EndDate, AccountsManager);
                SieToAccountsManagerUnit.TSieToAccountsManager.TTransferOptions Options = new SieToAccountsManagerUnit.TSieToAccountsManager.TTransferOptions();
                Options.Country = SieToAccountsManagerUnit.TSieToAccountsManager.TCountry.cSweden;
                Options.TransferJournalEntries = true;
                Options.UpdateClosingBalances = true;
                SieToAccountsManagerUnit.TSieToAccountsManager.Transfer(Model, AccountsManager, Options);
            }
            finally
            {
                AccountsManager.StartObservers();
            }
            CompDataUnit.TCompData.SetFileImport_FileName(AuditStorageUnit, FileName);
            CompDataUnit.TCompData.SetFileImport_CheckSum(AuditStorageUnit, Cyvevia.Security.Crc32.Crc(FileName));
            CompDataUnit.TCompData.SetFileImport_DateOfFileImport(AuditStorageUnit, Borland.Vcl.Units.SysUtils.Now());
            AuditStorageUnit.AnythingChanged = true;
            if (Control != null)
                CheckAfterTransfer(Control, Errors, AuditStorageUnit, Model);
            return true;
        }

        /// <summary>
        /// The file's opening balances against its years before, its account types, its balances against the document's
        /// stored years and its vouchers' balances; false when the user cancelled at a dialog that showed what they found.
        /// </summary>
        static bool CheckBeforeTransfer(ISieImportControlService Control, List<TSieImportError> Errors, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, SieModelUnit.TSieModel Model)
        {
            if (!Control.CheckSieModelBalance(Errors, AuditStorageUnit, Model) || !Control.CheckSIEModelKTYP(Errors, AuditStorageUnit, Model))
                return false;
            List<TSieImportError> YearErrors = new List<TSieImportError>();
            if (!Control.CheckSieFileAndAccountsManagerBalances(YearErrors, AuditStorageUnit, Model) && YearErrors.Count > 0 &&
                !Control.ShowSieImportControlDialog(YearErrors, AuditStorageUnit, Model.SourceFileName, false, TSieImportControlTabIndex.None))
                return false;
            Control.MoveErrorToTotal(YearErrors, Errors);
            return Control.CheckJournalEntriesBalances(Errors, AuditStorageUnit, Model);
        }

        /// <summary>
        /// The accounts database's checks of what was transferred (account sums that are not zero, vouchers stored twice in
        /// the file's last year); the import with all that its checks found goes into the document's import history and is
        /// shown.
        /// </summary>
        static void CheckAfterTransfer(ISieImportControlService Control, List<TSieImportError> Errors, AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, SieModelUnit.TSieModel Model)
        {
            SieModelPart2Unit.TFinancialYear LastYear = Model.FinancialYearCollection.GetLastFinancialYear();
            Control.CheckBalanceError(Errors, AuditStorageUnit, Model);
            Control.CheckDuplicateVouchers(Errors, AuditStorageUnit, Model, LastYear.BeginningDate, LastYear.EndDate);
            IImportHistory History = Control.NewImportHistory();
            History.FileName = Model.SourceFileName;
            History.ImportDate = Borland.Vcl.Units.SysUtils.Now();
            History.Errors.AddRange(Errors);
            History.JournalInfos.AddRange(Control.GetJournalInfoList(Model, LastYear.UniqueId2));
            AuditStorageUnit.AuditManager.InsertImportControlModel().ImportHistory.Add(History);
            Control.ShowImportInfoDlg(AuditStorageUnit, Errors, Model.SourceFileName, History.JournalInfos);
        }

        /// <summary>
        /// A closing-of-books export (a storage file) holds the SIE file it was made with as the data of one of its
        /// entries: the entry whose data is an SIE file (its first tag "#FLAGGA") is written to a temporary file, which
        /// FileName then names (the caller deletes it). False when the export holds none.
        /// </summary>
        public static bool ExtractSieFromClosingOfBooks(ref string FileName)
        {
            IReadManager ReadManager = StorageManagerUnit.TStorageManager.GetReadManager(FileName);
            try
            {
                StorageXmlIndexUnit.IXMLFileType Index;
                ReadManager.CreateEntriesWithClass("", typeof(TStorageReadEntry), new TObjectList(), out Index);
                if (Index == null)
                    return false;
                foreach (System.Xml.XmlNode N in ((System.Xml.XmlNode)Index.GetDOMNode()).SelectNodes("//" + StorageXmlIndexUnit.TXMLFileType.EntryTag))
                {
                    TStorageReadEntry Entry = new TStorageReadEntry(new StorageXmlIndexUnit.TXMLEntryType(N, Index as TXMLNode, null), ReadManager.GetMetaData());
                    TMemoryStream Data = new TMemoryStream();
                    try
                    {
                        if (!ReadManager.ReadEntryData(Entry, Data))
                            continue;
                        byte[] Bytes = Data.Memory;
                        string Start = Encoding.ASCII.GetString(Bytes, 0, Math.Min(Bytes.Length, 64)).TrimStart('\uFEFF', ' ', '\t', '\r', '\n');
                        if (!Start.StartsWith("#FLAGGA", StringComparison.OrdinalIgnoreCase))
                            continue;
                        string TempFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".00A");
                        File.WriteAllBytes(TempFile, Bytes);
                        FileName = TempFile;
                        return true;
                    }
                    finally
                    {
                        Data.Free();
                    }
                }
                return false;
            }
            finally
            {
                ReadManager.Close();
            }
        }
    }
}
