using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AccountListReportUnit
{
    /// <summary>The conditions of an account list report (the accounts manager's NewAccountListReportQuery).</summary>
    [TUnitName("AccountListReportUnit")]
    public class TAccountListReportQuery : IAccountListReportQuery
    {
    }
}
