/*
 * Declares the SAF-T import's checks and dialogs, reusing the SIE import's error type, tab index
 * and journal info. Unlike the SIE service, none of its methods takes a parsed model. Journal
 * figures come in as plain sums and counts, and the journal-entry check takes the file name and an
 * IExchangeJournals source instead.
 */
using System.Collections.Generic;
using BaseAppStorageUnit;
using Cyvevia.Utils.Exchange.Interfaces;
using ISieImportControlServiceUnit;

namespace ISaftImportControlServiceUnit
{
    /// <summary>
    /// The checks a SAF-T import runs (the SIE import's error kinds and dialogs), registered by the program's start.
    /// </summary>
    [Borland.Delphi.TUnitName("ISaftImportControlServiceUnit")]
    public interface ISaftImportControlService
    {
        /// <summary>
        /// Builds the journal infos of one series from its debit and credit sums, its entry and row
        /// counts and its original ids.
        /// </summary>
        List<IJournalImportInfo> GetJournalInfoList(string serie, double sumDebit, double sumCredit, int journalEntryCount, int ledgerEntryCount, List<string> orginalStringIds);
        void CheckBalanceError(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, int testNoOfYears);
        bool CheckJournalEntriesBalances(string fileName, List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, IExchangeJournals exchangeJournals);
        bool ShowSaftImportControlDialog(List<TSieImportError> errorList, TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab);
        void ShowImportInfoDlg(TBaseAppStorageUnit appStorageUnit, List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems);
    }
}
