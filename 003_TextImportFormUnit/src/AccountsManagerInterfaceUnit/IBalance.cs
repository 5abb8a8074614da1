/*
 * Declares an account's figures for one financial year: opening and closing amounts, ledger entry
 * debit and credit sums, unknown ledger entries and its period balances.
 */
namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// An account's balance in a financial year.
    /// </summary>
    public interface IBalance
    {
        int FinancialYearUniqueId { get; }
        Borland.Delphi.Currency Opening { get; }
        Borland.Delphi.Currency Closing { get; }
        Borland.Delphi.Currency LedgerEntriesDebit { get; }
        Borland.Delphi.Currency LedgerEntriesCredit { get; }
        int NumberOfPeriods { get; }
        IPeriodBalance this[int Index] { get; }
        Borland.Delphi.Currency UnknownLedgerEntries { get; }
        Borland.Delphi.Currency GetClosing();
        /// <summary>
        /// Only the opening and closing amounts have setters here; the ledger entry sums and
        /// unknown entries are read-only through this interface.
        /// </summary>
        void SetClosing(Borland.Delphi.Currency Value);
        Borland.Delphi.Currency GetLedgerEntriesDebit();
        Borland.Delphi.Currency GetLedgerEntriesCredit();
        IPeriodBalance GetPeriod(int Index);
        Borland.Delphi.Currency GetOpening();
        Borland.Delphi.Currency GetUnknownLedgerEntries();
        int GetPeriodCount();
        int GetAccountUniqueId();
        void SetOpening(Borland.Delphi.Currency Value);
    }
}
