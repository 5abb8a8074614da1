namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Journal entry origins (the applications entries came from) found by the accounts manager.
    /// </summary>
    public interface IJournalEntryOriginList
    {
        int Count { get; }
        IJournalEntryOrigin this[int Index] { get; }
        int GetCount();
        IJournalEntryOrigin GetJournalEntryOrigin(int Index);
        IJournalEntryOrigin GetJournalEntryOriginByUniqueId(int UniqueId);
    }
}
