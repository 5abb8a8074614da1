namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a journal query lists its journals in (joUniqueIdAsc: by their unique ids).</summary>
    public enum TJournalSortOrder
    {
        joUniqueIdAsc
    }
}
