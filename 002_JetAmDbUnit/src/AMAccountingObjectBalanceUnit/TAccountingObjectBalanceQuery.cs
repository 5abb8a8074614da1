using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMAccountingObjectBalanceUnit
{
    /// <summary>The conditions of a list of accounting object balances; it sets none, so the list holds them all.</summary>
    [TUnitName("AMAccountingObjectBalanceUnit")]
    public class TAccountingObjectBalanceQuery : IAccountingObjectBalanceQuery
    {
    }
}
