/*
 * Declares the conditions of a balance query: a financial year, an account, one period by unique
 * id, or a list of periods.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects account balances (IAccountsManager.GetBalanceList).
    /// </summary>
    public interface IBalanceQuery
    {
        int FinancialYearUniqueId { get; set; }
        int AccountUniqueId { get; set; }
        IPeriodList PeriodList { get; set; }
        int GetFinancialYearUniqueId();
        void SetFinancialYearUniqueId(int Value);
        void SetAccountUniqueId(int Value);
        void SetPeriodUniqueId(int Value);
    }
}
