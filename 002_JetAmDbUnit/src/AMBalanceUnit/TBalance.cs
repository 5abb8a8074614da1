using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>
    /// An account's balance in one period of a financial year: a row of Balances (UniqueId) and
    /// the period's 1-based column number in it.
    /// </summary>
    [TUnitName("AMBalanceUnit")]
    public partial class TBalance : IBalance
    {
        internal int FUniqueId;
        internal int FPeriodNumber;
        internal Currency FUnknownLedgerEntries;

        public TBalance(int AUniqueId, int APeriodNumber, Currency AUnknownLedgerEntries)
        {
            FUniqueId = AUniqueId;
            FPeriodNumber = APeriodNumber;
            FUnknownLedgerEntries = AUnknownLedgerEntries;
        }

        /// <summary>The balance object behind ABalance.</summary>
        public static TBalance GetInstance(IBalance ABalance)
        {
            return (TBalance)ABalance;
        }

        public Currency UnknownLedgerEntries { get { return FUnknownLedgerEntries; } }
        public Currency GetUnknownLedgerEntries() { return FUnknownLedgerEntries; }

        /// <summary>Adds AAmount to the period's unknown ledger entries, in the database and here.</summary>
        public void AddUnknownLedgerEntries(TAccountsDatabase DB, Currency AAmount)
        {
            DB.ExecuteNonQueryCommand(DB.AmDb.SQL_UpdatePreviousPeriodUnknown(FPeriodNumber), FUniqueId, (double)(decimal)AAmount);
            FUnknownLedgerEntries = (decimal)FUnknownLedgerEntries + (decimal)AAmount;
        }
    }
}
