using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace ExportLedgerEntriesUnit
{
    /// <summary>The conditions of a ledger entry export for the database type (the accounts manager's NewExportLedgerEntriesQuery).</summary>
    [TUnitName("ExportLedgerEntriesUnit")]
    public class TExportLedgerEntriesQuery : IExportLedgerEntriesQuery
    {
        public TExportLedgerEntriesQuery(AMConstantsUnit.TAMDbType ADbType)
        {
        }
    }
}
