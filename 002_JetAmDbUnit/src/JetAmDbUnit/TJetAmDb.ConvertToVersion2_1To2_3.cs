/*
 * Upgrades an accounts database schema in three independent steps, each working on the database
 * object held in FDB, cast to TAccountsDatabase. The first step replaces two period-summary
 * procedures. The second adds quantity columns to ledger entries and, depending on the source
 * version string, to balances, then rebuilds the insert and update procedures for both tables. The
 * third widens the account name column. Every procedure rebuild follows the same sequence: drop
 * the old procedure, create the new one from a format string, then register its parameter types
 * with SPCache.
 */
namespace JetAmDbUnit {
using Borland.Vcl;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using SoldaTro;
using AccountsDbUnit;
    
    public partial class TJetAmDb : SoldaTro.TCyveviaBaseAmDb {
        
        /// <summary>
        /// Replaces both period ledger summary procedures and touches no table data or columns.
        /// </summary>
        internal void ConvertToVersion2_1() {
            // The cast throws InvalidCastException when FDB holds some other type, so this step
            // needs FDB to be a TAccountsDatabase.
            AccountsDbUnit.TAccountsDatabase DB = ((AccountsDbUnit.TAccountsDatabase)(this.FDB));
            // Both names are dropped first so that CreateSP can recreate them under the same names
            // with the new bodies.
            DB.DropSP("SelectPeriodLedgerEntryInfo");
            DB.DropSP("SelectPeriodLedgerEntryInfoAccount");
            // The first argument fills the %s after CREATE PROCEDURE. The body unions four grouped
            // sums per account for one period, each tagged with a type: 0 for negative amounts
            // whose origin id is 0, 1 for positive amounts with origin 0, 2 for negative amounts
            // with any other origin, and 3 for positive amounts with any other origin. Zero
            // amounts fall into no branch. The inner join drops journal entries that have no
            // matching origin row. For example, entries of -50 and +30 from origin 0 and +20 from
            // origin 5 on account 7 give (7,-50,0), (7,30,1) and (7,20,3).
            DB.CreateSP(
                        "CREATE PROCEDURE %s (APeriodUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 GROUP BY LE.AccountUniqueId);",
                        new object[] {
                                "SelectPeriodLedgerEntryInfo"});
            // The single integer type matches the one APeriodUniqueId parameter declared above.
            // Any change to that parameter list needs this array changed to the same count and
            // order.
            DB.SPCache.AddParamArrayToSP(
                                         "SelectPeriodLedgerEntryInfo", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger});
            // Same four-way union as the procedure above, with every branch also filtered on
            // AAccountUniqueId. A call therefore returns at most four rows, all for the one
            // account.
            DB.CreateSP(
                        "CREATE PROCEDURE %s (APeriodUniqueId INTEGER, AAccountUniqueId INTEGER) AS (SELECT LE.AccountUniqueId, SUM(LE.Amount), 0 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 1 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId = 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 2 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount < 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId) UNION (SELECT LE.AccountUniqueId, SUM(LE.Amount), 3 AS LedgerEntryType FROM (JournalEntryOrigins JEO INNER JOIN JournalEntries JE ON JEO.UniqueId = JE.JournalEntryOriginUniqueId) INNER JOIN LedgerEntries LE ON JE.UniqueId = LE.JournalEntryUniqueId WHERE JE.PeriodUniqueId = APeriodUniqueId AND LE.Amount > 0 AND JEO.UniqueId <> 0 AND LE.AccountUniqueId = AAccountUniqueId GROUP BY LE.AccountUniqueId);",
                        new object[] {
                                "SelectPeriodLedgerEntryInfoAccount"});
            // Two integers, in the declared order: the period id first, then the account id.
            DB.SPCache.AddParamArrayToSP(
                                         "SelectPeriodLedgerEntryInfoAccount", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger});
        }
        
        /// <summary>
        /// Adds a Quantity column to LedgerEntries and zeroes it. OpeningQuantity and
        /// ClosingQuantity are added to Balances only when the version string compares at or above
        /// "2.0". The four ledger and balance insert and update procedures are then rebuilt with
        /// the new quantity parameters.
        /// </summary>
        internal void ConvertToVersion2_2([In] string VersionOfDatabaseToConvert) {
            // Same cast as in the other steps; an FDB of any other type throws here, before any
            // schema change is made.
            AccountsDbUnit.TAccountsDatabase DB = ((AccountsDbUnit.TAccountsDatabase)(this.FDB));
            // The column is added without a default, so the UPDATE that follows is what gives
            // every existing row a value.
            DB.ExecuteNonQueryCommand("ALTER TABLE LedgerEntries ADD COLUMN Quantity MONEY NOT NULL");
            // Sets Quantity to 0 on all existing ledger entries, so older rows carry a zero
            // quantity rather than no value.
            DB.ExecuteNonQueryCommand("UPDATE LedgerEntries SET Quantity=0");
            // The comparison is ordinal, character by character, not numeric. "2.1" and "2.0"
            // pass. "1.9" is skipped, and so is "10.0", because '1' sorts before '2'. A null
            // version compares below any string and is also skipped.
            if ((string.CompareOrdinal(VersionOfDatabaseToConvert, "2.0") >= 0)) {
                // Unlike Quantity, these two columns declare DEFAULT 0, so rows inserted without
                // these columns get 0 as well.
                DB.ExecuteNonQueryCommand("ALTER TABLE Balances ADD COLUMN OpeningQuantity MONEY DEFAULT 0 NOT NULL");
                DB.ExecuteNonQueryCommand("ALTER TABLE Balances ADD COLUMN ClosingQuantity MONEY DEFAULT 0 NOT NULL");
                // Explicitly zeroes both new columns on every existing balance row.
                DB.ExecuteNonQueryCommand("UPDATE Balances SET OpeningQuantity=0, ClosingQuantity=0");
            }
            // All four procedures are dropped before their replacements are created. This lets the
            // new definitions, which add quantity parameters, reuse the same names.
            DB.DropSP("InsertIntoLedgerEntries");
            DB.DropSP("UpdateLedgerEntries");
            DB.DropSP("InsertBalances");
            DB.DropSP("UpdateBalances");
            // The four fragments start as null because C# requires a ref argument to be definitely
            // assigned. GetExtendedSPSQL fills them in.
            string DividerLedgerEntries = null;
            string DividerQuestionMarksLedgerEntries = null;
            string DividerSetClauseLedgerEntries = null;
            string DividerWhereClauseLedgerEntries = null;
            // Fills the four ref strings with SQL fragments for the extended columns of
            // LedgerEntries. They are spliced into the %s slots of the two LedgerEntries
            // procedures below, so both procedures must be created before these variables are
            // refilled for Balances.
            DB.ExtendedTableList.GetExtendedSPSQL(ref DividerLedgerEntries, ref DividerQuestionMarksLedgerEntries, ref DividerSetClauseLedgerEntries, ref DividerWhereClauseLedgerEntries, "LedgerEntries");
            // The four arguments fill the four %s slots in order: the procedure name, then the
            // first fragment appended to the parameter list, the second appended to the column
            // list, and the third appended to the VALUES list. AQuantity sits last among the fixed
            // parameters, matching Quantity last among the fixed columns.
            DB.CreateSP(
                        "CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS INSERT INTO LedgerEntries (UniqueId, OrderNumberWithinJournalEntry, JournalEntryUniqueId, AccountUniqueId, LedgerEntryText, LedgerEntryDate, Amount, LedgerEntrySignature, LedgerEntryStatus, Quantity %s) VALUES (AUniqueId, AOrderNumberWithinJournalEntry, AJournalEntryUniqueId, AAccountUniqueId, ALedgerEntryText, ALedgerEntryDate, AAmount, ALedgerEntrySignature, ALedgerEntryStatus, AQuantity %s);",
                        new object[] {
                                "InsertIntoLedgerEntries",
                                DividerLedgerEntries,
                                DividerQuestionMarksLedgerEntries,
                                DividerSetClauseLedgerEntries});
            // The ten types line up one-to-one with the ten fixed parameters: four integers for
            // the ids and order number, a string for the text, a date-time, currency for the
            // amount, a string for the signature, a byte for the TINYINT status, and currency for
            // the quantity. The extended table list and table name are passed with them. They are
            // the same pair used to build the SQL fragments, which ties this registration to that
            // extended column set.
            DB.SPCache.AddParamArrayToSP(
                                         "InsertIntoLedgerEntries", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptString, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptDateTime, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptString, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptByte, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency}, 
                                         DB.ExtendedTableList, "LedgerEntries");
            // Here only three arguments fill the three %s slots: the name, the first fragment in
            // the parameter list, and the fourth fragment placed after the SET list and before
            // WHERE. UniqueId is used only in WHERE, so every fixed column except the key is
            // overwritten on each call.
            DB.CreateSP(
                        "CREATE PROCEDURE %s (AUniqueId INTEGER, AOrderNumberWithinJournalEntry INTEGER, AJournalEntryUniqueId INTEGER, AAccountUniqueId INTEGER, ALedgerEntryText TEXT, ALedgerEntryDate DATETIME, AAmount MONEY, ALedgerEntrySignature TEXT, ALedgerEntryStatus TINYINT, AQuantity MONEY %s) AS UPDATE LedgerEntries SET OrderNumberWithinJournalEntry = AOrderNumberWithinJournalEntry, JournalEntryUniqueId = AJournalEntryUniqueId, AccountUniqueId = AAccountUniqueId, LedgerEntryText = ALedgerEntryText, LedgerEntryDate = ALedgerEntryDate, Amount = AAmount, LedgerEntrySignature = ALedgerEntrySignature, LedgerEntryStatus = ALedgerEntryStatus, Quantity = AQuantity %s WHERE UniqueId = AUniqueId;",
                        new object[] {
                                "UpdateLedgerEntries",
                                DividerLedgerEntries,
                                DividerWhereClauseLedgerEntries});
            // The same ten types as for the insert, because the update declares the same fixed
            // parameters in the same order, with AUniqueId first.
            DB.SPCache.AddParamArrayToSP(
                                         "UpdateLedgerEntries", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptString, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptDateTime, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptString, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptByte, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency}, 
                                         DB.ExtendedTableList, "LedgerEntries");
            // Refills the same four variables with the Balances fragments. From here on they hold
            // Balances SQL despite their names, so any LedgerEntries procedure built after this
            // line would receive the wrong fragments.
            DB.ExtendedTableList.GetExtendedSPSQL(ref DividerLedgerEntries, ref DividerQuestionMarksLedgerEntries, ref DividerSetClauseLedgerEntries, ref DividerWhereClauseLedgerEntries, "Balances");
            // The fixed parameters number 61: five leading fields, 18 each of Credit, Debit and
            // Unknown, then the two quantities. As with the ledger insert, the name and three
            // fragments fill the four %s slots in order, and the quantity columns close the fixed
            // lists in all three places.
            DB.CreateSP(
                        "CREATE PROCEDURE %s (AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER,ACredit1 MONEY, ACredit2 MONEY,ACredit3 MONEY, ACredit4 MONEY,ACredit5 MONEY, ACredit6 MONEY,ACredit7 MONEY, ACredit8 MONEY,ACredit9 MONEY, ACredit10 MONEY,ACredit11 MONEY, ACredit12 MONEY,ACredit13 MONEY, ACredit14 MONEY,ACredit15 MONEY, ACredit16 MONEY,ACredit17 MONEY, ACredit18 MONEY,ADebit1 MONEY, ADebit2 MONEY,ADebit3 MONEY, ADebit4 MONEY,ADebit5 MONEY, ADebit6 MONEY,ADebit7 MONEY, ADebit8 MONEY,ADebit9 MONEY, ADebit10 MONEY,ADebit11 MONEY, ADebit12 MONEY,ADebit13 MONEY, ADebit14 MONEY,ADebit15 MONEY, ADebit16 MONEY,ADebit17 MONEY, ADebit18 MONEY,AUnknown1 MONEY, AUnknown2 MONEY,AUnknown3 MONEY, AUnknown4 MONEY,AUnknown5 MONEY, AUnknown6 MONEY,AUnknown7 MONEY, AUnknown8 MONEY,AUnknown9 MONEY, AUnknown10 MONEY,AUnknown11 MONEY, AUnknown12 MONEY,AUnknown13 MONEY, AUnknown14 MONEY,AUnknown15 MONEY, AUnknown16 MONEY,AUnknown17 MONEY, AUnknown18 MONEY,AOpeningQuantity MONEY, AClosingQuantity MONEY %s) AS INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods,Credit1, Credit2,Credit3, Credit4,Credit5, Credit6,Credit7, Credit8,Credit9, Credit10,Credit11, Credit12,Credit13, Credit14,Credit15, Credit16,Credit17, Credit18,Debit1, Debit2,Debit3, Debit4,Debit5, Debit6,Debit7, Debit8,Debit9, Debit10,Debit11, Debit12,Debit13, Debit14,Debit15, Debit16,Debit17, Debit18,Unknown1, Unknown2,Unknown3, Unknown4,Unknown5, Unknown6,Unknown7, Unknown8,Unknown9, Unknown10,Unknown11, Unknown12,Unknown13, Unknown14,Unknown15, Unknown16,Unknown17, Unknown18,OpeningQuantity, ClosingQuantity %s) VALUES (AUniqueId, AFinancialYearUniqueId, AAccountUniqueId, AOpeningBalance, ANumberOfPeriods, ACredit1,ACredit2,ACredit3,ACredit4,ACredit5,ACredit6,ACredit7,ACredit8,ACredit9,ACredit10,ACredit11,ACredit12,ACredit13,ACredit14,ACredit15,ACredit16,ACredit17,ACredit18,ADebit1,ADebit2,ADebit3,ADebit4,ADebit5,ADebit6,ADebit7,ADebit8,ADebit9,ADebit10,ADebit11,ADebit12,ADebit13,ADebit14,ADebit15,ADebit16,ADebit17,ADebit18,AUnknown1,AUnknown2,AUnknown3,AUnknown4,AUnknown5,AUnknown6,AUnknown7,AUnknown8,AUnknown9,AUnknown10,AUnknown11,AUnknown12,AUnknown13,AUnknown14,AUnknown15,AUnknown16,AUnknown17,AUnknown18, AOpeningQuantity,AClosingQuantity %s);",
                        new object[] {
                                "InsertBalances",
                                DividerLedgerEntries,
                                DividerQuestionMarksLedgerEntries,
                                DividerSetClauseLedgerEntries});
            // The 61 types follow the SQL order: integer, integer, integer, currency for the
            // opening balance, integer for the period count, then 56 currency entries covering the
            // 54 numbered columns and the two quantities. Adding or removing a numbered column
            // means editing the SQL and this array together.
            DB.SPCache.AddParamArrayToSP(
                                         "InsertBalances", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency}, 
                                         DB.ExtendedTableList, "Balances");
            // Mirrors the insert but leaves FinancialYearUniqueId and AccountUniqueId out of both
            // the parameters and the SET list, so an update cannot move a balance to another year
            // or account. That gives 59 fixed parameters. The fourth Balances fragment fills the
            // slot before WHERE.
            DB.CreateSP(
                        "CREATE PROCEDURE %s (AUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER,ACredit1 MONEY, ACredit2 MONEY,ACredit3 MONEY, ACredit4 MONEY,ACredit5 MONEY, ACredit6 MONEY,ACredit7 MONEY, ACredit8 MONEY,ACredit9 MONEY, ACredit10 MONEY,ACredit11 MONEY, ACredit12 MONEY,ACredit13 MONEY, ACredit14 MONEY,ACredit15 MONEY, ACredit16 MONEY,ACredit17 MONEY, ACredit18 MONEY,ADebit1 MONEY, ADebit2 MONEY,ADebit3 MONEY, ADebit4 MONEY,ADebit5 MONEY, ADebit6 MONEY,ADebit7 MONEY, ADebit8 MONEY,ADebit9 MONEY, ADebit10 MONEY,ADebit11 MONEY, ADebit12 MONEY,ADebit13 MONEY, ADebit14 MONEY,ADebit15 MONEY, ADebit16 MONEY,ADebit17 MONEY, ADebit18 MONEY,AUnknown1 MONEY, AUnknown2 MONEY,AUnknown3 MONEY, AUnknown4 MONEY,AUnknown5 MONEY, AUnknown6 MONEY,AUnknown7 MONEY, AUnknown8 MONEY,AUnknown9 MONEY, AUnknown10 MONEY,AUnknown11 MONEY, AUnknown12 MONEY,AUnknown13 MONEY, AUnknown14 MONEY,AUnknown15 MONEY, AUnknown16 MONEY,AUnknown17 MONEY, AUnknown18 MONEY,AOpeningQuantity MONEY, AClosingQuantity MONEY %s) AS UPDATE Balances SET OpeningBalance = AOpeningBalance, NumberOfPeriods = ANumberOfPeriods, Credit1 = ACredit1, Credit2 = ACredit2, Credit3 = ACredit3, Credit4 = ACredit4, Credit5 = ACredit5, Credit6 = ACredit6, Credit7 = ACredit7, Credit8 = ACredit8, Credit9 = ACredit9, Credit10 = ACredit10, Credit11 = ACredit11, Credit12 = ACredit12, Credit13 = ACredit13, Credit14 = ACredit14, Credit15 = ACredit15, Credit16 = ACredit16, Credit17 = ACredit17, Credit18 = ACredit18, Debit1 = ADebit1, Debit2 = ADebit2, Debit3 = ADebit3, Debit4 = ADebit4, Debit5 = ADebit5, Debit6 = ADebit6, Debit7 = ADebit7, Debit8 = ADebit8, Debit9 = ADebit9, Debit10 = ADebit10, Debit11 = ADebit11, Debit12 = ADebit12, Debit13 = ADebit13, Debit14 = ADebit14, Debit15 = ADebit15, Debit16 = ADebit16, Debit17 = ADebit17, Debit18 = ADebit18, Unknown1 = AUnknown1, Unknown2 = AUnknown2, Unknown3 = AUnknown3, Unknown4 = AUnknown4, Unknown5 = AUnknown5, Unknown6 = AUnknown6, Unknown7 = AUnknown7, Unknown8 = AUnknown8, Unknown9 = AUnknown9, Unknown10 = AUnknown10, Unknown11 = AUnknown11, Unknown12 = AUnknown12, Unknown13 = AUnknown13, Unknown14 = AUnknown14, Unknown15 = AUnknown15, Unknown16 = AUnknown16, Unknown17 = AUnknown17, Unknown18 = AUnknown18, OpeningQuantity = AOpeningQuantity, ClosingQuantity = AClosingQuantity %s WHERE UniqueId = AUniqueId;",
                        new object[] {
                                "UpdateBalances",
                                DividerLedgerEntries,
                                DividerWhereClauseLedgerEntries});
            // The 59 types are integer for the key, currency for the opening balance, integer for
            // the period count, then 56 currency entries for the numbered columns and quantities.
            DB.SPCache.AddParamArrayToSP(
                                         "UpdateBalances", 
                                         new StoredProcedureCacheUnit.TPSParamType[] {
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptInteger, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency, 
                                                 StoredProcedureCacheUnit.TPSParamType.psptCurrency}, 
                                         DB.ExtendedTableList, "Balances");
        }
        
        /// <summary>
        /// Changes one column's definition and recreates no procedures, so the procedure cache
        /// registrations are left as they were.
        /// </summary>
        internal void ConvertToVersion2_3() {
            AccountsDbUnit.TAccountsDatabase DB = ((AccountsDbUnit.TAccountsDatabase)(this.FDB));
            // Redefines AccountName as TEXT(100) in place. The statement runs through the same
            // ExecuteNonQueryCommand path as the other schema changes, on the database held in
            // FDB.
            DB.ExecuteNonQueryCommand("ALTER TABLE Accounts ALTER COLUMN AccountName TEXT(100)");
        }
    }
}
