/*
 * Finds a post's row in the storage unit's data row managers and gathers the account ids of the
 * row's account intervals into a TList. Each GetAccount call wraps one id in a new TAccount. A
 * balance is read from the accounts manager only when GetUB is called, so it reflects the data at
 * that moment, not when the list was built.
 */
using System.Collections.Generic;
using AccountRows;

namespace AccountUnit
{
    /// <summary>
    /// The accounts of a document's posts: a post is a row of its balance sheet or income statement (the row's id the
    /// post), and its accounts those the row's account intervals hold, with their balances in the document's accounts.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountUnit")]
    public class TPostAccountList : IPostAccountList
    {
        internal readonly AuditStorageUnit.TAuditStorageUnit FStorageUnit;

        public TPostAccountList(AuditStorageUnit.TAuditStorageUnit aStorageUnit)
        {
            FStorageUnit = aStorageUnit;
        }

        public IAccountList GetAccountList(string PostId)
        {
            TDataRow Row = null;
            // The balance sheet is searched first, and a row found there stops the search. A null
            // manager is skipped.
            foreach (TDataRowManager Manager in new[] { FStorageUnit.BalanceSheetDataRowManager, FStorageUnit.IncomeStatementDataRowManager })
                if (Row == null && Manager != null)
                    Row = Manager.FindRow(PostId) as TDataRow;
            // Null, rather than an empty list, means the post has no row. A row without accounts
            // gives a list of count 0.
            if (Row == null)
                return null;
            TList Result = new TList(FStorageUnit);
            // Ids are added in interval order, then account order within an interval; repeats are
            // kept as they are.
            for (int I = 0; I < Row.AccountIntervals.Count; I++)
                for (int J = 0; J < Row.AccountIntervals[I].RowAccountList.Count; J++)
                    Result.Ids.Add(Row.AccountIntervals[I].RowAccountList[J].AccountId);
            return Result;
        }

        class TList : IAccountList
        {
            readonly AuditStorageUnit.TAuditStorageUnit FStorageUnit;
            public readonly List<string> Ids = new List<string>();

            public TList(AuditStorageUnit.TAuditStorageUnit aStorageUnit)
            {
                FStorageUnit = aStorageUnit;
            }

            public int GetAccountCount()
            {
                return Ids.Count;
            }

            public IAccount GetAccount(int Index)
            {
                // Index is not range-checked here, so an index outside 0..Count-1 throws from the
                // List indexer.
                return new TAccount(FStorageUnit, Ids[Index]);
            }
        }

        class TAccount : IAccount
        {
            readonly AuditStorageUnit.TAuditStorageUnit FStorageUnit;
            readonly string FAccountId;

            public TAccount(AuditStorageUnit.TAuditStorageUnit aStorageUnit, string aAccountId)
            {
                FStorageUnit = aStorageUnit;
                FAccountId = aAccountId;
            }

            public string GetAccountId()
            {
                return FAccountId;
            }

            public double GetUB(int Year)
            {
                AccountsManagerInterfaceUnit.IAccount Account = FStorageUnit.AccountsManager.GetAccount(FAccountId);
                // Year is 1-based but the storage unit's index is 0-based: GetUB(1) asks for index
                // 0 and GetUB(2) for index 1.
                int YearId = FStorageUnit.GetFinancialYearUniqueId(Year - 1);
                // An unknown account or a year id of -1 yields 0. The Closing value is converted
                // through decimal to double.
                return Account == null || YearId == -1 ? 0 : (double)(decimal)Account.GetFinancialYearBalance(YearId).Closing;
            }
        }
    }
}
