namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects ledger entries (IAccountsManager.GetLedgerEntryList).
    /// </summary>
    public interface ILedgerEntryQuery
    {
        void SetJournalEntryUniqueId(int Value);
    }
}
