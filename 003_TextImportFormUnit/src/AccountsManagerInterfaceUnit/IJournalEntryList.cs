namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Journal entries found by the accounts manager.
    /// </summary>
    public interface IJournalEntryList
    {
        int GetCount();
        IJournalEntry GetJournalEntry(int Index);
    }
}
