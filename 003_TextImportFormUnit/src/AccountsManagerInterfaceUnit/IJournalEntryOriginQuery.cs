namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// Selects journal entry origins (IAccountsManager.GetJournalEntryOriginList).
    /// </summary>
    public interface IJournalEntryOriginQuery
    {
        string ApplicationId { get; set; }
    }
}
