namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A journal entry origin: the application journal entries came from (UniqueId 0: unknown).
    /// </summary>
    public interface IJournalEntryOrigin
    {
        int UniqueId { get; }
        string ApplicationId { get; }
        string Description { get; }
        int GetUniqueId();
        string GetApplicationId();
        string GetDescription();
    }
}
