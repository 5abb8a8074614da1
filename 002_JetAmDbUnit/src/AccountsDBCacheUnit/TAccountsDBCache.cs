using System.Collections.Generic;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AccountsDBCacheUnit
{
    /// <summary>
    /// The accounts database's read cache: while active it holds the periods and balances of the financial years it was
    /// opened on, and every account, accounting object and accounting object type, so lookups during a long run (an import, a report) don't query the file each time.
    /// It is read when opened; closing or clearing it drops it.
    /// </summary>
    [TUnitName("AccountsDBCacheUnit")]
    public class TAccountsDBCache
    {
        internal TAccountsDatabase FDB;
        internal bool FActive;
        internal readonly List<int> FFinancialYears = new List<int>();
        internal AMPeriodUnit.TPeriodList FPeriods;
        internal AMAccountUnit.TAccountList FAccounts;
        internal AMBalanceUnit.TBalanceList FBalances;
        internal AMAccountingObjectUnit.TAccountingObjectList FAccountingObjects;
        internal AMAccountingObjectTypeUnit.TAccountingObjectTypeList FAccountingObjectTypes;

        public TAccountsDBCache(TAccountsDatabase ADB)
        {
            FDB = ADB;
        }

        public bool Active { get { return FActive; } }
        public AMPeriodUnit.TPeriodList Periods { get { return FPeriods; } }
        public AMAccountUnit.TAccountList Accounts { get { return FAccounts; } }
        public AMBalanceUnit.TBalanceList Balances { get { return FBalances; } }
        public AMAccountingObjectUnit.TAccountingObjectList AccountingObjects { get { return FAccountingObjects; } }
        public AMAccountingObjectTypeUnit.TAccountingObjectTypeList AccountingObjectTypes { get { return FAccountingObjectTypes; } }

        public bool FinancialYearCached(int AFinancialYearUniqueId)
        {
            return FActive && FFinancialYears.Contains(AFinancialYearUniqueId);
        }

        /// <summary>Reads the years' periods and balances, every account and accounting object (and type), and makes the cache active.</summary>
        public void OpenCache(IFinancialYearList AFinancialYears)
        {
            ClearCache();
            FPeriods = new AMPeriodUnit.TPeriodList();
            FBalances = new AMBalanceUnit.TBalanceList();
            for (int I = 0; I < AFinancialYears.Count; I++)
            {
                int YearId = AFinancialYears[I].UniqueId;
                FFinancialYears.Add(YearId);
                AMPeriodUnit.TPeriodQuery PeriodQuery = new AMPeriodUnit.TPeriodQuery(FDB.DbType);
                PeriodQuery.FinancialYearUniqueId = YearId;
                FPeriods.FItems.AddRange(new AMPeriodUnit.TPeriodList(PeriodQuery, FDB).FItems);
                AMBalanceUnit.TBalanceQuery BalanceQuery = new AMBalanceUnit.TBalanceQuery();
                BalanceQuery.FinancialYearUniqueId = YearId;
                FBalances.FItems.AddRange(new AMBalanceUnit.TBalanceList(BalanceQuery, FDB).FItems);
            }
            FAccounts = new AMAccountUnit.TAccountList(FDB.AccountsManager, new AMAccountUnit.TAccountQuery(FDB.DbType), FDB);
            FAccountingObjects = new AMAccountingObjectUnit.TAccountingObjectList(FDB.AccountsManager, new AMAccountingObjectUnit.TAccountingObjectQuery(FDB.DbType), FDB);
            FAccountingObjectTypes = new AMAccountingObjectTypeUnit.TAccountingObjectTypeList(FDB.AccountsManager, new AMAccountingObjectTypeUnit.TAccountingObjectTypeQuery(FDB.DbType), FDB);
            FActive = true;
        }

        /// <summary>Closes the cache on the accounts manager's database thread (TCloseCacheHelper), or here when there is no manager.</summary>
        public void CloseCache()
        {
            IAccountsManager Manager = FDB.AccountsManager;
            if (Manager != null)
                Manager.ExecuteDelegate(new TCallDB(new TCloseCacheHelper(this).CloseCache), null);
            else
                CloseCache_(FDB);
        }

        public void CloseCache_(TAccountsDatabase DB)
        {
            ClearCache();
        }

        public void ClearCache()
        {
            FActive = false;
            FFinancialYears.Clear();
            FPeriods = null;
            FAccounts = null;
            FBalances = null;
            FAccountingObjects = null;
            FAccountingObjectTypes = null;
        }
    }
}
