/*
 * Declares the conditions a caller sets on an account query: which accounts by unique id, id, id
 * range or group, which years or periods, and the sort order and direction.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects accounts (IAccountsManager.GetAccountList).
    /// </summary>
    public interface IAccountQuery
    {
        void SetAccountUniqueId(int Value);
        IFinancialYearList FinancialYearList { get; set; }
        IPeriodList PeriodList { get; set; }
        void SetAccountId(string Value);
        void SetFinancialYearUniqueId(int Value);
        void SetSortOrder(TAccountSortOrder Value);
        void SetSortDirection(TSortDirection Value);
        void SetAccountIdAsFrom(string Value);
        void SetAccountIdUpTo(string Value);
        void SetIncludeSubAccountsInInterval(bool Value);
        void SetAccountGroupId(string Value);
    }
}
