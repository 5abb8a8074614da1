/*
 * Declares an account's id, name, type and unique id, and its balances, looked up by financial
 * year or by period.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account of the chart of accounts.
    /// </summary>
    public interface IAccount
    {
        string AccountName { get; }
        TAccountType AccountType { get; }
        int GetUniqueId();
        string AccountId { get; set; }
        void SetAccountName(string Value);
        int UniqueId { get; }
        /// <summary>
        /// The indexer's argument is a financial year's unique id, as GetFinancialYearBalance
        /// takes, not a list position.
        /// </summary>
        IBalance this[int FinancialYearUniqueId] { get; }
        IBalance GetPeriodBalance(int PeriodUniqueId);
        string GetAccountName();
        TAccountType GetAccountType();
        void SetAccountType(TAccountType Value);
        IBalance GetFinancialYearBalance(int FinancialYearUniqueId);
    }
}
