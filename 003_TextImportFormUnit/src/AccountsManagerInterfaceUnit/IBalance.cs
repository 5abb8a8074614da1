namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account's balance in a financial year.
    /// </summary>
    public interface IBalance
    {
        Borland.Delphi.Currency UnknownLedgerEntries { get; }
        Borland.Delphi.Currency GetClosing();
        void SetClosing(Borland.Delphi.Currency Value);
        Borland.Delphi.Currency GetLedgerEntriesDebit();
        Borland.Delphi.Currency GetLedgerEntriesCredit();
        IPeriodBalance GetPeriod(int Index);
        Borland.Delphi.Currency GetOpening();
    }
}
