namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Journals found by the accounts manager.
    /// </summary>
    public interface IJournalList
    {
        int GetCount();
        IJournal GetJournal(int Index);
    }
}
