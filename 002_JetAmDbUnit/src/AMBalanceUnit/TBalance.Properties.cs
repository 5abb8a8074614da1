using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>
    /// The balance's values as the accounts manager reads them: opening, closing, the year's ledger-entry debit and credit,
    /// and its periods by index.
    /// </summary>
    public partial class TBalance
    {
        public Currency Opening { get { return FOpening; } }

        public Currency Closing { get { return FClosing; } }

        public Currency LedgerEntriesDebit { get { return FLedgerEntriesDebit; } }

        public Currency LedgerEntriesCredit { get { return FLedgerEntriesCredit; } }

        public int NumberOfPeriods { get { return FPeriods.Count; } }

        public int GetPeriodCount() { return FPeriods.Count; }

        internal bool FOpeningChanged;

        public void SetOpening(Currency Value) { FOpening = Value; FOpeningChanged = true; }

        public IPeriodBalance this[int Index] { get { return FPeriods[Index]; } }
    }
}
