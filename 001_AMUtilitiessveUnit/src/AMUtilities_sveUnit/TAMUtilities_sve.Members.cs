using System;
using Borland.Delphi;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;

namespace AMUtilities_sveUnit
{
    /// <summary>
    /// The Swedish profile's work on the accounts database: an account's SRU codes in a financial
    /// year (the Balances columns SRUCode1..SRUCode3 that the profile's extended description adds)
    /// and the ledger entry comments (the LedgerEntries column Comment).
    /// </summary>
    public partial class TAMUtilities_sve
    {
        /// <summary>
        /// Sets the account's three SRU codes in the financial year; an account without a balance
        /// in the year gets one (opening balance 0, the year's number of periods).
        /// </summary>
        public static void SetSruCodes_(TAccountsDatabase DB, IAccountsManager AM, int AccountUniqueId, int FinancialYearUniqueId, int Sru1, int Sru2, int Sru3)
        {
            if (DB.ExecuteNonQueryCommand("UPDATE Balances SET SRUCode1 = ?, SRUCode2 = ?, SRUCode3 = ? WHERE FinancialYearUniqueId = ? AND AccountUniqueId = ?;",
                    Sru1, Sru2, Sru3, FinancialYearUniqueId, AccountUniqueId) != 0)
                return;
            int NumberOfPeriods = DB.ExecuteIntScalar("SELECT COUNT(*) FROM Periods WHERE FinancialYearUniqueId = ?;", FinancialYearUniqueId);
            DB.ExecuteNonQueryCommand("INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods, SRUCode1, SRUCode2, SRUCode3) VALUES (?, ?, ?, ?, ?, ?, ?, ?);",
                DB.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinBalance), FinancialYearUniqueId, AccountUniqueId, (Currency)0m, NumberOfPeriods, Sru1, Sru2, Sru3);
        }

        /// <summary>Whether a ledger entry dated StartDate..EndDate has a comment.</summary>
        public static bool IsThereLedgerEntryComments_(TAccountsDatabase D, TDateTime StartDate, TDateTime EndDate)
        {
            return D.ExecuteIntScalar("SELECT COUNT(*) FROM LedgerEntries WHERE LedgerEntryDate >= ? AND LedgerEntryDate <= ? AND Comment IS NOT NULL AND Comment <> '';", StartDate, EndDate) != 0;
        }
    }
}
