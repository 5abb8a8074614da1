namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account list report over the accounts database (the accounts manager's GetAccountListReport; the caller ends the connection).
    /// </summary>
    public interface IAccountListReport
    {
        /// <summary>The report's next ledger entry with its journal and journal entry; nil after the last.</summary>
        ILedgerEntry GetNextLedgerEntry(out IJournal Journal, out IJournalEntry JournalEntry);
    }
}
