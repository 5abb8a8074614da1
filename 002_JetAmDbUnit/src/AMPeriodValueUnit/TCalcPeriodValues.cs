using System;
using System.Data.Common;
using Borland.Delphi;
using Borland.Vcl;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMPeriodValueUnit
{
    /// <summary>
    /// Sums an account's ledger entries per period or per day, as the account graph shows them.
    /// The database work runs through the accounts manager (ExecuteDelegate), on its database
    /// thread; the *_ methods are that work.
    /// </summary>
    [TUnitName("AMPeriodValueUnit")]
    public class TCalcPeriodValues
    {
        // The ledger entries of one account in one period.
        internal const string SQL_AccountPeriodSum =
            "SELECT SUM(LedgerEntries.Amount) FROM (LedgerEntries INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId WHERE JournalEntries.PeriodUniqueId = ? AND Accounts.AccountId = ?;";

        // The periods lying within a date range, in date order.
        internal const string SQL_PeriodsInRange =
            "SELECT UniqueId, BeginDate, FinancialYearUniqueId FROM Periods WHERE BeginDate >= ? AND EndDate <= ? ORDER BY BeginDate;";

        // An account's opening balance in a financial year.
        internal const string SQL_OpeningBalance =
            "SELECT Balances.OpeningBalance FROM Balances INNER JOIN Accounts ON Accounts.UniqueId = Balances.AccountUniqueId WHERE Balances.FinancialYearUniqueId = ? AND Accounts.AccountId = ?;";

        // The day sums of one account's ledger entries in a date range.
        internal const string SQL_AccountDaySums =
            "SELECT LedgerEntries.LedgerEntryDate, SUM(LedgerEntries.Amount) FROM LedgerEntries INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId WHERE Accounts.AccountId = ? AND LedgerEntries.LedgerEntryDate >= ? AND LedgerEntries.LedgerEntryDate <= ? GROUP BY LedgerEntries.LedgerEntryDate;";

        internal static Currency ReadSum(TAccountsDatabase DB, string ASQL, params object[] AParams)
        {
            using (DbDataReader Reader = DB.InitDataReader(ASQL, AParams))
            {
                if (!Reader.Read() || Reader.IsDBNull(0))
                    return 0m;
                return Convert.ToDecimal(Reader.GetValue(0));
            }
        }

        /// <summary>
        /// The periods within StartDate..EndDate as (UniqueId, BeginDate, FinancialYearUniqueId).
        /// </summary>
        internal static System.Collections.Generic.List<Tuple<int, DateTime, int>> PeriodsInRange(TAccountsDatabase DB, TDateTime StartDate, TDateTime EndDate)
        {
            var Result = new System.Collections.Generic.List<Tuple<int, DateTime, int>>();
            using (DbDataReader Reader = DB.InitDataReader(SQL_PeriodsInRange, StartDate, EndDate))
            {
                while (Reader.Read())
                    Result.Add(Tuple.Create(Convert.ToInt32(Reader.GetValue(0)), Reader.GetDateTime(1), Convert.ToInt32(Reader.GetValue(2))));
            }
            return Result;
        }

        /// <summary>
        /// One value per period within StartDate..EndDate: the account's ledger entries in the
        /// period, or, without UseOnlyPeriodChanges, its balance at the period's end (the financial
        /// year's opening balance plus the entries up to and including the period).
        /// </summary>
        public static object GetAccountPeriodValues_(TAccountsDatabase DB, string AccountId, TDateTime StartDate, TDateTime EndDate, bool UseOnlyPeriodChanges)
        {
            TPeriodValues Result = new TPeriodValues();
            int FinancialYearUniqueId = -1;
            Currency Balance = 0m;
            foreach (var Period in PeriodsInRange(DB, StartDate, EndDate))
            {
                Currency Change = ReadSum(DB, SQL_AccountPeriodSum, Period.Item1, AccountId);
                if (UseOnlyPeriodChanges)
                {
                    Result.Add(Period.Item2, Change);
                    continue;
                }
                if (Period.Item3 != FinancialYearUniqueId)
                {
                    FinancialYearUniqueId = Period.Item3;
                    Balance = ReadSum(DB, SQL_OpeningBalance, FinancialYearUniqueId, AccountId);
                }
                Balance = (decimal)Balance + (decimal)Change;
                Result.Add(Period.Item2, Balance);
            }
            return Result;
        }

        /// <summary>
        /// One value per period within StartDate..EndDate: the ledger entries of all the accounts
        /// (account ids) in the period, summed.
        /// </summary>
        public static object SumPeriodValuesForEachAccount_(TAccountsDatabase DB, TStringList Accounts, TDateTime StartDate, TDateTime EndDate)
        {
            TPeriodValues Result = new TPeriodValues();
            foreach (var Period in PeriodsInRange(DB, StartDate, EndDate))
            {
                decimal Sum = 0m;
                for (int I = 0; I < Accounts.Count; I++)
                    Sum += ReadSum(DB, SQL_AccountPeriodSum, Period.Item1, Accounts[I]);
                Result.Add(Period.Item2, Sum);
            }
            return Result;
        }

        /// <summary>
        /// One value per day from StartDate to EndDate (0 on days without entries), from Sql, which
        /// gives (date, sum) rows for the parameters Account, StartDate, EndDate.
        /// </summary>
        public static object _GetAccountDayValues_(TAccountsDatabase D, string Sql, [Variant] object Account, TDateTime StartDate, TDateTime EndDate)
        {
            var DaySums = new System.Collections.Generic.Dictionary<DateTime, decimal>();
            using (DbDataReader Reader = D.InitDataReader(Sql, Account, StartDate, EndDate))
            {
                while (Reader.Read())
                {
                    DateTime Day = Reader.GetDateTime(0).Date;
                    decimal Sum;
                    DaySums.TryGetValue(Day, out Sum);
                    DaySums[Day] = Sum + (Reader.IsDBNull(1) ? 0m : Convert.ToDecimal(Reader.GetValue(1)));
                }
            }
            TPeriodValues Result = new TPeriodValues();
            for (DateTime Day = ((DateTime)StartDate).Date; Day <= ((DateTime)EndDate).Date; Day = Day.AddDays(1))
            {
                decimal Sum;
                DaySums.TryGetValue(Day, out Sum);
                Result.Add(Day, Sum);
            }
            return Result;
        }

        public static IPeriodValues SumPeriodValuesForEachAccount(IAccountsManager AccountsManager, TStringList Accounts, TDateTime StartDate, TDateTime EndDate)
        {
            TSumPeriodValuesForEachAccountHelper Helper = new TSumPeriodValuesForEachAccountHelper(Accounts, StartDate, EndDate);
            return (IPeriodValues)AccountsManager.ExecuteDelegate(new TCallDB(Helper.SumPeriodValuesForEachAccount), null);
        }

        public static IPeriodValues GetAccountDayValues(IAccountsManager AccountsManager, string AccountId, TDateTime StartDate, TDateTime EndDate)
        {
            TGetAccountDayValuesHelper Helper = new TGetAccountDayValuesHelper(SQL_AccountDaySums, AccountId, StartDate, EndDate);
            return (IPeriodValues)AccountsManager.ExecuteDelegate(new TCallDB(Helper.GetAccountDayValues), null);
        }

        /// <summary>The running totals of Values: item i is the sum of items 0..i.</summary>
        public static IPeriodValues GetAccumulatedValues(IPeriodValues Values)
        {
            TPeriodValues Result = new TPeriodValues();
            decimal Sum = 0m;
            for (int I = 0; I < Values.GetCount(); I++)
            {
                TPeriodValue Item = (TPeriodValue)Values.GetItem(I);
                Sum += Item.FValue;
                Result.Add(Item.FDate, Sum);
            }
            return Result;
        }

        /// <summary>Values with Amount added to each item.</summary>
        public static IPeriodValues ItemsInPeriodValuesAddBy(IPeriodValues Values, Currency Amount)
        {
            TPeriodValues Result = new TPeriodValues();
            for (int I = 0; I < Values.GetCount(); I++)
            {
                TPeriodValue Item = (TPeriodValue)Values.GetItem(I);
                Result.Add(Item.FDate, (decimal)Item.FValue + (decimal)Amount);
            }
            return Result;
        }
    }
}
