namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A ledger entry export over the accounts database (the accounts manager's GetExportLedgerEntries; the caller ends the connection).
    /// </summary>
    public interface IExportLedgerEntries
    {
    }
}
