/*
 * Runs consistency checks on a parsed SIE model and on the data already stored in the accounts
 * manager, and turns each problem found into a TSieImportError. Several public checks fill a local
 * error list, may show it in SieImportControlDlg with a chosen start tab, and then move it into
 * the caller's total list. The caller's total list therefore grows across calls. The caller passes
 * the same storage unit to each check, and it must be a TAuditStorageUnit, because several methods
 * cast to that type to reach the accounts manager. Other helpers build per-journal import
 * summaries, listing missing and repeated original entry numbers, and map each error class to a
 * dialog tab.
 */
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using AMUtilitiesUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using DataProviderInterfaceUnit;
using FinancialYearsManagerUnit;
using ISieImportControlServiceUnit;
using CYVEVIADateUnit;
using System;
using SieModelJournalEntryUnit;
using SieModelLedgerEntryUnit;
using SieModelPart2Unit;
using SieModelUnit;
using TFinancialYear = SieModelPart2Unit.TFinancialYear;

namespace WeltaTix.Modules.Imports.Sie 
{
  /// <summary>
  /// Has no fields and keeps no state between calls, so every check depends only on its arguments
  /// and on what the accounts manager returns.
  /// </summary>
  public class SieImportControl : ISieImportControlService
  {
    /// <summary>
    /// Instance entry point for the service interface; it forwards to the static version, which
    /// does the work.
    /// </summary>
    public void MoveErrorToTotal(List<TSieImportError> errorList, List<TSieImportError> totalErrList)
    {
      MoveAllErrorToTotal(errorList, totalErrList);
    }

    /// <summary>
    /// Appends every error to the total list and then empties the source list, so a list moved
    /// twice does not add its errors twice. A null source list is ignored, but the total list must
    /// not be null.
    /// </summary>
    public static void MoveAllErrorToTotal(List<TSieImportError> errorList, List<TSieImportError> totalErrList)
    {
      if (errorList != null)
      {
        totalErrList.AddRange(errorList);
        errorList.Clear();
      }
    }

    /// <summary>
    /// Formats the date as a four-digit year, two-digit month and two-digit day joined by hyphens.
    /// Every period text shown in the difference errors is built with this method.
    /// </summary>
    public static string VisualDate(TDateTime date)
    {
      return ((DateTime)date).ToString("yyyy-MM-dd"); //$NON-NLS-2$
    }

    /// <summary>
    /// Compares each opening balance of financialYear with the closing balance of the same account
    /// in prevFinacialYear. An account with no closing balance in the earlier year is skipped. For
    /// example, if the earlier year closes an account at 1200 and the later year opens it at 1150,
    /// one SieDiffAccountError is added, carrying both amounts and both boundary dates.
    /// </summary>
    private void CheckBalance(List<TSieImportError> siefileErrList, TSieModel sieModel, TFinancialYear financialYear, TFinancialYear prevFinacialYear)
    {
      for (int openingBalanceIndex = 0; openingBalanceIndex < financialYear.OpeningBalanceCollection.Count; openingBalanceIndex++)
      {
        TOpeningBalance openingBalance = financialYear.OpeningBalanceCollection.get_Items(openingBalanceIndex);
        // The match is by account id only, so the order of the two balance collections does not
        // matter.
        TClosingBalance prevClosingBalance = prevFinacialYear.ClosingBalanceCollection.FindClosingBalance(openingBalance.AccountId);
        string accountName = sieModel.AccountCollection.FindAccountById(openingBalance.AccountId).AccountName;
        
        if ((prevClosingBalance != null) && (openingBalance != null))
        {
          if (openingBalance.Amount != prevClosingBalance.Amount)
          {
            accountName = sieModel.AccountCollection.FindAccountById(openingBalance.AccountId).AccountName;
            siefileErrList.Add(new SieDiffAccountError(accountName, openingBalance.AccountId, (decimal) prevClosingBalance.Amount, (decimal) openingBalance.Amount, 
                                                                    VisualDate(prevFinacialYear.EndDate),
                                                                    VisualDate(financialYear.BeginningDate)));      
          }
        }
      }
    } 

    /// <summary>
    /// The cast needs an audit storage unit, because a plain base unit has no data provider.
    /// </summary>
    private IDataProvider GetDataProvider(TBaseAppStorageUnit appStorageUnit)
    {
      return (appStorageUnit as TAuditStorageUnit).GetDataProvider();
    }

    /// <summary>
    /// Checks every pair of adjacent years in the file, starting from the last year and stepping
    /// back one year per pass. With three years Y1, Y2 and Y3, the first pass checks Y3 against Y2,
    /// the second checks Y2 against Y1, and the third finds no earlier year and does nothing. With
    /// one year or none, nothing is checked.
    /// </summary>
    public bool CheckSieModelBalance(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel)
    {
      bool returnValue = true; // Default OK
      List<TSieImportError> siefileErrList = new List<TSieImportError>();
      try
      {
        TFinancialYearCollection financialYearCollection = sieModel.FinancialYearCollection;
        if (financialYearCollection.Count > 1)
        {
          TFinancialYear finISY = financialYearCollection.GetLastFinancialYear();
          TFinancialYear finISYprev = financialYearCollection.GetPreviousFinancialYear(finISY);
          for (int ind = 0; ind < financialYearCollection.Count; ind++)
          {
            // The loop runs Count times, but the walk ends early once GetPreviousFinancialYear
            // returns null for the oldest year.
            if (finISYprev != null)
            {
              CheckBalance(siefileErrList, sieModel, finISY, finISYprev);
              finISY = finISYprev;
              finISYprev = financialYearCollection.GetPreviousFinancialYear(finISY);
            }
          }
        }

        // The dialog opens only when at least one difference was found, and the method returns
        // false only when the dialog itself returns false.
        if ((siefileErrList != null) && (siefileErrList.Count > 0))
       {
          if (!this.ShowSieImportControlDialog(siefileErrList, appStorageUnit, sieModel.SourceFileName, false, TSieImportControlTabIndex.None))
            returnValue = false;
        }
      }
      finally
      {
        // This runs inside finally, so errors found before an exception still reach the total
        // list.
        this.MoveErrorToTotal(siefileErrList, totalErrList);
      }
      return returnValue;
    }


    /// <summary>
    /// Maps each of the four known account types to a fixed display label for the KTYP error. Any
    /// other value, atNone included, gets the fallback label.
    /// </summary>
    private string GetKTYPText(SieModelPart2Unit.TAccountType accountType)
    {
      switch (accountType)
      {
        case SieModelPart2Unit.TAccountType.atBalanceSheet:
          return "Tillgång";
        case SieModelPart2Unit.TAccountType.atAssetAccount:
          return "Skuld";
        case SieModelPart2Unit.TAccountType.atIncomeStatement:
          return "Intäkt";
        case SieModelPart2Unit.TAccountType.atCostAccount:
          return "Kostnad";
      }
      return "Okänd KTYP"; //$NON-NLS-2$
    }

    /// <summary>
    /// Account ids that start with '1' must have type atBalanceSheet. The account id must not be
    /// empty, because its first character is read.
    /// </summary>
    private bool CheckAssetError(TAccount account, SieModelPart2Unit.TAccountType accountType)
    {
      return ((account.AccountId[0] == '1') && (accountType != SieModelPart2Unit.TAccountType.atBalanceSheet));
    }

    /// <summary>
    /// Account ids that start with '2' must have type atAssetAccount.
    /// </summary>
    private bool CheckLiabilityError(TAccount account, SieModelPart2Unit.TAccountType accountType)
    {
      return ((account.AccountId[0] == '2') && (accountType != SieModelPart2Unit.TAccountType.atAssetAccount));
    }

    /// <summary>
    /// Account ids whose first digit is 3 to 8 must be either cost or income accounts. Ids that
    /// start with 0, 9 or any other character are not checked by any of the three rules.
    /// </summary>
    private bool CheckCostOrIncomeError(TAccount account, SieModelPart2Unit.TAccountType accountType)
    {
      return (('3' <= account.AccountId[0]) && (account.AccountId[0] <= '8')) && 
             (accountType != SieModelPart2Unit.TAccountType.atCostAccount) &&
             (accountType != SieModelPart2Unit.TAccountType.atIncomeStatement);
    }

    /// <summary>
    /// Checks the declared type of every account in the file against its number range. At most one
    /// error is added per account, because the three rules are tried in order and the first match
    /// wins. For example, account 2440 declared as atBalanceSheet fails the '2' rule and is
    /// reported with the label for atBalanceSheet. On errors, the dialog opens on the KTYPInSIETab.
    /// </summary>
    public bool CheckSIEModelKTYP(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel)
    {
      bool returnValue = true; // Default OK
      List<TSieImportError> sieFileErrors = new List<TSieImportError>();            
      try
      {
        for (int index = 0; index < sieModel.AccountCollection.Count; index++)
        {
          TAccount account = sieModel.AccountCollection.get_Items(index);
          SieModelPart2Unit.TAccountType accountType = sieModel.AccountCollection.FindAccountById(account.AccountId).AccountType;          
          // Accounts without a declared type are skipped entirely.
          if (accountType != SieModelPart2Unit.TAccountType.atNone)
          {
            string accountName = sieModel.AccountCollection.FindAccountById(account.AccountId).AccountName;
            if (CheckAssetError(account, accountType)) sieFileErrors.Add(new SieAccountKTYPError(accountName, account.AccountId, "", GetKTYPText(accountType)));
            else if (CheckLiabilityError(account, accountType)) sieFileErrors.Add(new SieAccountKTYPError(accountName, account.AccountId, "", GetKTYPText(accountType)));
            else if (CheckCostOrIncomeError(account, accountType)) sieFileErrors.Add(new SieAccountKTYPError(accountName, account.AccountId, "", GetKTYPText(accountType)));
          }
        }
        
        if ((sieFileErrors != null) && (sieFileErrors.Count > 0))
        {
          if (!this.ShowSieImportControlDialog(sieFileErrors, appStorageUnit, sieModel.SourceFileName, false, TSieImportControlTabIndex.KTYPInSIETab))
            returnValue = false;
        }
      }
      finally
      {
        this.MoveErrorToTotal(sieFileErrors, totalErrList);
      }
      return returnValue;
    }

    /// <summary>
    /// For each year in the file, looks up the stored year with the same begin and end dates and
    /// sums its account list. Any sum other than zero is reported as a SieBalanceImportError, with
    /// the period shown as two ISO 8601 dates. No dialog is shown, and this check has no return
    /// value.
    /// </summary>
    public void CheckBalanceError(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel)
    {
      IAccountsManager am = (appStorageUnit as TAuditStorageUnit).AccountsManager;      
      List<TSieImportError> balanceErrList = new List<TSieImportError>();      
      try
      {
        for (int ftIx = 0; ftIx < sieModel.FinancialYearCollection.Count; ftIx++)
        {
          decimal amount = 0;
          int finUID = TAMUtilities.GetFinancialYearUniqueIdByDates(sieModel.FinancialYearCollection.get_Items(ftIx).BeginningDate, sieModel.FinancialYearCollection.get_Items(ftIx).EndDate, am);
          // A negative id means no stored year matched the dates, so the amount stays zero and
          // nothing is reported.
          if (finUID >= 0) amount = (decimal)TAMUtilities.CheckSumInAccountList(am, finUID);
          if (amount != 0)
          {
            string period = TCyveviaDate.DateTimeToISO8601Str(sieModel.FinancialYearCollection.get_Items(ftIx).BeginningDate) + " - " + TCyveviaDate.DateTimeToISO8601Str(sieModel.FinancialYearCollection.get_Items(ftIx).EndDate);
            balanceErrList.Add(new SieBalanceImportError(amount, period));
          }          
        }
      }
      finally
      {
        if (balanceErrList.Count > 0) MoveErrorToTotal(balanceErrList, totalErrList);
      }      
    }

    /// <summary>
    /// Compares only the file's last year with the stored years next to it. The closing check runs
    /// only when that year starts before the stored year at index 0, and it uses the stored year at
    /// amIndex - 1. The opening check always runs, against the stored year at amIndex + 1.
    /// Differences are appended straight to the list passed in, and the result is false when either
    /// check finds any.
    /// </summary>
    public bool CheckSieFileAndAccountsManagerBalances(List<TSieImportError> finacialYearErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel)
    {
      TFinancialYearsManager financialYears = (appStorageUnit as TAuditStorageUnit).FinancialYears;
      IAccountsManager am = (appStorageUnit as TAuditStorageUnit).AccountsManager;
      bool returnValue = true;
      // With no stored years there is nothing to compare, and the check passes.
      if (financialYears.Count > 0)
      {
        IFinancialYear financialYear;
        IFinancialYear financialYearInSieYear;
        TDateTime start = sieModel.FinancialYearCollection.GetLastFinancialYear().BeginningDate;
        TDateTime end = sieModel.FinancialYearCollection.GetLastFinancialYear().EndDate;
        bool earlier = start < financialYears.get_FinancialYears(0).GetStartDate();
        int amIndex = financialYears.IndexOf(start, end);
        // The account list for the stored year matching the file's year. It is null when amIndex
        // is outside the stored range or that year cannot be resolved.
        IAccountList accounts = GetAccountListFromAccountsManager(am, financialYears, amIndex, out financialYearInSieYear);
        if (earlier == true)
        {
          int amIndexPrev = amIndex - 1;
          IAccountList accountsPrev = GetAccountListFromAccountsManager(am, financialYears, amIndexPrev, out financialYear);
          // The closing check is skipped when no stored year exists at the previous index.
          if (financialYear != null)
            returnValue &= CheckClosing(finacialYearErrList, sieModel, accountsPrev, financialYear, accounts, financialYearInSieYear);
        }

        int amIndexNext = amIndex + 1;
        IAccountList accountsNext = GetAccountListFromAccountsManager(am, financialYears, amIndexNext, out financialYear);
        bool result = CheckOpening(finacialYearErrList, sieModel, accountsNext, financialYear, accounts, financialYearInSieYear);
        returnValue &= result;
      }
      return returnValue;
    }

    /// <summary>
    /// Resolves the stored year at index into its account list, sorted by account id in ascending
    /// order. An index outside 0..Count-1 returns null, with financialYear also set to null. The
    /// accounts manager must return exactly one year for that year's dates. If that year has unique
    /// id -1, financialYear is set but the list stays null, which callers must handle.
    /// </summary>
    private IAccountList GetAccountListFromAccountsManager(IAccountsManager am, TFinancialYearsManager financialYearsManager, int index, out IFinancialYear financialYear)
    {
      IAccountList accounts = null;      
      financialYear = null;
      if ((0 <= index) && (index < financialYearsManager.Count))
      {
        IFinancialYearQuery queryFinancialYear = am.NewFinancialYearQuery();
        queryFinancialYear.SetBeginDate(financialYearsManager.get_FinancialYears(index).GetStartDate());
        queryFinancialYear.SetEndDate(financialYearsManager.get_FinancialYears(index).GetEndDate());
        IFinancialYearList YearList = am.GetFinancialYearList(queryFinancialYear);
        if (YearList.GetCount() == 1)
        {
          financialYear = YearList.GetFinancialYear(0);
          if (financialYear.GetUniqueId() != -1)
          {
            IAccountQuery queryAccountOf = am.NewAccountQuery();
            queryAccountOf.SetFinancialYearUniqueId(YearList.GetFinancialYear(0).GetUniqueId());
            queryAccountOf.SetSortOrder(TAccountSortOrder.aoAccountIdAsc);
            accounts = am.GetAccountList(queryAccountOf);
          }
        }
      }
      return accounts;
    }

    /// <summary>
    /// Decides whether any account that appears in the accounts manager carries data that makes the
    /// closing comparison meaningful. For balance-sheet accounts, that means an opening balance in
    /// financialYear that is not zero and differs from its closing balance. For other accounts, it
    /// means a closing balance other than zero in the stored copy of the file's year. The loop does
    /// not stop at the first hit, but the result is the same.
    /// </summary>
    private bool ExistsOpeningNextYearForAnyAccount(MergeClosingTestAccLists mergedAccountList, IFinancialYear financialYear, IAccountList accountsForInSieYear, IFinancialYear financialYearInSieYear)
    {
      bool returnValue = false;                
      for (int index = 0; index < mergedAccountList.List.Count; index++)
      {
        AccCheckClosing accCheck = mergedAccountList.List[index];
        if (accCheck.AccAMM != null)
        {
          if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet)
          {
            IBalance balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
            if (balance != null) returnValue = returnValue || ((balance.GetOpening() != 0) && (balance.GetOpening() != balance.GetClosing()));
          }
          else
          {
            // IndexInAM is used as a position in accountsForInSieYear, so the merge must have
            // taken its indexes from that same sorted list.
            IBalance balance1 = accountsForInSieYear.GetAccount(accCheck.IndexInAM).GetFinancialYearBalance(financialYearInSieYear.GetUniqueId());
            if (balance1 != null) returnValue = returnValue || (balance1.GetClosing() != 0); 
          }
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Compares the file's last-year closing figures with the stored data, one row per account from
    /// the merged list, and reports each difference with the file value first. For balance-sheet
    /// accounts, the file's closing balance is compared with the opening balance in financialYear.
    /// Other accounts compare the file's result amount with the stored closing balance of the
    /// file's year. A side with no amount counts as zero. For example, a file closing of 1000
    /// against a stored opening of 950 gives one error (1000, 950).
    /// </summary>
    private bool CheckClosing(List<TSieImportError> finacialYearErrList, TSieModel sieModel, IAccountList accounts, IFinancialYear financialYear, IAccountList accountsForInSieYear, IFinancialYear financialYearInSieYear)
    {
      bool returnValue = true;
      IBalance balance = null;
      TFinancialYear sieFinancialYear = sieModel.FinancialYearCollection.GetLastFinancialYear();
      MergeClosingTestAccLists mergedAccountList = new MergeClosingTestAccLists(accounts, financialYear, sieModel);
      string sSie = VisualDate(sieFinancialYear.BeginningDate) + " - " + VisualDate(sieFinancialYear.EndDate);
      string amPeriod = VisualDate(financialYear.GetBeginDate()) + " - " + VisualDate(financialYear.GetEndDate());
      bool existsOpeningNextYearForAnyAccount = ExistsOpeningNextYearForAnyAccount(mergedAccountList, financialYear, accountsForInSieYear, financialYearInSieYear);
      // When no account has such data, the whole comparison is skipped and the method returns
      // true.
      if (existsOpeningNextYearForAnyAccount)
      {
        for (int index = 0; index < mergedAccountList.List.Count; index++)
        {
          AccCheckClosing accCheck = mergedAccountList.List[index];
          // Rows flagged as internal are deliberately left out of every comparison.
          if (accCheck.IsInternal) /* Ignore}*/;
            else if ((accCheck.AccAMM != null) && ((accCheck.AccClosingBalSM != null) || (accCheck.AccResSM != null)))
          {
            decimal sieValue;
            if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet)
            {                              
              if (accCheck.AccClosingBalSM != null) sieValue = (decimal)accCheck.AccClosingBalSM.Amount; 
              else sieValue = 0;
              balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
              decimal amValue = 0;
              if (balance != null) amValue = (decimal)balance.GetOpening();
              if (sieValue != amValue)
              {
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, sieValue, amValue, sSie, amPeriod));
                returnValue = false;
              }
            }
            else
            {
              if (accCheck.AccResSM != null) sieValue = (decimal)accCheck.AccResSM.Amount; 
              else sieValue = 0;
              balance = accountsForInSieYear.GetAccount(accCheck.IndexInAM).GetFinancialYearBalance(financialYearInSieYear.GetUniqueId());
              decimal BalanceValue = 0;
              if (balance != null) BalanceValue = (decimal)balance.GetClosing();
              if (sieValue != BalanceValue)
              {                
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, sieValue, BalanceValue, sSie, amPeriod));
                returnValue = false;
              }
            }
          }
          else if (accCheck.AccAMM != null)
          {
            if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet)
            {
              balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
              if ((balance != null) && (balance.GetOpening() != 0)) // Detta är inga konstiga konton utan slutsummor och liknande.
              {
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, 0, (decimal)balance.GetOpening(), sSie, amPeriod));                
                returnValue = false;
              }
            }
            else
            {
              balance = accountsForInSieYear.GetAccount(accCheck.IndexInAM).GetFinancialYearBalance(financialYearInSieYear.GetUniqueId());
              if ((balance != null) && (balance.GetClosing() != 0))
              {
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, 0, (decimal)balance.GetClosing(), sSie, amPeriod));                
                returnValue = false;
              }
            }
          }
          else if ((accCheck.AccClosingBalSM != null) || (accCheck.AccResSM != null))
          {
            // Accounts found only in the file are reported only when the merge found data for the
            // following year, and only when one of their amounts is not zero.
            if (mergedAccountList.NextYearDataExists)
            {
              if ((accCheck.AccClosingBalSM != null) && (accCheck.AccClosingBalSM.Amount != 0))
              {
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, (decimal)accCheck.AccClosingBalSM.Amount, 0, sSie, amPeriod));
                returnValue = false;
              }
              else if ((accCheck.AccResSM != null) && (accCheck.AccResSM.Amount != 0))
              {
                finacialYearErrList.Add(new SieClosingDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, (decimal)accCheck.AccResSM.Amount, 0, sSie, amPeriod));
                returnValue = false;
              }
            }
          }          
        }
      }
      return returnValue;
    }

    /// <summary>
    /// Returns true at the first income-statement account in the manager whose closing balance in
    /// financialYear is not zero. CheckOpening uses this to decide whether result accounts in the
    /// file should be compared at all.
    /// </summary>
    private bool AnyIncomeAccInAmWithValueInPrevYear(MergeOpeningTestAccLists mergedAccountList, IFinancialYear financialYear)
    {
      IBalance balance;
      for (int index = 0; index < mergedAccountList.List.Count; index++)
      {
        AccCheckOpening accCheck = mergedAccountList.List[index];
        if (accCheck.AccAMM != null)
        {
          if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atIncomeStatement)
          {
            balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
            if ((balance != null) && (balance.GetClosing() != 0)) return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Returns true at the first merged row whose previous-year result amount from the file is not
    /// zero. Rows without a file amount are skipped.
    /// </summary>
    private bool AnyIncomeAccInSmWithValueInPrevYear(MergeOpeningTestAccLists mergedAccountList)
    {      
      for (int index = 0; index < mergedAccountList.List.Count; index++)
      {
        AccCheckOpening accCheck = mergedAccountList.List[index];
        if (accCheck.AccPrevResultSM != null)
        {
          if (accCheck.AccPrevResultSM.Amount != 0) return true;        
        }
      }
      return false;
    }

    /// <summary>
    /// Compares the file's opening figures with the stored data. In these errors the stored value
    /// comes first, followed by the file value, and the periods follow the same order, which is the
    /// reverse of CheckClosing. Balance-sheet accounts compare the file's opening balance with the
    /// stored opening balance of the file's year. Result accounts compare the file's previous-year
    /// result with the stored closing balance in financialYear. That comparison runs only when some
    /// stored income account has a value.
    /// </summary>
    private bool CheckOpening(List<TSieImportError> finacialYearErrList, TSieModel sieModel, IAccountList accounts, IFinancialYear financialYear, IAccountList accountsForInSieYear, IFinancialYear financialYearInSieYear)
    {
      bool returnValue = true;            
      IBalance balance;
      decimal sieValue;
      decimal amValue;
      TFinancialYear sieFinancialYear = sieModel.FinancialYearCollection.GetLastFinancialYear();
      // With no stored neighbouring year, or the file's year not stored, there is nothing to
      // compare, and the check passes.
      if (accounts != null && accountsForInSieYear != null)
      {
        MergeOpeningTestAccLists mergedAccountList = new MergeOpeningTestAccLists(accounts, financialYear, financialYearInSieYear, sieModel);
        string sAM = VisualDate(financialYear.GetBeginDate()) + " - " + VisualDate(financialYear.GetEndDate());
        string sSie = VisualDate(sieFinancialYear.BeginningDate) + " - " + VisualDate(sieFinancialYear.EndDate);
        bool anyIncomeAccInAmWithValueInPrevYear = AnyIncomeAccInAmWithValueInPrevYear(mergedAccountList, financialYear);
        bool anyIncomeAccInSmWithValueInPrevYear = AnyIncomeAccInSmWithValueInPrevYear(mergedAccountList);
        for (int index = 0; index < mergedAccountList.List.Count; index++)
        {
          AccCheckOpening accCheck = mergedAccountList.List[index];          
          if (accCheck.IsInternal) /* Ignore}*/;
            else if ((accCheck.AccAMM != null) && ((accCheck.AccOpeningBalSM != null) || (accCheck.AccPrevResultSM != null)))
          {
            if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet)
            {
              if (accCheck.AccOpeningBalSM != null) sieValue = (decimal)accCheck.AccOpeningBalSM.Amount;
              else sieValue = 0;
              balance = accountsForInSieYear.GetAccount(accCheck.IndexInAM).GetFinancialYearBalance(financialYearInSieYear.GetUniqueId());
              amValue = 0;                       
              if (balance != null) amValue = (decimal)balance.GetOpening();
              if (sieValue != amValue)
              {                
                finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, amValue, sieValue, sAM, sSie)); 
                returnValue = false;
              }
            }
            else
            {
              // Without any stored income value for that year, result accounts are left out, so an
              // empty stored year does not report every result account in the file.
              if (anyIncomeAccInAmWithValueInPrevYear)
              {
                if (accCheck.AccPrevResultSM != null) sieValue = (decimal)accCheck.AccPrevResultSM.Amount; 
                else sieValue = 0;
                balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
                amValue = 0;
                if (balance != null) amValue = (decimal)balance.GetClosing();
                if (sieValue != amValue)
                {
                  finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, amValue, sieValue, sAM, sSie)); 
                  returnValue = false;
                }
              }
            }
          }
          else if (accCheck.AccAMM != null)
          {
            if (accCheck.AccAMM.GetAccountType() == AccountsManagerInterfaceUnit.TAccountType.atBalanceSheet)
            {
              balance = accountsForInSieYear.GetAccount(accCheck.IndexInAM).GetFinancialYearBalance(financialYearInSieYear.GetUniqueId()); 
              if ((balance != null) && (balance.GetOpening() != 0))
               {
                finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, (decimal)balance.GetOpening(), 0, sAM, sSie));
                returnValue = false;
               }
            }
            else
            {
              if (anyIncomeAccInSmWithValueInPrevYear)
              {
                balance = accCheck.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
                if ((balance != null) && (balance.GetClosing() != 0))
                {
                  finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, (decimal)balance.GetClosing(), 0, sAM, sSie));
                  returnValue = false;
                }
              }
            }
          }
          else if ((accCheck.AccOpeningBalSM != null) || (accCheck.AccPrevResultSM != null))
          {
            // The account exists only in the file. It is reported only when the neighbouring
            // stored year has at least one account. Its opening balance is checked before its
            // previous-year result, so at most one error is added.
            if (accounts.GetCount() > 0)
            {
              if ((accCheck.AccOpeningBalSM != null) && (accCheck.AccOpeningBalSM.Amount != 0))
              {                
                finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, 0, (decimal)accCheck.AccOpeningBalSM.Amount, sAM, sSie)); 
                returnValue = false;
              }
              else if ((accCheck.AccPrevResultSM != null) && (accCheck.AccPrevResultSM.Amount != 0))
              {
                finacialYearErrList.Add(new SieOpeningDiffFinacialYearError(accCheck.AccountName, accCheck.AccountId, 0, (decimal)accCheck.AccPrevResultSM.Amount, sAM, sSie)); 
                returnValue = false;
              }  
            }
          }
        }
      }
      return returnValue;
    }      

    /// <summary>
    /// Linear search for the journal with the given unique id. Its journal id is returned, or an
    /// empty string when none matches.
    /// </summary>
    private string GetJournalId(IJournalList journalList, int journalUniqueId)
    {
      for (int i = 0; i < journalList.GetCount(); i++)
      {
        if (journalList.GetJournal(i).GetUniqueId() == journalUniqueId) return journalList.GetJournal(i).GetJournalId();
      }
      return "";      
    }

    /// <summary>
    /// Finds vouchers that appear more than once in the stored year with exactly these dates. The
    /// entries are sorted by journal unique id, and an entry is a duplicate when it has the same
    /// journal and the same entry id as the entry before it. Only neighbouring repeats are found,
    /// so the result depends on the order the list is returned in. Each run of repeats produces one
    /// error. For example, entries 5, 5, 5, 6 in one journal give a single error for 5.
    /// </summary>
    public void CheckDuplicateVouchers(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel, TDateTime beginningDate, TDateTime endDate)
    {
      IAccountsManager am = (appStorageUnit as TAuditStorageUnit).AccountsManager; 
      string journalEntry = "";
      List<TSieImportError> slDuplicates = new List<TSieImportError>();
      IFinancialYearQuery queryYear = am.NewFinancialYearQuery();
      queryYear.SetBeginDate(beginningDate);
      queryYear.SetEndDate(endDate);
      IFinancialYearList YearList = am.GetFinancialYearList(queryYear);      
      if (YearList != null)
      {
        if (YearList.GetCount() == 1)
        {
          IJournalQuery queryJournal = am.NewJournalQuery();
          queryJournal.SetSortOrder(TJournalSortOrder.joUniqueIdAsc);
          IJournalList journalList = am.GetJournalList(queryJournal);
          if ((journalList != null) && (journalList.GetCount() > 0))
          {
            IJournalEntryQuery queryVoucherIndex = am.NewJournalEntryQuery();
            if (YearList.GetFinancialYear(0).GetUniqueId() != -1)
            {
              queryVoucherIndex.SetFinancialYearUniqueId(YearList.GetFinancialYear(0).GetUniqueId());
              queryVoucherIndex.SetSortOrder(TJournalEntrySortOrder.jeoJournalUniqueId);
              IJournalEntryList entryList = am.GetJournalEntryList(queryVoucherIndex);
              if (entryList != null)
              {
                bool duplicate = false;
                // The i == 0 test starts the first run no matter what this starting value is.
                int lastJournalUniqueId = Int32.MaxValue;
                for (int i = 0; i < entryList.GetCount(); i++)
                {
                  if ((i == 0) || (lastJournalUniqueId != entryList.GetJournalEntry(i).GetJournalUniqueId()) || (journalEntry != entryList.GetJournalEntry(i).GetJournalEntryId()))
                  {
                      lastJournalUniqueId = entryList.GetJournalEntry(i).GetJournalUniqueId(); 
                      journalEntry = entryList.GetJournalEntry(i).GetJournalEntryId();
                      duplicate = false;
                  }
                  else
                  {
                    // The flag stops a third or later copy in the same run from adding another
                    // error.
                    if (!duplicate)
                    {
                      string sJournalId = GetJournalId(journalList, entryList.GetJournalEntry(i).GetJournalUniqueId());
                      DuplicateJournalEntryError errorObj = new DuplicateJournalEntryError(sJournalId, entryList.GetJournalEntry(i).GetJournalEntryId(), entryList.GetJournalEntry(i).GetJournalEntryText(), entryList.GetJournalEntry(i).GetJournalEntryDate());
                      slDuplicates.Add(errorObj);
                    }
                    duplicate = true;
                  }
                }
              }
            }
          }
        }
      }    
      // The dialog's return value is ignored here, and the errors are moved into the total list
      // only when there are some.
      if (slDuplicates.Count > 0) 
      {
        ShowSieImportControlDialog(slDuplicates, appStorageUnit, sieModel.SourceFileName, true, TSieImportControlTabIndex.None); 
        MoveErrorToTotal(slDuplicates, totalErrList);
      }    
    }

    /// <summary>
    /// Shows the error list in the control dialog and returns whatever the dialog returns. The
    /// callers treat false as a rejected import.
    /// </summary>
    public bool ShowSieImportControlDialog(List<TSieImportError> errorList, TBaseAppStorageUnit appStorageUnit, string fileName, bool cancelWhenError, TSieImportControlTabIndex startTab)
    {
      return SieImportControlDlg.ShowDlg(errorList, appStorageUnit, fileName, false, startTab);
    }

    /// <summary>
    /// Builds one import summary for each journal in the file year with the given unique id. Each
    /// summary holds the range of original entry ids, the entry and ledger counts, and the debit
    /// and credit sums converted to double. When the year or its journal collection is missing, the
    /// list is empty.
    /// </summary>
    public List<IJournalImportInfo> GetJournalInfoList(TSieModel sieModel, int financialYearUniqueIdSM)
    {      
      string last;
      string first;
      List<IJournalImportInfo> returnList = new List<IJournalImportInfo>();      
      if (sieModel.FinancialYearCollection != null)
      {
        TFinancialYear finISY = sieModel.FinancialYearCollection.FindFinancialYearByUniqueId(financialYearUniqueIdSM, false);
        if ((finISY != null) && (finISY.JournalCollection != null))
        {
          for (int index = 0;index < finISY.JournalCollection.Count;index++)
          {
            TJournal jrnl = finISY.JournalCollection.get_Items(index);
            IJournalImportInfo journalImportInfo = new JournalImportInfo(jrnl.JournalId);
            jrnl.GetOrginalJournalEntryIdIntervall(out first, out last);
            journalImportInfo.IntervallStart = first;
            journalImportInfo.IntervallEnd = last;
            journalImportInfo.NoOfJournalEntries = jrnl.GetNoOfJournalEntries();
            journalImportInfo.NoOfLedgerEntries = jrnl.GetNoOfLedgerEntries();
            journalImportInfo.SumDebit = jrnl.GetSumDebit().ToDouble((IFormatProvider)null); 
            journalImportInfo.SumCredit = jrnl.GetSumCredit().ToDouble((IFormatProvider)null); 
            List<int> orginalIds = GetJournalEntriesOrginalIdsAsSortedList(jrnl); 
            // The list is sorted, so a first value of at least zero means every id parsed as an
            // integer, since ids that fail to parse become -1. When any id is not numeric, no
            // missing or repeated ids are reported.
            if ((orginalIds.Count > 0) && (orginalIds[0] >= 0))
            {
              GetMissingIds(journalImportInfo.MissingJournalEntryIds, orginalIds);
              GetDuplicateIds(journalImportInfo.DoubbleJournalEntryIds, orginalIds);              
            }
            returnList.Add(journalImportInfo);
          }
        }
      }
      return returnList;
    }

    /// <summary>
    /// Lists the gaps in a sorted id list. A gap of one number gives that number, and a gap of two
    /// gives both numbers. Longer gaps give an inclusive range. For example, [1, 3, 6, 12] gives
    /// "2", "4", "5" and "7-11". Repeated ids give a difference of zero and are ignored.
    /// </summary>
    public static void GetMissingIds(List<string> addToList, List<int> orginalIds)
    {      
      for (int i = 1; i < orginalIds.Count; i++)
      {
        int diff = (orginalIds[i] - orginalIds[i-1]);
        if (diff > 1)
        {           
          if (diff > 3) addToList.Add((orginalIds[i-1] + 1).ToString() + "-" + (orginalIds[i] - 1).ToString());
          else if (diff == 3)
          {
            addToList.Add((orginalIds[i-1] + 1).ToString());  
            addToList.Add((orginalIds[i-1] + 2).ToString());
          }
          else addToList.Add((orginalIds[i-1] + 1).ToString());              
        }
      }
    }    

    /// <summary>
    /// A pair is written as the bare id. Higher counts add the count in parentheses, so id 7 seen
    /// three times becomes "7(3)".
    /// </summary>
    internal static void AddToResult(List<string> addToList, int item, int cnt)
    {
      if (cnt == 2) addToList.Add(item.ToString());
      else addToList.Add(item.ToString() + "(" + cnt.ToString() + ")"); 
    }

    /// <summary>
    /// Counts runs of equal values in the sorted list and reports each run longer than one. For
    /// example, [4, 4, 4, 7, 9, 9] gives "4(3)" and "9". Ids below zero are never reported.
    /// </summary>
    public static void GetDuplicateIds(List<string> addToList, List<int> orginalIds)
    {      
      int cntDuplicate = 0;
      int oneWantedId = -1;
      for (int i = 0; i < orginalIds.Count; i++)
      {
        if (oneWantedId != orginalIds[i])
        {
           if ((oneWantedId >= 0) && (cntDuplicate > 1)) AddToResult(addToList, oneWantedId, cntDuplicate);          
           oneWantedId = orginalIds[i];
           cntDuplicate = 1;
        }
        else cntDuplicate++;
      } 
      // The final run has no following value to close it, so it is checked after the loop.
      if ((oneWantedId >= 0) && (cntDuplicate > 1)) AddToResult(addToList, oneWantedId, cntDuplicate);
    }

    /// <summary>
    /// Parses each entry's original id as an integer, using -1 when parsing fails, and returns the
    /// values in ascending order. A journal without an entry collection gives an empty list.
    /// </summary>
    private List<int> GetJournalEntriesOrginalIdsAsSortedList(TJournal journal)
    {
      List<int> res = new List<int>();
      if (journal.JournalEntryCollection != null)
      {
        for (int index = 0;index < journal.JournalEntryCollection.Count;index++)
        {
          int oneId;
          if (!int.TryParse(journal.JournalEntryCollection.get_Items(index).JournalEntryOriginalId, out oneId)) oneId = -1;
          res.Add(oneId);
        }
        res.Sort();
      }
      return res;
    }

    /// <summary>
    /// Shows the import summary dialog for the given errors and journal summaries. The storage unit
    /// is passed on cast to TAuditStorageUnit.
    /// </summary>
    public void ShowImportInfoDlg(TBaseAppStorageUnit appStorageUnit, List<TSieImportError> errors, string fileName, List<IJournalImportInfo> verificationItems)
    {
      ImportInfoDlg.ShowDlg(appStorageUnit as TAuditStorageUnit, errors, fileName, verificationItems);
    }

    /// <summary>
    /// Picks the dialog tab for an error object by checking its class. The first test that matches
    /// decides the tab, and an object that is not one of these classes, null included, maps to
    /// None.
    /// </summary>
    public static TSieImportControlTabIndex GetSieImportControlTabIndexFromClass(object o)
    {
      if (o is SieOpeningDiffFinacialYearError) return TSieImportControlTabIndex.OpeningDifferenceTab;
      else if (o is SieClosingDiffFinacialYearError) return TSieImportControlTabIndex.ClosingDifferenceTab;
      else if (o is SieDiffAccountError) return TSieImportControlTabIndex.KTYPDifferenceTab;
      else if (o  is SieAccountKTYPError) return TSieImportControlTabIndex.KTYPInSIETab;
      else if (o  is DuplicateJournalEntryError) return TSieImportControlTabIndex.DuplicateEntriesTab;
      else if (o  is SieBalanceImportError) return TSieImportControlTabIndex.AccessJournalSumTab;
      else if (o  is JournalEntryNotBalancedError) return TSieImportControlTabIndex.IntradaysSummaError;
      else return TSieImportControlTabIndex.None;      
    }

    /// <summary>
    /// Factory for the service interface, returning a new object on each call.
    /// </summary>
    public IImportHistory NewImportHistory()
    {
      return new ImportHistory();
    }

    public IJournalImportInfo NewJournalImportInfo(string JournalId)
    {
      return new JournalImportInfo(JournalId);
    }

    /// <summary>
    /// Checks that every journal entry in the file's last year balances. Positive ledger amounts
    /// add up to debit, and zero or negative amounts are negated and added to credit. For example,
    /// +500 and -450 give debit 500, credit 450 and a difference of 50, which is reported. The
    /// label joins the journal id and the entry id with no separator, followed by a space and the
    /// entry text.
    /// </summary>
    public bool CheckJournalEntriesBalances(List<TSieImportError> totalErrList, TBaseAppStorageUnit appStorageUnit, TSieModel sieModel)
    {
      bool returnValue = true; // Default OK
      List<TSieImportError> sieFileErrors = new List<TSieImportError>();   
      try
      {
        TFinancialYear finISY = sieModel.FinancialYearCollection.GetLastFinancialYear();
        for (int journalIndex = 0;journalIndex < finISY.JournalCollection.Count;journalIndex++)
        {
          TJournal jrnl = finISY.JournalCollection.get_Items(journalIndex);
          for (int journalEntryIndex = 0;journalEntryIndex < jrnl.JournalEntryCollection.Count;journalEntryIndex++)
          {
            decimal sumDebit = 0;
            decimal sumCredit = 0;
            TJournalEntry journalEntry = jrnl.JournalEntryCollection.get_Items(journalEntryIndex);
            for (int ledgerEntryIndex = 0;ledgerEntryIndex < journalEntry.LedgerEntryCollection.Count;ledgerEntryIndex++)
            {
              TLedgerEntry ledgerEntry = journalEntry.LedgerEntryCollection.get_Items(ledgerEntryIndex);
              if (ledgerEntry.Amount > 0) sumDebit += (decimal)ledgerEntry.Amount; else sumCredit -= (decimal)ledgerEntry.Amount;
            }
            decimal diff = sumDebit - sumCredit;
            if (diff != 0) sieFileErrors.Add(new JournalEntryNotBalancedError(jrnl.JournalId + journalEntry.JournalEntryId + " " + journalEntry.JournalEntryText, sumDebit, sumCredit, diff));
          }        
        }
        if ((sieFileErrors != null) && (sieFileErrors.Count > 0))
        {
          // The dialog opens on the unbalanced-entries tab, and the check fails only when the
          // dialog returns false.
          if (!ShowSieImportControlDialog(sieFileErrors, appStorageUnit, sieModel.SourceFileName, false, TSieImportControlTabIndex.IntradaysSummaError))
            returnValue = false;
        }
      }
      finally
      {
       if (sieFileErrors.Count > 0) MoveErrorToTotal(sieFileErrors, totalErrList);
      }
      return returnValue;
    }    
  }
}
