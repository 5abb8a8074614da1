namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A journal (voucher series) of the accounts.
    /// </summary>
    public interface IJournal
    {
        string JournalId { get; set; }
        int GetUniqueId();
        string GetJournalId();
    }
}
