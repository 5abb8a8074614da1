using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMPeriodBalanceUnit
{
    /// <summary>
    /// An account's balance in one period of a year: the closing balance at the period's end, its ledger-entry debit and
    /// credit and its unknown ledger entries (the change the ledger entries don't explain). Setting the closing or the
    /// unknown amount is stored by the balance's AddOrModify.
    /// </summary>
    [TUnitName("AMPeriodBalanceUnit")]
    public class TPeriodBalance : IPeriodBalance
    {
        internal Currency FClosing;
        internal Currency FReadClosing;
        internal Currency FLedgerEntriesDebit;
        internal Currency FLedgerEntriesCredit;
        internal Currency FUnknownLedgerEntries;

        public TPeriodBalance(Currency AClosing, Currency ADebit, Currency ACredit, Currency AUnknown)
        {
            FClosing = AClosing;
            FReadClosing = AClosing;
            FLedgerEntriesDebit = ADebit;
            FLedgerEntriesCredit = ACredit;
            FUnknownLedgerEntries = AUnknown;
        }

        public Currency GetClosing() { return FClosing; }
        public void SetClosing(Currency Value) { FClosing = Value; }
        public Currency GetLedgerEntriesDebit() { return FLedgerEntriesDebit; }
        public Currency GetLedgerEntriesCredit() { return FLedgerEntriesCredit; }
        public Currency UnknownLedgerEntries { get { return FUnknownLedgerEntries; } }
        public void SetUnknownLedgerEntries(Currency Value) { FUnknownLedgerEntries = Value; }
        public Currency GetUnknownLedgerEntries() { return FUnknownLedgerEntries; }
    }
}
