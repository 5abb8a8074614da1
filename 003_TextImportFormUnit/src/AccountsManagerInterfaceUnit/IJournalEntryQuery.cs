/*
 * Sets what selects journal entries: cancelled or not (or either), the origins' unique ids, the
 * year, the journal, the entry id and the list order.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects journal entries (IAccountsManager.GetJournalEntryList).
    /// </summary>
    public interface IJournalEntryQuery
    {
        void SetCancelled(TExtendedBoolean Value);
        void SetArrayOfJournalEntryOriginUniqueId(int[] Value);
        void SetFinancialYearUniqueId(int Value);
        void SetJournalUniqueId(int Value);
        void SetJournalEntryId(string Value);
        void SetSortOrder(TJournalEntrySortOrder Value);
    }
}
