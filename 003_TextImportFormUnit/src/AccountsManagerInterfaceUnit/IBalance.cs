namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account's balance in a financial year.
    /// </summary>
    public interface IBalance
    {
        Borland.Delphi.Currency UnknownLedgerEntries { get; }
    }
}
