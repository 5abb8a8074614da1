namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A journal (voucher series) of the accounts.
    /// </summary>
    public interface IJournal
    {
        int GetUniqueId();
        string GetJournalId();
    }
}
