using System;
using System.IO;
using System.Text;
using Borland.Delphi;
using Borland.Vcl;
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
    /// Imports an SIE file into a document's accounts database.
    /// </summary>
    public partial class TSieFileReader
    {
        /// <summary>
        /// Reads the SIE file (any SIE type) and transfers its years, accounts, balances and journal entries into the
        /// document's accounts database; the file's name and the date are kept in the fundamental data. False,
        /// with the reader's critical errors shown, when the file cannot be imported. Flag is handed on by nothing (what it
        /// switches stands nowhere).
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
                    if (Messages.MessageTypeByMessageItemId(i) == (SieReaderMessagesUnit.TSieMessageType)4)
                        Text.Append("\r\n" + Messages.MessageTextByMessageItemId(i));
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.ekInformation, 0, Text.ToString(), "", "");
                return false;
            }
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
            CompDataUnit.TCompData.SetFileImport_DateOfFileImport(AuditStorageUnit, Borland.Vcl.Units.SysUtils.Now());
            return true;
        }
    }
}
