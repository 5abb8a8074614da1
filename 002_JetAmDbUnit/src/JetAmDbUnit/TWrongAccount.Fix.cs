/*
 * Inserts the PeriodBalances rows an account lacks in one financial year. Each missing period is
 * read from a bit set, and each new opening balance is taken from the previous period's balances
 * or from the year's opening balance.
 */
using System;
using System.Data.Common;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace JetAmDbUnit
{
    partial class TWrongAccount
    {
        /// <summary>
        /// Adds the account's missing period balances (of the periods in FMissingPeriodNumbers,
        /// in period order): no ledger entries, opening at the previous period's closing (the
        /// financial year's opening balance for its first period).
        /// </summary>
        public void Fix(TAccountsDatabase DB)
        {
            IPeriodList Periods = GetPeriodList(DB, FFinancialYearUniqueId);
            // FMissingPeriodNumbers is a bit set: period n is bit n % 8 of byte n / 8. For
            // example, period 10 is bit 2 of byte 1 (mask 4).
            for (int PeriodNumber = 0; PeriodNumber < FMissingPeriodNumbers.Length * 8; PeriodNumber++)
            {
                if ((FMissingPeriodNumbers[PeriodNumber / 8] & (1 << (PeriodNumber % 8))) == 0)
                    continue;
                IPeriod Period = null, Previous = null;
                for (int I = 0; I < Periods.Count; I++)
                {
                    if (Periods[I].PeriodNumber == PeriodNumber)
                        Period = Periods[I];
                    else if (Periods[I].PeriodNumber == PeriodNumber - 1)
                        Previous = Periods[I];
                }
                // A flagged number with no matching period in the year's list is skipped.
                if (Period == null)
                    continue;
                decimal Opening = 0m;
                string OpeningSQL = Previous != null
                    ? "SELECT OpeningBalance + LedgerEntriesBalance + UnknownLedgerEntriesBalance FROM PeriodBalances WHERE PeriodUniqueId = ? AND AccountUniqueId = ?;"
                    : "SELECT OpeningBalance FROM FinancialYearBalances WHERE FinancialYearUniqueId = ? AND AccountUniqueId = ?;";
                // Periods are visited in ascending order, so a previous period that was itself
                // missing already has its row from an earlier pass.
                using (DbDataReader Reader = DB.InitDataReader(OpeningSQL, Previous != null ? Previous.UniqueId : FFinancialYearUniqueId, FAccount.UniqueId))
                {
                    // With no row or a NULL value, the opening stays 0.
                    if (Reader.Read() && !Reader.IsDBNull(0))
                        Opening = Convert.ToDecimal(Reader.GetValue(0));
                }
                // The id is one above the table's highest and is read again on each pass, so rows
                // inserted earlier in this loop are counted.
                int UniqueId = DB.ExecuteIntScalar("SELECT MAX(UniqueId) FROM PeriodBalances;") + 1;
                DB.ExecuteNonQueryCommand("INSERT INTO PeriodBalances (UniqueId, PeriodUniqueId, AccountUniqueId, OpeningBalance, LedgerEntriesBalance, UnknownLedgerEntriesBalance) VALUES (?, ?, ?, ?, 0, 0);",
                    UniqueId, Period.UniqueId, FAccount.UniqueId, (Currency)Opening);
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
