using System;
using System.Runtime.InteropServices;
using AccountsManagerInterfaceUnit;
using Borland.Delphi;
using FinancialYearsManagerUnit;
using PelviZo;

namespace AMUIUtilitiesUnit
{
    /// <summary>
    /// What the accounts-manager views share: the accounts manager of a storage unit and its last financial years, kept in
    /// step with the years the storage unit holds.
    /// </summary>
    [TUnitName("AMUIUtilitiesUnit")]
    public class TAMUIUtilities
    {
        /// <summary>The storage unit's accounts manager (the model manager it holds that is one); null when it holds none.</summary>
        public static IAccountsManager GetAccountsManager(MetaClass Self, TMEPStorageUnit StorageUnit)
        {
            return StorageUnit.FindModelManagerOfKind(typeof(IAccountsManager)) as IAccountsManager;
        }

        /// <summary>
        /// The accounts manager's last NumberOfYears financial years (index 0 the current one). Each of the storage unit's
        /// years among them that the accounts manager lacks is added to it first. AccountsManager null means the storage
        /// unit's own.
        /// </summary>
        public static IFinancialYearList GetLastXFinancialYearList(MetaClass Self, TMEPStorageUnit StorageUnit, int NumberOfYears, IAccountsManager AccountsManager)
        {
            if (AccountsManager == null)
                AccountsManager = GetAccountsManager(Self, StorageUnit);
            TFinancialYearsManager FinancialYears = (TFinancialYearsManager)StorageUnit.InsertModelManager(TFinancialYearsManager.MetaClass.Instance);
            int Count = Math.Min(NumberOfYears, FinancialYears.Count);
            if (Count > 0)
            {
                IFinancialYearList Existing = AccountsManager.GetLastXFinancialYearList(FinancialYears.Count + NumberOfYears);
                for (int I = 0; I < Count; I++)
                {
                    TFinancialYear Year = FinancialYears.get_FinancialYears(I);
                    bool Found = false;
                    for (int J = 0; J < Existing.GetCount() && !Found; J++)
                        Found = Existing.GetFinancialYear(J).GetBeginDate() == Year.GetStartDate() && Existing.GetFinancialYear(J).GetEndDate() == Year.GetEndDate();
                    if (!Found)
                        AccountsManager.AddOrModifyFinancialYear(AccountsManager.NewFinancialYear(Year.GetStartDate(), Year.GetEndDate()));
                }
            }
            return AccountsManager.GetLastXFinancialYearList(NumberOfYears);
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaClass : __na21253d601aa31a4612b438b
        {
            public static readonly MetaClass Instance = new MetaClass();

            public MetaClass() : base(typeof(TAMUIUtilities).TypeHandle) { }
        }
    }
}
