using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMBalanceUnit
{
    /// <summary>
    /// An account's balance in a financial year, read from its Balances row: the opening balance, the year's ledger-entry
    /// debit and credit, the closing balance and one balance per period.
    /// </summary>
    public partial class TBalance
    {
        internal int FFinancialYearUniqueId = -1;
        internal int FAccountUniqueId = -1;
        internal Currency FReadClosing;

        /// <summary>The column ordinals an account reader holds; with bkNone it holds no balance columns.</summary>
        public class TFieldHelper
        {
            public TFieldHelper(DbDataReader AReader) { }

            public void Free() { }
        }

        public TBalance(DbDataReader AReader) : this(TAccountsDatabase.ReadInt(AReader, "UniqueId"), 0, 0m)
        {
            FFinancialYearUniqueId = TAccountsDatabase.ReadInt(AReader, "FinancialYearUniqueId");
            FAccountUniqueId = TAccountsDatabase.ReadInt(AReader, "AccountUniqueId");
            FOpening = TAccountsDatabase.ReadCurrency(AReader, "OpeningBalance");
            int NumberOfPeriods = TAccountsDatabase.ReadInt(AReader, "NumberOfPeriods");
            decimal Closing = FOpening, Debit = 0m, Credit = 0m, Unknown = 0m;
            for (int I = 1; I <= NumberOfPeriods; I++)
            {
                decimal PeriodDebit = TAccountsDatabase.ReadCurrency(AReader, "Debit" + I);
                decimal PeriodCredit = TAccountsDatabase.ReadCurrency(AReader, "Credit" + I);
                decimal PeriodUnknown = TAccountsDatabase.ReadCurrency(AReader, "Unknown" + I);
                Debit += PeriodDebit;
                Credit += PeriodCredit;
                Unknown += PeriodUnknown;
                Closing += PeriodDebit + PeriodCredit + PeriodUnknown;
                FPeriods.Add(new AMPeriodBalanceUnit.TPeriodBalance(Closing, PeriodDebit, PeriodCredit, PeriodUnknown));
            }
            FLedgerEntriesDebit = Debit;
            FLedgerEntriesCredit = Credit;
            FUnknownLedgerEntries = Unknown;
            FClosing = Closing;
            FReadClosing = Closing;
        }

        /// <summary>
        /// Makes the account's Balances row of the year (opening 0, nothing booked, the year's number of periods); every
        /// account has one in every year. Returns its UniqueId.
        /// </summary>
        public static int AddBalanceRow(TAccountsDatabase DB, int AFinancialYearUniqueId, int AAccountUniqueId)
        {
            int BalanceId = DB.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinBalance);
            int NumberOfPeriods = DB.ExecuteIntScalar("SELECT COUNT(*) FROM Periods WHERE FinancialYearUniqueId = ?", AFinancialYearUniqueId);
            DB.ExecuteNonQueryCommand("INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods) VALUES (?, ?, ?, ?, ?)",
                BalanceId, AFinancialYearUniqueId, AAccountUniqueId, 0m, NumberOfPeriods);
            return BalanceId;
        }

        public int UniqueId { get { return FUniqueId; } }
        public int FinancialYearUniqueId { get { return FFinancialYearUniqueId; } }
        public int AccountUniqueId { get { return FAccountUniqueId; } }
        public Currency OpeningBalance { get { return FOpening; } }
        public int PeriodCount { get { return FPeriods.Count; } }
        public int GetAccountUniqueId() { return FAccountUniqueId; }

        /// <summary>
        /// Stores the balance's unknown ledger entries. A period whose closing was set gets the unknown amount that makes
        /// its closing so (later periods keep their changes); one whose unknown amount was set keeps it; a changed year
        /// closing puts the difference into the last period. The ledger-entry debit and credit stay as booked.
        /// </summary>
        public static void AddOrModify(IBalance ABalance, TAccountsDatabase DB)
        {
            TBalance Balance = (TBalance)ABalance;
            decimal Running = Balance.FOpening;
            decimal[] Unknown = new decimal[Balance.FPeriods.Count];
            for (int I = 0; I < Balance.FPeriods.Count; I++)
            {
                AMPeriodBalanceUnit.TPeriodBalance Period = (AMPeriodBalanceUnit.TPeriodBalance)Balance.FPeriods[I];
                decimal Booked = (decimal)Period.FLedgerEntriesDebit + (decimal)Period.FLedgerEntriesCredit;
                if ((decimal)Period.FClosing != (decimal)Period.FReadClosing)
                    Unknown[I] = (decimal)Period.FClosing - Running - Booked;
                else
                    Unknown[I] = Period.FUnknownLedgerEntries;
                Running += Booked + Unknown[I];
            }
            if ((decimal)Balance.FClosing != (decimal)Balance.FReadClosing && Unknown.Length != 0)
            {
                Unknown[Unknown.Length - 1] += (decimal)Balance.FClosing - Running;
                Running = Balance.FClosing;
            }
            string SQL = DB.AmDb.SQL_ModifyPeridoBalance(Balance.FOpeningChanged);
            for (int I = 0; I < Balance.FPeriods.Count; I++)
            {
                AMPeriodBalanceUnit.TPeriodBalance Period = (AMPeriodBalanceUnit.TPeriodBalance)Balance.FPeriods[I];
                string Column = (I + 1).ToString();
                DB.ExecuteNonQueryCommand(Borland.Vcl.Units.SysUtils.Format(SQL, new object[] { Column, Column, Column }),
                    (decimal)Balance.FOpening, (decimal)Period.FLedgerEntriesDebit, (decimal)Period.FLedgerEntriesCredit, Unknown[I], Balance.FUniqueId);
            }
        }
    }
}
