using AMPeriodBalanceUnit;

namespace AMBalanceUnit
{
    public partial class TBalance
    {
        /// <summary>
        /// A copy of the balance with copies of its periods, so that changing it leaves this one (the cache's) as read.
        /// </summary>
        public TBalance CreateCopy()
        {
            TBalance Result = new TBalance(FUniqueId, FPeriodNumber, FUnknownLedgerEntries);
            Result.FFinancialYearUniqueId = FFinancialYearUniqueId;
            Result.FAccountUniqueId = FAccountUniqueId;
            Result.FReadClosing = FReadClosing;
            Result.FOpening = FOpening;
            Result.FOpeningChanged = FOpeningChanged;
            Result.FClosing = FClosing;
            Result.FLedgerEntriesDebit = FLedgerEntriesDebit;
            Result.FLedgerEntriesCredit = FLedgerEntriesCredit;
            foreach (TPeriodBalance Period in FPeriods)
            {
                TPeriodBalance Copy = new TPeriodBalance(Period.FClosing, Period.FLedgerEntriesDebit, Period.FLedgerEntriesCredit, Period.FUnknownLedgerEntries);
                Copy.FReadClosing = Period.FReadClosing;
                Result.FPeriods.Add(Copy);
            }
            return Result;
        }
    }
}
