using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMPeriodBalanceUnit
{
    /// <summary>An account's balance in one period of a year: the closing balance at the period's end and its ledger-entry debit and credit.</summary>
    [TUnitName("AMPeriodBalanceUnit")]
    public class TPeriodBalance : IPeriodBalance
    {
        internal Currency FClosing;
        internal Currency FLedgerEntriesDebit;
        internal Currency FLedgerEntriesCredit;

        public TPeriodBalance(Currency AClosing, Currency ADebit, Currency ACredit)
        {
            FClosing = AClosing;
            FLedgerEntriesDebit = ADebit;
            FLedgerEntriesCredit = ACredit;
        }

        public Currency GetClosing() { return FClosing; }
        public void SetClosing(Currency Value) { FClosing = Value; }
        public Currency GetLedgerEntriesDebit() { return FLedgerEntriesDebit; }
        public Currency GetLedgerEntriesCredit() { return FLedgerEntriesCredit; }
    }
}
