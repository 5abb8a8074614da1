/*
 * Sets what selects journals: a financial year's unique id and the list order.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects journals (IAccountsManager.GetJournalList).
    /// </summary>
    public interface IJournalQuery
    {
        void SetFinancialYearUniqueId(int Value);
        void SetSortOrder(TJournalSortOrder Value);
    }
}
