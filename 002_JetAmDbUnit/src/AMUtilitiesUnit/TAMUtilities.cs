using System;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMUtilitiesUnit
{
    /// <summary>Jobs on an accounts manager's financial years and balances that its callers (imports, year shift) share.</summary>
    [TUnitName("AMUtilitiesUnit")]
    public class TAMUtilities
    {
        static bool SameDay(TDateTime A, TDateTime B)
        {
            return Math.Floor((double)A) == Math.Floor((double)B);
        }

        /// <summary>The UniqueId of the financial year with these dates, or -1.</summary>
        public static int GetFinancialYearUniqueIdByDates(TDateTime ABeginDate, TDateTime AEndDate, IAccountsManager AAccountsManager)
        {
            IFinancialYearList Years = AAccountsManager.GetFinancialYearList(AAccountsManager.NewFinancialYearQuery());
            for (int I = 0; I < Years.GetCount(); I++)
            {
                IFinancialYear Year = Years.GetFinancialYear(I);
                if (SameDay(Year.GetBeginDate(), ABeginDate) && SameDay(Year.GetEndDate(), AEndDate))
                    return Year.GetUniqueId();
            }
            return -1;
        }

        /// <summary>Adds the financial year with these dates unless there is one.</summary>
        public static void AddFinancialYearIfNotExists(TDateTime ABeginDate, TDateTime AEndDate, IAccountsManager AAccountsManager)
        {
            if (GetFinancialYearUniqueIdByDates(ABeginDate, AEndDate, AAccountsManager) == -1)
                AAccountsManager.AddOrModifyFinancialYear(AAccountsManager.NewFinancialYear(ABeginDate, AEndDate));
        }

        /// <summary>The sum of every account's closing balance in the year (0 when the accounts balance).</summary>
        public static Currency CheckSumInAccountList(IAccountsManager AAccountsManager, int AFinancialYearUniqueId)
        {
            IBalanceQuery Query = AAccountsManager.NewBalanceQuery();
            Query.SetFinancialYearUniqueId(AFinancialYearUniqueId);
            IBalanceList Balances = AAccountsManager.GetBalanceList(Query);
            decimal Sum = 0m;
            for (int I = 0; I < Balances.GetCount(); I++)
                Sum += Balances.GetBalance(I).GetClosing();
            return Sum;
        }

        /// <summary>Sets every account's closing balance in the last financial year to 0.</summary>
        public static void SetLastFinancialYearClosingBalancesToZero(IAccountsManager AAccountsManager)
        {
            IFinancialYearList Last = AAccountsManager.GetLastXFinancialYearList(1);
            if (Last.GetCount() == 0)
                return;
            IBalanceQuery Query = AAccountsManager.NewBalanceQuery();
            Query.SetFinancialYearUniqueId(Last.GetFinancialYear(0).GetUniqueId());
            IBalanceList Balances = AAccountsManager.GetBalanceList(Query);
            for (int I = 0; I < Balances.GetCount(); I++)
            {
                IBalance Balance = Balances.GetBalance(I);
                Balance.SetClosing(0m);
                AAccountsManager.AddOrModifyBalance(Balance);
            }
        }

        /// <summary>
        /// The account's opening in this year as TAccountsManager reads it from the database: an account of type 0 keeps
        /// this year's opening, any other takes the previous year's closing (0 without a previous year's balance).
        /// What the flag switches is shown nowhere; it is not read.
        /// </summary>
        public static Currency GetOpeningOrLastYearsClosing(IAccount AAccount, int AThisFinancialYearUniqueId, int APrevFinancialYearUniqueId, bool AFlag)
        {
            IBalance Balance;
            if (AAccount.AccountType == 0)
            {
                Balance = AAccount[AThisFinancialYearUniqueId];
                return Balance == null ? (Currency)0 : Balance.Opening;
            }
            Balance = APrevFinancialYearUniqueId == -1 ? null : AAccount[APrevFinancialYearUniqueId];
            return Balance == null ? (Currency)0 : Balance.Closing;
        }
    }
}
