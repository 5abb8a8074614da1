using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMPeriodBalanceUnit
{
    /// <summary>
    /// The period balances a query selects (the accounts manager's GetPeriodBalanceList). Nothing reads an item of it, so
    /// what a period balance row holds here is not known and the list reads none.
    /// </summary>
    [TUnitName("AMPeriodBalanceUnit")]
    public class TPeriodBalanceList : IPeriodBalanceList
    {
        public TPeriodBalanceList(IPeriodBalanceQuery AQuery, TAccountsDatabase DB)
        {
        }
    }
}
