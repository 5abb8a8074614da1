using AccountsManagerInterfaceUnit;

namespace AccountsManagerUIComponents
{
    /// <summary>Lets the owner of an accounts list change the amount shown for an account (its closing in the list's year).</summary>
    public delegate void TAdjustAccountValuesEvent(object Sender, IAccount Account, ref Borland.Delphi.Currency Value);
}
