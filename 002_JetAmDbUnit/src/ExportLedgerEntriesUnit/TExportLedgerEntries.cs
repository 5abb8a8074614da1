using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace ExportLedgerEntriesUnit
{
    /// <summary>
    /// A ledger entry export over the accounts database, on the manager's database thread (the accounts manager's
    /// GetExportLedgerEntries). Nothing reads an entry of it yet; its reading members come with their callers.
    /// </summary>
    [TUnitName("ExportLedgerEntriesUnit")]
    public class TExportLedgerEntries : IExportLedgerEntries
    {
        public TExportLedgerEntries(IExportLedgerEntriesQuery AQuery, TAccountsDatabase DB, AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread AWorkerThread)
        {
        }
    }
}
