namespace AccountsManagerInterfaceUnit
{
    /// <summary>The order a journal entry query lists its entries in (jeoJournalUniqueId: journal by journal, each in the order entered).</summary>
    public enum TJournalEntrySortOrder
    {
        jeoJournalUniqueId
    }
}
