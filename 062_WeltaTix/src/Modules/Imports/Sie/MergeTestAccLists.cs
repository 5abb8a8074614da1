using System;
using System.Collections.Generic;
using AccountsManagerInterfaceUnit;
using SieModelPart2Unit;
using SieModelUnit;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>
    /// One account of the closing check: the accounts database's account (AccAMM, at IndexInAM of its year's account list)
    /// and the file's closing balance and result of its last year for the same account id; a side that lacks the account
    /// is null.
    /// </summary>
    public class AccCheckClosing
    {
        public string AccountId;
        public string AccountName;
        public IAccount AccAMM;
        public int IndexInAM = -1;
        public TClosingBalance AccClosingBalSM;
        public TResultAccount AccResSM;
        /// <summary>An internal account of the accounts database (the file does not hold them): not compared.</summary>
        public bool IsInternal;
    }

    /// <summary>
    /// One account of the opening check: the accounts database's account and the file's opening balance of its last year
    /// and result of the year before that.
    /// </summary>
    public class AccCheckOpening
    {
        public string AccountId;
        public string AccountName;
        public IAccount AccAMM;
        public int IndexInAM = -1;
        public TOpeningBalance AccOpeningBalSM;
        public TResultAccount AccPrevResultSM;
        public bool IsInternal;
    }

    /// <summary>
    /// The accounts of an accounts-database year's list and of the file merged by account id (ordinal order), one item
    /// per id found on either side.
    /// </summary>
    static class MergeTestAccLists
    {
        public static SortedDictionary<string, T> Merge<T>(IAccountList accounts, TSieModel sieModel, Func<string, T> newItem, Action<T, IAccount, int> setAccount)
        {
            SortedDictionary<string, T> items = new SortedDictionary<string, T>(StringComparer.Ordinal);
            if (accounts != null)
                for (int i = 0; i < accounts.GetCount(); i++)
                {
                    T item = newItem(accounts.GetAccount(i).AccountId);
                    setAccount(item, accounts.GetAccount(i), i);
                    items[accounts.GetAccount(i).AccountId] = item;
                }
            for (int i = 0; i < sieModel.AccountCollection.Count; i++)
            {
                string accountId = sieModel.AccountCollection.get_Items(i).AccountId;
                if (!items.ContainsKey(accountId))
                    items[accountId] = newItem(accountId);
            }
            return items;
        }

        public static string AccountName(TSieModel sieModel, string accountId, IAccount account)
        {
            TAccount sieAccount = sieModel.AccountCollection.FindAccountById(accountId);
            if (sieAccount != null && !string.IsNullOrEmpty(sieAccount.AccountName))
                return sieAccount.AccountName;
            return account != null ? account.GetAccountName() : "";
        }

        public static bool IsInternal(IAccount account)
        {
            AMAccountUnit.TAccount amAccount = account as AMAccountUnit.TAccount;
            return amAccount != null && amAccount.Internal;
        }

        public static TResultAccount FindResult(TFinancialYear year, string accountId)
        {
            if (year == null || year.ResultAccountCollection == null)
                return null;
            for (int i = 0; i < year.ResultAccountCollection.Count; i++)
                if (year.ResultAccountCollection[i].AccountId == accountId)
                    return year.ResultAccountCollection[i];
            return null;
        }
    }

    /// <summary>
    /// The closing check's accounts: the accounts database's accounts of the year after the file's last year, merged with
    /// the file's closing balances and results of that last year.
    /// </summary>
    public class MergeClosingTestAccLists
    {
        public List<AccCheckClosing> List { get; private set; }

        /// <summary>True when the accounts database holds any balance other than zero in the year after the file's.</summary>
        public bool NextYearDataExists { get; private set; }

        public MergeClosingTestAccLists(IAccountList accounts, IFinancialYear financialYear, TSieModel sieModel)
        {
            TFinancialYear lastYear = sieModel.FinancialYearCollection.GetLastFinancialYear();
            SortedDictionary<string, AccCheckClosing> items = MergeTestAccLists.Merge(accounts, sieModel,
                id => new AccCheckClosing { AccountId = id },
                (item, account, index) => { item.AccAMM = account; item.IndexInAM = index; item.IsInternal = MergeTestAccLists.IsInternal(account); });
            List = new List<AccCheckClosing>();
            foreach (AccCheckClosing item in items.Values)
            {
                item.AccountName = MergeTestAccLists.AccountName(sieModel, item.AccountId, item.AccAMM);
                item.AccClosingBalSM = lastYear.ClosingBalanceCollection.FindClosingBalance(item.AccountId);
                item.AccResSM = MergeTestAccLists.FindResult(lastYear, item.AccountId);
                if (item.AccAMM != null && financialYear != null)
                {
                    IBalance balance = item.AccAMM.GetFinancialYearBalance(financialYear.GetUniqueId());
                    if (balance != null && (balance.GetOpening() != 0 || balance.GetClosing() != 0))
                        NextYearDataExists = true;
                }
                List.Add(item);
            }
        }
    }

    /// <summary>
    /// The opening check's accounts: the accounts database's accounts of the year before the file's last year, merged with
    /// the file's opening balances of that last year and results of the year before it.
    /// </summary>
    public class MergeOpeningTestAccLists
    {
        public List<AccCheckOpening> List { get; private set; }

        public MergeOpeningTestAccLists(IAccountList accounts, IFinancialYear financialYear, IFinancialYear financialYearInSieYear, TSieModel sieModel)
        {
            TFinancialYear lastYear = sieModel.FinancialYearCollection.GetLastFinancialYear();
            TFinancialYear previousYear = sieModel.FinancialYearCollection.GetPreviousFinancialYear(lastYear);
            SortedDictionary<string, AccCheckOpening> items = MergeTestAccLists.Merge(accounts, sieModel,
                id => new AccCheckOpening { AccountId = id },
                (item, account, index) => { item.AccAMM = account; item.IndexInAM = index; item.IsInternal = MergeTestAccLists.IsInternal(account); });
            List = new List<AccCheckOpening>();
            foreach (AccCheckOpening item in items.Values)
            {
                item.AccountName = MergeTestAccLists.AccountName(sieModel, item.AccountId, item.AccAMM);
                item.AccOpeningBalSM = lastYear.OpeningBalanceCollection.FindOpeningBalance(item.AccountId);
                item.AccPrevResultSM = MergeTestAccLists.FindResult(previousYear, item.AccountId);
                List.Add(item);
            }
        }
    }
}
