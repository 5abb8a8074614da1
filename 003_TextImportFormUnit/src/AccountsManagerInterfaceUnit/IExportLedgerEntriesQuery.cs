namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// The conditions of a ledger entry export (the accounts manager's NewExportLedgerEntriesQuery).
    /// </summary>
    public interface IExportLedgerEntriesQuery
    {
    }
}
