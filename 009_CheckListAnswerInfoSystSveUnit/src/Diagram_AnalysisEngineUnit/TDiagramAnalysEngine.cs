using System;
using System.Data.Common;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AMPeriodValueUnit;
using Borland.Delphi;
using Borland.Vcl;

namespace Diagram_AnalysisEngineUnit
{
    /// <summary>
    /// The figures of the diagram analysis: for a list of accounts (their account ids as a comma text, "3010,3011"), the
    /// sum of their ledger entries in each period from the first period that holds entries on them ("totals"), and how
    /// much each period's sum differs from the period's before it ("differences"; the first period's from nothing). The
    /// database work runs on the accounts manager's database thread (the helpers of Diagram_AnalysisEngineUnit.cs call
    /// the *_ methods there).
    /// </summary>
    [TUnitName("Diagram_AnalysisEngineUnit")]
    public class TDiagramAnalysEngine
    {
        // The begin dates of the periods holding ledger entries on an account, earliest first.
        internal const string SQL_AccountPeriodsWithEntries =
            "SELECT Periods.BeginDate FROM ((LedgerEntries INNER JOIN JournalEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId) INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId WHERE Accounts.AccountId = ? ORDER BY Periods.BeginDate;";

        // The last period's end.
        internal const string SQL_LastPeriodEnd = "SELECT MAX(EndDate) FROM Periods;";

        public class TMetaClass : Borland.Delphi.TMetaClass
        {
            public static readonly TMetaClass Instance = new TMetaClass();

            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(TDiagramAnalysEngine).TypeHandle;
            }
        }

        static TStringList Accounts(string AccountList)
        {
            TStringList Result = new TStringList();
            Result.CommaText = AccountList ?? "";
            return Result;
        }

        /// <summary>The begin of the first period holding ledger entries on the accounts; TDateTime 0 when none does.</summary>
        public static object GetFirstPeriod_(TMetaClass Self, IAccountsManager AccountsManager, string AccountList, TAccountsDatabase DB)
        {
            DateTime Result = DateTime.MaxValue;
            TStringList List = Accounts(AccountList);
            for (int I = 0; I < List.Count; I++)
                using (DbDataReader Reader = DB.InitDataReader(SQL_AccountPeriodsWithEntries, List.get_Strings(I).Trim()))
                {
                    if (Reader.Read() && Reader.GetDateTime(0) < Result)
                        Result = Reader.GetDateTime(0);
                }
            return Result == DateTime.MaxValue ? new TDateTime(0) : (TDateTime)Result;
        }

        /// <summary>The accounts' summed ledger entries in each period from the one beginning at FirstPeriod (IPeriodValues).</summary>
        public static object GetDataObjetsTotal(TMetaClass Self, IAccountsManager AccountsManager, string AccountList, TDateTime FirstPeriod, TAccountsDatabase DB)
        {
            object LastEnd;
            using (DbDataReader Reader = DB.InitDataReader(SQL_LastPeriodEnd))
                LastEnd = Reader.Read() && !Reader.IsDBNull(0) ? (object)Reader.GetDateTime(0) : null;
            if (LastEnd == null)
                return new TPeriodValues();
            return TCalcPeriodValues.SumPeriodValuesForEachAccount_(DB, Accounts(AccountList), FirstPeriod, (DateTime)LastEnd);
        }

        /// <summary>How much each period's sum (GetDataObjetsTotal) differs from the sum of the period before it.</summary>
        public static object GetDataObjetsDifference(TMetaClass Self, IAccountsManager AccountsManager, string AccountList, TDateTime FirstPeriod, TAccountsDatabase DB)
        {
            IPeriodValues Totals = (IPeriodValues)GetDataObjetsTotal(Self, AccountsManager, AccountList, FirstPeriod, DB);
            TPeriodValues Result = new TPeriodValues();
            decimal Previous = 0m;
            for (int I = 0; I < Totals.GetCount(); I++)
            {
                TPeriodValue Item = (TPeriodValue)Totals.GetItem(I);
                Result.Add(Item.FDate, (decimal)Item.FValue - Previous);
                Previous = Item.FValue;
            }
            return Result;
        }

        public static TDateTime GetFirstPeriod(IAccountsManager AccountsManager, string AccountList)
        {
            TGetFirstPeriodHelper Helper = new TGetFirstPeriodHelper(AccountsManager, AccountList);
            return (TDateTime)AccountsManager.ExecuteDelegate(new TCallDB(Helper.Run), null);
        }

        public static IPeriodValues GetDataObjetsTotal(IAccountsManager AccountsManager, string AccountList, TDateTime FirstPeriod)
        {
            TGetDataObjetsTotalHelper Helper = new TGetDataObjetsTotalHelper(AccountsManager, AccountList, FirstPeriod);
            return (IPeriodValues)AccountsManager.ExecuteDelegate(new TCallDB(Helper.Run), null);
        }

        public static IPeriodValues GetDataObjetsDifference(IAccountsManager AccountsManager, string AccountList, TDateTime FirstPeriod)
        {
            TGetDataObjetsDifferenceHelper Helper = new TGetDataObjetsDifferenceHelper(AccountsManager, AccountList, FirstPeriod);
            return (IPeriodValues)AccountsManager.ExecuteDelegate(new TCallDB(Helper.Run), null);
        }
    }
}
