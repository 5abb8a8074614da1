/*
 * Gives an account's amounts in one period: a closing that can be set, debit and credit totals
 * that can only be read, and an unknown-ledger-entries amount that can be read and set.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>An account's balance in one period of a year (IBalance.GetPeriod).</summary>
    public interface IPeriodBalance
    {
        Borland.Delphi.Currency UnknownLedgerEntries { get; }
        Borland.Delphi.Currency GetClosing();
        void SetClosing(Borland.Delphi.Currency Value);
        Borland.Delphi.Currency GetLedgerEntriesDebit();
        Borland.Delphi.Currency GetLedgerEntriesCredit();
        Borland.Delphi.Currency GetUnknownLedgerEntries();
        void SetUnknownLedgerEntries(Borland.Delphi.Currency Value);
    }
}
