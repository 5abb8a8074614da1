using System.Collections.Generic;
using Borland.Delphi;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>
    /// The values a balance carries between its reading and AddOrModifyBalance (003's text import reads and sets them):
    /// the opening and closing amounts, the year's ledger-entry debit and credit, and the balances of its periods.
    /// </summary>
    public partial class TBalance
    {
        internal Currency FOpening;
        internal Currency FClosing;
        internal Currency FLedgerEntriesDebit;
        internal Currency FLedgerEntriesCredit;
        internal readonly List<IPeriodBalance> FPeriods = new List<IPeriodBalance>();

        public Currency GetOpening() { return FOpening; }

        public Currency GetClosing() { return FClosing; }

        public void SetClosing(Currency Value) { FClosing = Value; }

        public Currency GetLedgerEntriesDebit() { return FLedgerEntriesDebit; }

        public Currency GetLedgerEntriesCredit() { return FLedgerEntriesCredit; }

        public IPeriodBalance GetPeriod(int Index) { return FPeriods[Index]; }
    }
}
