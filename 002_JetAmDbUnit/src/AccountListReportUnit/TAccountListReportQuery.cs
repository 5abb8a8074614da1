using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AccountListReportUnit
{
    /// <summary>The conditions of an account list report (the accounts manager's NewAccountListReportQuery): its financial year (-1: every year).</summary>
    [TUnitName("AccountListReportUnit")]
    public class TAccountListReportQuery : IAccountListReportQuery
    {
        internal int FinancialYearUniqueId = -1;

        public void SetFinancialYearUniqueId(int Value)
        {
            FinancialYearUniqueId = Value;
        }
    }
}
