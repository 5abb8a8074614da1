using AccountsManagerInterfaceUnit;
using Borland.Delphi;

namespace AccountsManagerUIInterfaceUnit
{
    /// <summary>An entry of a chart of accounts: the account's name and type.</summary>
    [TUnitName("AccountsManagerUIInterfaceUnit")]
    public class TAccountInfoObject
    {
        public string AccountName = "";
        public TAccountType AccountType;
    }
}
