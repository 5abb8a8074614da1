namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Ledger entries found by the accounts manager.
    /// </summary>
    public interface ILedgerEntryList
    {
        int GetCount();
        ILedgerEntry GetLedgerEntry(int Index);
    }
}
