using Borland.Delphi;

namespace AMConstantsUnit
{
    /// <summary>
    /// Hands the accounts database the accounts manager that owns it (as its IAccountsManager).
    /// </summary>
    [TUnitName("AMConstantsUnit")]
    public delegate object TGetAccountsManager();
}
