using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AccountListReportUnit
{
    /// <summary>
    /// An account list report over the accounts database, on the manager's database thread (the accounts manager's
    /// GetAccountListReport). Its reading members (TGetNextLedgerEntryHelper's) come with their callers.
    /// </summary>
    [TUnitName("AccountListReportUnit")]
    public class TAccountListReport : IAccountListReport
    {
        public TAccountListReport(IAccountListReportQuery AQuery, TAccountsDatabase DB, AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThread AWorkerThread)
        {
        }
    }
}
