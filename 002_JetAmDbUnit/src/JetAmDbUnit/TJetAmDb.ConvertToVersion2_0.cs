/*
 * Replaces four older balance tables with two new ones, Balances (one row per account and
 * financial year, with 18 credit, 18 debit and 18 Unknown money slots) and
 * AccountingObjectBalances (one opening balance per account, accounting object and financial
 * year). It runs in a fixed order: create any missing tables, define and register insert, update
 * and select procedures for each table, run the two batch steps and the unique id conversion, drop
 * the old procedures and tables, then tell the caller to store a new XML file. The database handle
 * and the four shared SQL fragment strings carry state from step to step.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace JetAmDbUnit {
    public partial class TJetAmDb : SoldaTro.TCyveviaBaseAmDb {
        /// <summary>
        /// StoreNewXmlfile is set to true only as the very last step, so if any step before it
        /// throws (apart from the guarded unique id conversion) the caller's value is left
        /// unchanged and the caller can tell the conversion did not finish.
        /// </summary>
        internal void ConvertToVersion2_0(ref bool StoreNewXmlfile) {
            // FDB must hold an AccountsDbUnit.TAccountsDatabase; any other type makes this cast
            // throw InvalidCastException, and a null FDB gives a null LocalDb that fails on the
            // first call below.
            AccountsDbUnit.TAccountsDatabase LocalDb = (AccountsDbUnit.TAccountsDatabase) FDB;
            // The existence check means a database that already has Balances keeps its table and
            // rows, and the conversion goes on to the procedure steps instead of failing on a
            // duplicate CREATE TABLE.
            if (! LocalDb.TableExists("Balances")) {
                // Balances has 61 columns: UniqueId, the two foreign keys, OpeningBalance,
                // NumberOfPeriods, then 3 × 18 period money columns and the two quantity columns.
                // Only OpeningBalance and NumberOfPeriods lack a default, so an insert that omits
                // the other money columns stores 0 in them. The cascades remove a year's or an
                // account's balance rows when that FinancialYears or Accounts row is deleted. The
                // text stops after the last column without closing the list and is passed, with
                // the table name, to GetCreateTableSQL, whose result is what gets executed.
                LocalDb.ExecuteNonQueryCommand(LocalDb.GetCreateTableSQL("CREATE TABLE Balances (UniqueId INTEGER NOT NULL CONSTRAINT PK_Balances PRIMARY KEY, FinancialYearUniqueId INTEGER NOT NULL CONSTRAINT FK_Balances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountUniqueId INTEGER NOT NULL CONSTRAINT FK_Balances_AccountUniqueId REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, OpeningBalance MONEY NOT NULL, NumberOfPeriods INTEGER NOT NULL, Credit1 MONEY DEFAULT 0 NOT NULL, Credit2 MONEY DEFAULT 0 NOT NULL, Credit3 MONEY DEFAULT 0 NOT NULL, Credit4 MONEY DEFAULT 0 NOT NULL, Credit5 MONEY DEFAULT 0 NOT NULL, Credit6 MONEY DEFAULT 0 NOT NULL, Credit7 MONEY DEFAULT 0 NOT NULL, Credit8 MONEY DEFAULT 0 NOT NULL, Credit9 MONEY DEFAULT 0 NOT NULL, Credit10 MONEY DEFAULT 0 NOT NULL, Credit11 MONEY DEFAULT 0 NOT NULL, Credit12 MONEY DEFAULT 0 NOT NULL, Credit13 MONEY DEFAULT 0 NOT NULL, Credit14 MONEY DEFAULT 0 NOT NULL, Credit15 MONEY DEFAULT 0 NOT NULL, Credit16 MONEY DEFAULT 0 NOT NULL, Credit17 MONEY DEFAULT 0 NOT NULL, Credit18 MONEY DEFAULT 0 NOT NULL, Debit1 MONEY DEFAULT 0 NOT NULL, Debit2 MONEY DEFAULT 0 NOT NULL, Debit3 MONEY DEFAULT 0 NOT NULL, Debit4 MONEY DEFAULT 0 NOT NULL, Debit5 MONEY DEFAULT 0 NOT NULL, Debit6 MONEY DEFAULT 0 NOT NULL, Debit7 MONEY DEFAULT 0 NOT NULL, Debit8 MONEY DEFAULT 0 NOT NULL, Debit9 MONEY DEFAULT 0 NOT NULL, Debit10 MONEY DEFAULT 0 NOT NULL, Debit11 MONEY DEFAULT 0 NOT NULL, Debit12 MONEY DEFAULT 0 NOT NULL, Debit13 MONEY DEFAULT 0 NOT NULL, Debit14 MONEY DEFAULT 0 NOT NULL, Debit15 MONEY DEFAULT 0 NOT NULL, Debit16 MONEY DEFAULT 0 NOT NULL, Debit17 MONEY DEFAULT 0 NOT NULL, Debit18 MONEY DEFAULT 0 NOT NULL, Unknown1 MONEY DEFAULT 0 NOT NULL, Unknown2 MONEY DEFAULT 0 NOT NULL, Unknown3 MONEY DEFAULT 0 NOT NULL, Unknown4 MONEY DEFAULT 0 NOT NULL, Unknown5 MONEY DEFAULT 0 NOT NULL, Unknown6 MONEY DEFAULT 0 NOT NULL, Unknown7 MONEY DEFAULT 0 NOT NULL, Unknown8 MONEY DEFAULT 0 NOT NULL, Unknown9 MONEY DEFAULT 0 NOT NULL, Unknown10 MONEY DEFAULT 0 NOT NULL, Unknown11 MONEY DEFAULT 0 NOT NULL, Unknown12 MONEY DEFAULT 0 NOT NULL, Unknown13 MONEY DEFAULT 0 NOT NULL, Unknown14 MONEY DEFAULT 0 NOT NULL, Unknown15 MONEY DEFAULT 0 NOT NULL, Unknown16 MONEY DEFAULT 0 NOT NULL, Unknown17 MONEY DEFAULT 0 NOT NULL, Unknown18 MONEY DEFAULT 0 NOT NULL, OpeningQuantity MONEY DEFAULT 0 NOT NULL, ClosingQuantity MONEY DEFAULT 0 NOT NULL", "Balances"));
            }
            // Guarded the same way as Balances, so a rerun leaves an existing
            // AccountingObjectBalances table and its rows in place.
            if (! LocalDb.TableExists("AccountingObjectBalances")) {
                // Each row ties a financial year, an account and an accounting object, all
                // cascading on update and delete, to a single required OpeningBalance with no
                // default. It has no per-period columns, unlike Balances.
                LocalDb.ExecuteNonQueryCommand(LocalDb.GetCreateTableSQL("CREATE TABLE AccountingObjectBalances (UniqueId INTEGER NOT NULL CONSTRAINT PK_AccountingObjectBalances PRIMARY KEY, FinancialYearUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectBalances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectBalances_AccountUniqueId REFERENCES Accounts (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, AccountingObjectUniqueId INTEGER NOT NULL CONSTRAINT FK_AccountingObjectUniqueId_UniqueId REFERENCES AccountingObjects (UniqueId) ON UPDATE CASCADE ON DELETE CASCADE, OpeningBalance MONEY NOT NULL", "AccountingObjectBalances"));
            }
            // These four fragments are filled by GetExtendedSPSQL through ref and are then spliced
            // into the insert and update procedure texts. They are shared by both tables, so they
            // must be reloaded before the second table's procedures are built.
            string ACreateParamPre = null;
            string ACreateParamPost = null;
            string AExistsParamPre = null;
            string AExistsParamPost = null;
            // Loads the Balances fragments; they stay valid for InsertBalances and UpdateBalances
            // below and are overwritten further down for AccountingObjectBalances.
            LocalDb.ExtendedTableList.GetExtendedSPSQL(ref ACreateParamPre, ref ACreateParamPost, ref AExistsParamPre, ref AExistsParamPost, "Balances");
            // InsertBalances declares 61 parameters in the same order as the 61 table columns and
            // inserts them one-to-one. Its four %s markers match, by count and position, the four
            // arguments after the text: the procedure name, the create fragment placed after the
            // parameter list, the second create fragment placed after the column list, and the
            // exists fragment placed after the value list. Adding a column means editing the
            // parameter list, the column list, the value list and the type array below together.
            LocalDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER,ACredit1 MONEY, ACredit2 MONEY,ACredit3 MONEY, ACredit4 MONEY,ACredit5 MONEY, ACredit6 MONEY,ACredit7 MONEY, ACredit8 MONEY,ACredit9 MONEY, ACredit10 MONEY,ACredit11 MONEY, ACredit12 MONEY,ACredit13 MONEY, ACredit14 MONEY,ACredit15 MONEY, ACredit16 MONEY,ACredit17 MONEY, ACredit18 MONEY,ADebit1 MONEY, ADebit2 MONEY,ADebit3 MONEY, ADebit4 MONEY,ADebit5 MONEY, ADebit6 MONEY,ADebit7 MONEY, ADebit8 MONEY,ADebit9 MONEY, ADebit10 MONEY,ADebit11 MONEY, ADebit12 MONEY,ADebit13 MONEY, ADebit14 MONEY,ADebit15 MONEY, ADebit16 MONEY,ADebit17 MONEY, ADebit18 MONEY,AUnknown1 MONEY, AUnknown2 MONEY,AUnknown3 MONEY, AUnknown4 MONEY,AUnknown5 MONEY, AUnknown6 MONEY,AUnknown7 MONEY, AUnknown8 MONEY,AUnknown9 MONEY, AUnknown10 MONEY,AUnknown11 MONEY, AUnknown12 MONEY,AUnknown13 MONEY, AUnknown14 MONEY,AUnknown15 MONEY, AUnknown16 MONEY,AUnknown17 MONEY, AUnknown18 MONEY,AOpeningQuantity MONEY, AClosingQuantity MONEY %s) AS " +
                                   "INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods," +
                                   "Credit1, Credit2," +
                                   "Credit3, Credit4," +
                                   "Credit5, Credit6," +
                                   "Credit7, Credit8," +
                                   "Credit9, Credit10," +
                                   "Credit11, Credit12," +
                                   "Credit13, Credit14," +
                                   "Credit15, Credit16," +
                                   "Credit17, Credit18," +
                                   "Debit1, Debit2," +
                                   "Debit3, Debit4," +
                                   "Debit5, Debit6," +
                                   "Debit7, Debit8," +
                                   "Debit9, Debit10," +
                                   "Debit11, Debit12," +
                                   "Debit13, Debit14," +
                                   "Debit15, Debit16," +
                                   "Debit17, Debit18," +
                                   "Unknown1, Unknown2," +
                                   "Unknown3, Unknown4," +
                                   "Unknown5, Unknown6," +
                                   "Unknown7, Unknown8," +
                                   "Unknown9, Unknown10," +
                                   "Unknown11, Unknown12," +
                                   "Unknown13, Unknown14," +
                                   "Unknown15, Unknown16," +
                                   "Unknown17, Unknown18," +
                                   "OpeningQuantity, ClosingQuantity %s) VALUES " +
                                   "(AUniqueId, AFinancialYearUniqueId, AAccountUniqueId, AOpeningBalance, ANumberOfPeriods, " +
                                   "ACredit1,ACredit2,ACredit3,ACredit4,ACredit5,ACredit6,ACredit7,ACredit8,ACredit9,ACredit10,ACredit11,ACredit12,ACredit13,ACredit14,ACredit15,ACredit16,ACredit17,ACredit18," +
                                   "ADebit1,ADebit2,ADebit3,ADebit4,ADebit5,ADebit6,ADebit7,ADebit8,ADebit9,ADebit10,ADebit11,ADebit12,ADebit13,ADebit14,ADebit15,ADebit16,ADebit17,ADebit18," +
                                   "AUnknown1,AUnknown2,AUnknown3,AUnknown4,AUnknown5,AUnknown6,AUnknown7,AUnknown8,AUnknown9,AUnknown10,AUnknown11,AUnknown12,AUnknown13,AUnknown14,AUnknown15,AUnknown16,AUnknown17,AUnknown18, " +
                                   "AOpeningQuantity,AClosingQuantity %s);", "InsertBalances", ACreateParamPre, ACreateParamPost, AExistsParamPre);
            // The type array must match the declared parameters one for one: 5 leading entries
            // (Integer, Integer, Integer, Currency for AOpeningBalance, Integer for
            // ANumberOfPeriods) and then 14 rows of 4 Currency entries, 56 in all, for the 54
            // credit, debit and Unknown slots plus the two quantities. That gives 5 + 56 = 61. The
            // extended table list and table name go along so the cache can relate the procedure to
            // the Balances extensions.
            LocalDb.SPCache.AddParamArrayToSP("InsertBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptInteger,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency
     }, LocalDb.ExtendedTableList, "Balances");
     // UpdateBalances overwrites every value column of the row whose UniqueId equals AUniqueId.
     // The foreign key columns are not in the SET list, so a row cannot be moved to another
     // account or year through it. A call must therefore pass all 58 value parameters, because any
     // value left out would be written as whatever the caller supplies. Its three %s markers take
     // the procedure name, the create fragment after the parameters and the exists fragment before
     // the WHERE clause.
     LocalDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AOpeningBalance MONEY, ANumberOfPeriods INTEGER," +
                              "ACredit1 MONEY, ACredit2 MONEY," +
                              "ACredit3 MONEY, ACredit4 MONEY," +
                              "ACredit5 MONEY, ACredit6 MONEY," +
                              "ACredit7 MONEY, ACredit8 MONEY," +
                              "ACredit9 MONEY, ACredit10 MONEY," +
                              "ACredit11 MONEY, ACredit12 MONEY," +
                              "ACredit13 MONEY, ACredit14 MONEY," +
                              "ACredit15 MONEY, ACredit16 MONEY," +
                              "ACredit17 MONEY, ACredit18 MONEY," +
                              "ADebit1 MONEY, ADebit2 MONEY," +
                              "ADebit3 MONEY, ADebit4 MONEY," +
                              "ADebit5 MONEY, ADebit6 MONEY," +
                              "ADebit7 MONEY, ADebit8 MONEY," +
                              "ADebit9 MONEY, ADebit10 MONEY," +
                              "ADebit11 MONEY, ADebit12 MONEY," +
                              "ADebit13 MONEY, ADebit14 MONEY," +
                              "ADebit15 MONEY, ADebit16 MONEY," +
                              "ADebit17 MONEY, ADebit18 MONEY," +
                              "AUnknown1 MONEY, AUnknown2 MONEY," +
                              "AUnknown3 MONEY, AUnknown4 MONEY," +
                              "AUnknown5 MONEY, AUnknown6 MONEY," +
                              "AUnknown7 MONEY, AUnknown8 MONEY," +
                              "AUnknown9 MONEY, AUnknown10 MONEY," +
                              "AUnknown11 MONEY, AUnknown12 MONEY," +
                              "AUnknown13 MONEY, AUnknown14 MONEY," +
                              "AUnknown15 MONEY, AUnknown16 MONEY," +
                              "AUnknown17 MONEY, AUnknown18 MONEY," +
                              "AOpeningQuantity MONEY, AClosingQuantity MONEY %s) AS " +
                              "UPDATE Balances SET OpeningBalance = AOpeningBalance, " +
                              "NumberOfPeriods = ANumberOfPeriods, " +
                              "Credit1 = ACredit1, " +
                              "Credit2 = ACredit2, " +
                              "Credit3 = ACredit3, " +
                              "Credit4 = ACredit4, " +
                              "Credit5 = ACredit5, " +
                              "Credit6 = ACredit6, " +
                              "Credit7 = ACredit7, " +
                              "Credit8 = ACredit8, " +
                              "Credit9 = ACredit9, " +
                              "Credit10 = ACredit10, " +
                              "Credit11 = ACredit11, " +
                              "Credit12 = ACredit12, " +
                              "Credit13 = ACredit13, " +
                              "Credit14 = ACredit14, " +
                              "Credit15 = ACredit15, " +
                              "Credit16 = ACredit16, " +
                              "Credit17 = ACredit17, " +
                              "Credit18 = ACredit18, " +
                              "Debit1 = ADebit1, " +
                              "Debit2 = ADebit2, " +
                              "Debit3 = ADebit3, " +
                              "Debit4 = ADebit4, " +
                              "Debit5 = ADebit5, " +
                              "Debit6 = ADebit6, " +
                              "Debit7 = ADebit7, " +
                              "Debit8 = ADebit8, " +
                              "Debit9 = ADebit9, " +
                              "Debit10 = ADebit10, " +
                              "Debit11 = ADebit11, " +
                              "Debit12 = ADebit12, " +
                              "Debit13 = ADebit13, " +
                              "Debit14 = ADebit14, " +
                              "Debit15 = ADebit15, " +
                              "Debit16 = ADebit16, " +
                              "Debit17 = ADebit17, " +
                              "Debit18 = ADebit18, " +
                              "Unknown1 = AUnknown1, " +
                              "Unknown2 = AUnknown2, " +
                              "Unknown3 = AUnknown3, " +
                              "Unknown4 = AUnknown4, " +
                              "Unknown5 = AUnknown5, " +
                              "Unknown6 = AUnknown6, " +
                              "Unknown7 = AUnknown7, " +
                              "Unknown8 = AUnknown8, " +
                              "Unknown9 = AUnknown9, " +
                              "Unknown10 = AUnknown10, " +
                              "Unknown11 = AUnknown11, " +
                              "Unknown12 = AUnknown12, " +
                              "Unknown13 = AUnknown13, " +
                              "Unknown14 = AUnknown14, " +
                              "Unknown15 = AUnknown15, " +
                              "Unknown16 = AUnknown16, " +
                              "Unknown17 = AUnknown17, " +
                              "Unknown18 = AUnknown18, " +
                              "OpeningQuantity = AOpeningQuantity, " +
                              "ClosingQuantity = AClosingQuantity %s WHERE UniqueId = AUniqueId;", "UpdateBalances", ACreateParamPre, AExistsParamPost);
            // 59 entries: Integer for AUniqueId, Currency for AOpeningBalance, Integer for
            // ANumberOfPeriods, then 14 × 4 = 56 Currency for the period and quantity values,
            // which is 2 fewer than the insert because both foreign keys are absent.
            LocalDb.SPCache.AddParamArrayToSP("UpdateBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptInteger,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency,
         StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency, StoredProcedureCacheUnit.TPSParamType.psptCurrency
     }, LocalDb.ExtendedTableList, "Balances");
     // Selects every column of the Balances rows for one account in one financial year. It takes
     // no extended fragments, so its only %s is the procedure name. Its parameter order is account
     // first, then year, which is the reverse of SelectFromAccountingObjectBalances below.
     LocalDb.CreateSP("CREATE PROCEDURE %s (AAccountUniqueId INTEGER, AFinancialYearUniqueId INTEGER) AS " +
                              "SELECT * FROM Balances WHERE AccountUniqueId = AAccountUniqueId AND FinancialYearUniqueId = AFinancialYearUniqueId;", "SelectFromBalances");
            // Both parameters are Integer ids. Unlike the insert and update registrations, no
            // extended table list or table name is passed here.
            LocalDb.SPCache.AddParamArrayToSP("SelectFromBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger
         });
            // This replaces the Balances fragments in the same four variables. It has to come
            // after UpdateBalances is built, or that procedure would receive the
            // AccountingObjectBalances fragments.
            LocalDb.ExtendedTableList.GetExtendedSPSQL(ref ACreateParamPre, ref ACreateParamPost, ref AExistsParamPre, ref AExistsParamPost, "AccountingObjectBalances");
            // InsertAccountingObjectBalances takes the five base columns in table order, and its
            // %s markers are filled in the same order as in InsertBalances: name, create fragment,
            // create fragment, exists fragment.
            LocalDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER, AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AAccountingObjectUniqueId INTEGER, AOpeningBalance MONEY %s ) AS " +
                                      "INSERT INTO AccountingObjectBalances (UniqueId, FinancialYearUniqueId, AccountUniqueId, AccountingObjectUniqueId, OpeningBalance %s) VALUES " +
                                      "(AUniqueId, AFinancialYearUniqueId,AAccountUniqueId, AAccountingObjectUniqueId, AOpeningBalance %s);", "InsertAccountingObjectBalances", ACreateParamPre, ACreateParamPost, AExistsParamPre);
            // Four Integer ids (unique id, year, account, accounting object) and one Currency for
            // AOpeningBalance, matching the five declared parameters in order.
            LocalDb.SPCache.AddParamArrayToSP("InsertAccountingObjectBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptCurrency
         }, LocalDb.ExtendedTableList, "AccountingObjectBalances");
            // Changes only OpeningBalance, plus whatever the exists fragment adds, on the row
            // matching AUniqueId. The year, account and object links of an existing row stay
            // fixed.
            LocalDb.CreateSP("CREATE PROCEDURE %s (AUniqueId INTEGER,AOpeningBalance MONEY %s) AS " +
                                      "UPDATE AccountingObjectBalances SET OpeningBalance = AOpeningBalance  %s WHERE UniqueId = AUniqueId;", "UpdateAccountingObjectBalances", ACreateParamPre, AExistsParamPost);
            // Two entries, Integer then Currency, in the order AUniqueId, AOpeningBalance.
            LocalDb.SPCache.AddParamArrayToSP("UpdateAccountingObjectBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptCurrency
         }, LocalDb.ExtendedTableList, "AccountingObjectBalances");
            // Parameter order here is year, account, object, which differs from SelectFromBalances
            // (account, year). Callers must follow each procedure's own declared order.
            LocalDb.CreateSP("CREATE PROCEDURE %s (AFinancialYearUniqueId INTEGER, AAccountUniqueId INTEGER, AAccountingObjectUniqueId INTEGER) AS " +
                                     "SELECT * FROM AccountingObjectBalances WHERE AccountUniqueId = AAccountUniqueId AND FinancialYearUniqueId = AFinancialYearUniqueId AND AccountingObjectUniqueId = AAccountingObjectUniqueId;", "SelectFromAccountingObjectBalances");
            // Three Integer ids in declared order, registered, like the other select, without the
            // extended table list.
            LocalDb.SPCache.AddParamArrayToSP("SelectFromAccountingObjectBalances", new StoredProcedureCacheUnit.TPSParamType[] {StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger, StoredProcedureCacheUnit.TPSParamType.psptInteger
         });
            // The batch steps start only once both tables and all six procedures exist and their
            // parameter types are registered. The accounting object balances are processed before
            // the account balances.
            BatchToAccountingObjectBalances();
            // Runs while the four old balance tables are still present, since they are dropped
            // only further down.
            BatchToBalanceTable();
            // Any exception from the unique id conversion is caught and discarded, so a failure
            // here still lets the procedure and table drops and the StoreNewXmlfile flag go ahead.
            try {
                HighestUsedUniqueIdsUnit.THighestUsedUniqueIds.ConvertBalancesUniqueId(this);
            } catch (System.Exception) {
            }
            // The old insert, update and select procedures are dropped before the tables they
            // name, and only after the data steps above have finished.
            LocalDb.DropSP("InsertIntoAccountingObjectFinancialYearBalances");
            LocalDb.DropSP("InsertIntoAccountingObjectPeriodBalances");
            LocalDb.DropSP("InsertIntoFinancialYearBalances");
            LocalDb.DropSP("InsertIntoPeriodBalances");
            LocalDb.DropSP("InsertIntoAccountingObjectFinancialYearBalances");
            LocalDb.DropSP("UpdateAccountingObjectFinancialYearBalances");
            LocalDb.DropSP("UpdateAccountingObjectPeriodBalances");
            LocalDb.DropSP("UpdateFinancialYearBalances");
            LocalDb.DropSP("UpdatePeriodBalances");
            LocalDb.DropSP("SelectFromAccountingObjectFinancialYearBalances");
            LocalDb.DropSP("SelectFromAccountingObjectPeriodBalances");
            LocalDb.DropSP("SelectFromFinancialYearBalances");
            LocalDb.DropSP("SelectFromPeriodBalances");
            // The four old balance tables are removed last among the database changes, so their
            // contents stay in place for the batch steps and the unique id conversion.
            LocalDb.DropTable("FinancialYearBalances");
            LocalDb.DropTable("PeriodBalances");
            LocalDb.DropTable("AccountingObjectPeriodBalances");
            LocalDb.DropTable("AccountingObjectFinancialYearBalances");
            // Tells the caller through the ref parameter that the conversion reached its end and a
            // new XML file should be stored.
            StoreNewXmlfile = true;
        }
    }
}
