using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMPeriodBalanceUnit
{
    /// <summary>The conditions of a list of period balances (the accounts manager's NewPeriodBalanceQuery); nothing sets one.</summary>
    [TUnitName("AMPeriodBalanceUnit")]
    public class TPeriodBalanceQuery : IPeriodBalanceQuery
    {
    }
}
