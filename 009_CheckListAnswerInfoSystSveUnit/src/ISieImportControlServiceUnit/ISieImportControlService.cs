using System.Collections.Generic;
using BaseAppStorageUnit;
using Borland.Delphi;
using SieModelUnit;

namespace ISieImportControlServiceUnit
{
    /// <summary>
    /// The checks an SIE import runs on the file's model and the document's accounts, and the dialogs that show what they
    /// find (the program's start registers the implementation with TServiceProvider). A check adds what it finds to the
    /// total list; one that returns false was answered with "cancel" (or found a difference that stops the import).
    /// </summary>
    [Borland.Delphi.TUnitName("ISieImportControlServiceUnit")]
    public interface ISieImportControlService
    {
        void MoveErrorToTotal(List<TSieImportError> errorList, List<TSieImportError> totalErrList);
        bool CheckSieModelBalance(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel);
        bool CheckSIEModelKTYP(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel);
        void CheckBalanceError(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel);
        bool CheckSieFileAndAccountsManagerBalances(List<TSieImportError> finacialYearErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel);
        void CheckDuplicateVouchers(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel, TDateTime beginningDate, TDateTime endDate);
        bool CheckJournalEntriesBalances(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel);
        bool ShowSieImportControlDialog(List<TSieImportError> errorList, TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab);
        List<IJournalImportInfo> GetJournalInfoList(TSieModel sieModel, int financialYearUniqueIdSM);
        void ShowImportInfoDlg(TBaseAppStorageUnit appStorageUnit, List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems);
        IImportHistory NewImportHistory();
        IJournalImportInfo NewJournalImportInfo(string JournalId);
    }
}
