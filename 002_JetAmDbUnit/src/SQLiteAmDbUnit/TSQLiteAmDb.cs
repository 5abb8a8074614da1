/*
 * Implements the SQLite engine of the accounts database: it builds the connection string for a
 * file, creates the whole schema in one pass, and returns the SQL texts that callers run against
 * Balances, LedgerEntries and the related tables. Helpers such as Sum18 and several SQL builders
 * join the 18 period columns named in the Fields arrays into one expression. Many returned texts
 * still hold %s or %d placeholders for the caller's SysUtils.Format, and ?N markers that callers
 * bind by position. PreviousYearBalancesChanged attaches a second file as PreviousYear, compares
 * it with this one, and detaches it in a finally block. DeleteSomeConstraintsAndIndexes and
 * CreateSomeConstraintsAndIndexes drop and restore the same four indexes.
 */
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using AccountsDbUnit;
using AMConstantsUnit;
using SoldaTro;
using Fields = AMConstantsUnit.Units.AMConstantsUnit;

namespace SQLiteAmDbUnit
{
    /// <summary>
    /// The SQLite engine of the accounts database: its connection string, its tables (those of the
    /// Access file, with the column types the Access-to-SQLite converter gives them) and its SQL.
    /// Where the Access SQL declares PARAMETERS, the SQLite text binds them by position in the
    /// declared order (?1, ?2, ...).
    /// </summary>
    [TUnitName("SQLiteAmDbUnit")]
    public partial class TSQLiteAmDb : TCyveviaBaseAmDb
    {
        /// <summary>The version of the tables this class creates (as the Access file's).</summary>
        public const string CurrentDatabaseVersion = "2.3";

        /// <summary>
        /// The object is passed to the base unchanged; AccountsDb later casts the base's FDB to
        /// TAccountsDatabase.
        /// </summary>
        public TSQLiteAmDb(object DB)
            : base(DB)
        {
        }

        /// <summary>
        /// A direct cast, so it throws InvalidCastException when FDB holds any other type; every
        /// method below reaches the database through it.
        /// </summary>
        internal TAccountsDatabase AccountsDb { get { return (TAccountsDatabase)FDB; } }

        public override string GetConnectionString([In][DefaultParameterValue("")] string ADbPath)
        {
            SQLiteConnectionStringBuilder Builder = new SQLiteConnectionStringBuilder();
            // Only the empty string falls back to the open database's DbPath; a null ADbPath is
            // not equal to "" and goes to DataSource as given.
            Builder.DataSource = ADbPath != "" ? ADbPath : AccountsDb.DbPath;
            // SQLite leaves foreign key enforcement off on each connection unless asked; the ON
            // DELETE/UPDATE CASCADE clauses in CreateDatabase act only with this switch set.
            Builder.ForeignKeys = true;
            return Builder.ConnectionString;
        }

        /// <summary>
        /// Builds one "+"-joined expression over the 54 period columns, optionally led by
        /// OpeningBalance; Alias is put in front of each column as written, so a table prefix must
        /// carry its own dot (e.g. "b1.").
        /// </summary>
        static string Sum18(string Alias, bool WithOpening)
        {
            string Result = WithOpening ? Alias + "OpeningBalance" : "";
            for (int I = 0; I < 18; I++)
            {
                // Result is empty only on the first pass when WithOpening is false, which keeps a
                // "+" off the front; with an opening term each credit/debit/unknown triple is
                // appended after a "+".
                Result += (Result == "" ? "" : "+") + Alias + Fields.CreditFieldArray[I] + "+" + Alias + Fields.DebitFieldArray[I] + "+" + Alias + Fields.UnknownFieldArray[I];
            }
            return Result;
        }

        /// <summary>
        /// Tables are made so each REFERENCES target already exists; any exception ends the run and
        /// returns false, and tables made before the failure are not removed here.
        /// </summary>
        public override bool CreateDatabase()
        {
            TAccountsDatabase Db = AccountsDb;
            try
            {
                // Each GetCreateTableSQL call gets the column list without its closing
                // parenthesis, plus the table name; only JournalEntryOrigins is run as a complete
                // statement.
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE Miscellaneous (UniqueId INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT, DatabaseVersion varchar(500) NOT NULL, ExtendedDbDescriptionBlob blob, MiscellaneousBlob blob", "Miscellaneous"));
                // Inserts the single Miscellaneous row carrying CurrentDatabaseVersion, which
                // ConvertDatabase later reads back and compares.
                Db.ExecuteNonQueryCommand("INSERT INTO Miscellaneous (DatabaseVersion) VALUES (?)", CurrentDatabaseVersion);
                // Runs only after the Miscellaneous row exists.
                Db.StoreExtendedDbDescriptionFile();
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE FinancialYears (UniqueId INTEGER NOT NULL PRIMARY KEY, BeginDate date NOT NULL, EndDate date NOT NULL", "FinancialYears"));
                // With foreign keys on, deleting a financial year cascades to its periods, then
                // through JournalEntries and LedgerEntries down to LedgerEntryObjectAssociations.
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE Periods (UniqueId INTEGER NOT NULL PRIMARY KEY, FinancialYearUniqueId int NOT NULL CONSTRAINT FK_Periods_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, OrderNumberWithinFinancialYear int NOT NULL, BeginDate date NOT NULL, EndDate date NOT NULL", "Periods"));
                // The index leads with the primary key, so it orders periods by UniqueId first,
                // not by their number within the year.
                Db.CreateIndex("CREATE INDEX idxUniqueIdPlusOrderNumberWithinFinancialYear ON Periods (UniqueId, OrderNumberWithinFinancialYear)");
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE Accounts (UniqueId INTEGER NOT NULL PRIMARY KEY, AccountId varchar(500) NOT NULL, AccountName varchar(500) NOT NULL, AccountType int NOT NULL, Internal bit NOT NULL", "Accounts"));
                // A second account with the same AccountId is rejected while this index exists;
                // DeleteSomeConstraintsAndIndexes drops it.
                Db.CreateIndex("CREATE UNIQUE INDEX idxAccountId ON Accounts (AccountId)");
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE Journals (UniqueId INTEGER NOT NULL PRIMARY KEY, JournalId varchar(500) NOT NULL", "Journals"));
                Db.CreateIndex("CREATE UNIQUE INDEX idxJournalId ON Journals (JournalId)");
                // Created with its closing parenthesis and without GetCreateTableSQL, unlike the
                // other tables.
                Db.ExecuteNonQueryCommand("CREATE TABLE JournalEntryOrigins (UniqueId INTEGER NOT NULL PRIMARY KEY, ApplicationId varchar(500) NOT NULL, Description varchar(500) NOT NULL)");
                Db.CreateIndex("CREATE UNIQUE INDEX idxApplicationId ON JournalEntryOrigins (ApplicationId)");
                // Created after Periods, Journals and JournalEntryOrigins because it references
                // all three; the origin row with UniqueId 0 is inserted later in this method.
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE JournalEntries (UniqueId INTEGER NOT NULL PRIMARY KEY, PeriodUniqueId int NOT NULL CONSTRAINT FK_JournalEntries_PeriodUniqueId REFERENCES Periods (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, JournalUniqueId int NOT NULL CONSTRAINT FK_JournalEntries_JournalUniqueId REFERENCES Journals (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, JournalEntryOriginUniqueId int NOT NULL CONSTRAINT FK_JE_JournalEntryOriginUniqueId REFERENCES JournalEntryOrigins (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, JournalEntryId varchar(500) NOT NULL, JournalEntryOriginalId varchar(500) NOT NULL, JournalEntryText varchar(500) NOT NULL, JournalEntryDate date NOT NULL, JournalEntryRegisteredDate date NOT NULL, JournalEntrySignature varchar(500) NOT NULL, Cancelled bit NOT NULL", "JournalEntries"));
                Db.CreateIndex("CREATE INDEX idxJournalEntryDate ON JournalEntries (JournalEntryDate)");
                Db.CreateIndex("CREATE INDEX idxJournalEntryId ON JournalEntries (JournalEntryId)");
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE LedgerEntries (UniqueId INTEGER NOT NULL PRIMARY KEY, OrderNumberWithinJournalEntry int NOT NULL, JournalEntryUniqueId int NOT NULL CONSTRAINT FK_LedgerEntries_JournalEntryUniqueId REFERENCES JournalEntries (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, AccountUniqueId int NOT NULL CONSTRAINT FK_LedgerEntries_AccountUniqueId REFERENCES Accounts (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, LedgerEntryText varchar(500) NOT NULL, LedgerEntryDate date NOT NULL, Amount decimal NOT NULL, LedgerEntrySignature varchar(500) NOT NULL, LedgerEntryStatus int NOT NULL, Quantity decimal NOT NULL", "LedgerEntries"));
                Db.CreateIndex("CREATE INDEX idxUniqueIdPlusOrderNumberWithinJournalEntry ON LedgerEntries (UniqueId, OrderNumberWithinJournalEntry)");
                // ParentObjectTypeUniqueId may be null and carries no foreign key, so nothing
                // cascades along the parent link.
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE AccountingObjectTypes (UniqueId INTEGER NOT NULL PRIMARY KEY, ParentObjectTypeUniqueId int, ObjectTypeId varchar(500) NOT NULL, ObjectTypeName varchar(500) NOT NULL", "AccountingObjectTypes"));
                Db.CreateIndex("CREATE INDEX idxParentObjectTypeUniqueId ON AccountingObjectTypes (ParentObjectTypeUniqueId)");
                Db.CreateIndex("CREATE UNIQUE INDEX idxObjectTypeId ON AccountingObjectTypes (ObjectTypeId)");
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE AccountingObjects (UniqueId INTEGER NOT NULL PRIMARY KEY, AccountingObjectTypeUniqueId int NOT NULL CONSTRAINT FK_AccountingObjects_AccountingObjectTypeUniqueId REFERENCES AccountingObjectTypes (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, ObjectId varchar(500) NOT NULL, ObjectName varchar(500) NOT NULL", "AccountingObjects"));
                // ObjectId is unique only together with its type, so the same ObjectId can appear
                // once under each object type.
                Db.CreateIndex("CREATE UNIQUE INDEX idxObjectId ON AccountingObjects (ObjectId, AccountingObjectTypeUniqueId)");
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE LedgerEntryObjectAssociations (LedgerEntryUniqueId int NOT NULL CONSTRAINT FK_LEOA_LedgerEntryUniqueId REFERENCES LedgerEntries (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, AccountingObjectUniqueId int NOT NULL CONSTRAINT FK_LEOA_AccountingObjectUniqueId REFERENCES AccountingObjects (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE", "LedgerEntryObjectAssociations"));
                // The pair is the table's key (the Access file's PRIMARY index).
                Db.CreateIndex("CREATE UNIQUE INDEX PK_LedgerEntryObjectAssociations ON LedgerEntryObjectAssociations (LedgerEntryUniqueId, AccountingObjectUniqueId)");
                // Builds 54 extra Balances columns in three blocks of 18: all credit columns
                // first, then debit, then unknown.
                string PeriodColumns = "";
                for (int I = 0; I < 18; I++)
                    PeriodColumns += ", " + Fields.CreditFieldArray[I] + " decimal NOT NULL DEFAULT 0";
                for (int I = 0; I < 18; I++)
                    PeriodColumns += ", " + Fields.DebitFieldArray[I] + " decimal NOT NULL DEFAULT 0";
                for (int I = 0; I < 18; I++)
                    PeriodColumns += ", " + Fields.UnknownFieldArray[I] + " decimal NOT NULL DEFAULT 0";
                // OpeningBalance and NumberOfPeriods have no default and must be supplied on
                // insert; the two quantity columns default to 0.
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE Balances (UniqueId INTEGER NOT NULL PRIMARY KEY, FinancialYearUniqueId int NOT NULL CONSTRAINT FK_Balances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, AccountUniqueId int NOT NULL CONSTRAINT FK_Balances_AccountUniqueId REFERENCES Accounts (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, OpeningBalance decimal NOT NULL, NumberOfPeriods int NOT NULL" + PeriodColumns + ", OpeningQuantity decimal NOT NULL DEFAULT 0, ClosingQuantity decimal NOT NULL DEFAULT 0", "Balances"));
                Db.ExecuteNonQueryCommand(Db.GetCreateTableSQL("CREATE TABLE AccountingObjectBalances (UniqueId INTEGER NOT NULL PRIMARY KEY, FinancialYearUniqueId int NOT NULL CONSTRAINT FK_AccountingObjectBalances_FinancialYearUniqueId REFERENCES FinancialYears (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, AccountUniqueId int NOT NULL CONSTRAINT FK_AccountingObjectBalances_AccountUniqueId REFERENCES Accounts (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, AccountingObjectUniqueId int NOT NULL CONSTRAINT FK_AccountingObjectUniqueId_UniqueId REFERENCES AccountingObjects (UniqueId) ON DELETE CASCADE ON UPDATE CASCADE, OpeningBalance decimal NOT NULL", "AccountingObjectBalances"));
                // Adds the extra indexes listed by ExtendedTableList after all tables exist; empty
                // entries are skipped.
                for (int I = 0; I < Db.ExtendedTableList.IndexListSQL.Count; I++)
                {
                    if (Db.ExtendedTableList.IndexListSQL[I] != "")
                        Db.CreateIndex(Db.ExtendedTableList.IndexListSQL[I]);
                }
                // The origin of entries whose origin is not known (UniqueId 0), as in the Access file.
                Db.ExecuteNonQueryCommand("INSERT INTO JournalEntryOrigins (UniqueId, ApplicationId, Description) VALUES (?, ?, ?)",
                    0, "Unknown", AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit.DescriptionForUnknownJournalEntryOrigin);
                // The HighestUsedUniqueIds table is made last, after the unknown-origin row.
                HighestUsedUniqueIdsUnit.THighestUsedUniqueIds.CreateTable(FDB);
                return true;
            }
            catch (Exception)
            {
                // Every failure above ends here; the exception itself is dropped and only false
                // reaches the caller.
                return false;
            }
        }

        /// <summary>
        /// A SQLite file is made at the current version (here, or by converting a current Access
        /// file); one of a newer version is refused.
        /// </summary>
        public override void ConvertDatabase()
        {
            // The comparison is ordinal, character by character: "2.4" against "2.3" is greater
            // and throws, while an equal or lower version passes without any change to the file.
            string DbVersion = AccountsDb.GetDataBaseVersion();
            if (string.CompareOrdinal(DbVersion, CurrentDatabaseVersion) > 0)
                throw new Exception(SysUtils.Format(AccountsManagerStringsUnit.Units.AccountsManagerStringsUnit.FutureDatabaseVersionError, new object[] { DbVersion }));
        }

        // SQLite cannot drop or add constraints of a table: only the indexes go and come back.
        public override void DeleteSomeConstraintsAndIndexes()
        {
            TAccountsDatabase Db = AccountsDb;
            // IF EXISTS makes each drop a no-op when the index is already gone, so the method can
            // run twice in a row.
            Db.ExecuteNonQueryCommand("DROP INDEX IF EXISTS idxUniqueIdPlusOrderNumberWithinJournalEntry");
            Db.ExecuteNonQueryCommand("DROP INDEX IF EXISTS idxJournalEntryId");
            Db.ExecuteNonQueryCommand("DROP INDEX IF EXISTS idxObjectId");
            Db.ExecuteNonQueryCommand("DROP INDEX IF EXISTS idxAccountId");
        }

        public override void CreateSomeConstraintsAndIndexes()
        {
            TAccountsDatabase Db = AccountsDb;
            // IF NOT EXISTS skips indexes that are still there. Rebuilding a UNIQUE index fails if
            // duplicate AccountIds, or duplicate ObjectId/type pairs, were inserted while it was
            // dropped.
            Db.ExecuteNonQueryCommand("CREATE UNIQUE INDEX IF NOT EXISTS idxAccountId ON Accounts (AccountId)");
            Db.ExecuteNonQueryCommand("CREATE UNIQUE INDEX IF NOT EXISTS idxObjectId ON AccountingObjects (ObjectId, AccountingObjectTypeUniqueId)");
            Db.ExecuteNonQueryCommand("CREATE INDEX IF NOT EXISTS idxJournalEntryId ON JournalEntries (JournalEntryId)");
            Db.ExecuteNonQueryCommand("CREATE INDEX IF NOT EXISTS idxUniqueIdPlusOrderNumberWithinJournalEntry ON LedgerEntries (UniqueId, OrderNumberWithinJournalEntry)");
        }

        /// <summary>
        /// This engine does nothing on any event.
        /// </summary>
        public override void AmDbEvent(TAmDbEvent AmDbEvent)
        {
        }

        /// <summary>
        /// Whether the financial year ABeginDate..AEndDate differs between this database and the
        /// previous year's database file PreviousYearDb: an account's balances differ in one of
        /// the year's periods, or the other file has an account this one lacks. False when either
        /// file does not hold the year.
        /// </summary>
        public override bool PreviousYearBalancesChanged([In] string PreviousYearDb, [TDate] TDateTime ABeginDate, [TDate] TDateTime AEndDate)
        {
            TAccountsDatabase Db = AccountsDb;
            // A missing file counts as "no change" and returns before the open check.
            if (!SysUtils.FileExists(PreviousYearDb))
                return false;
            if (!Db.IsOpen())
                throw new Exception("TAccountsDatabase.PreviousYearBalancesChanged: Accountsmanager database is not open!");
            // Drops the time of day, so both queries compare against dates at midnight.
            DateTime BeginDate = ((DateTime)ABeginDate).Date;
            DateTime EndDate = ((DateTime)AEndDate).Date;
            // This id is used only after the COUNT on the next line shows the year exists.
            int FinancialYearUniqueId = Db.ExecuteIntScalar("SELECT UniqueId FROM FinancialYears WHERE BeginDate = ? AND EndDate = ?", BeginDate, EndDate);
            if (Db.ExecuteIntScalar("SELECT COUNT(*) FROM FinancialYears WHERE BeginDate = ? AND EndDate = ?", BeginDate, EndDate) == 0)
                return false;
            // The file path is bound as a parameter; after this, the other file's tables are
            // reached as PreviousYear.Table. The try starts only after the attach succeeds, so the
            // detach is paired with it.
            Db.ExecuteNonQueryCommand("ATTACH DATABASE ? AS PreviousYear", PreviousYearDb);
            try
            {
                int PreviousFinancialYearUniqueId = -1;
                int NumberOfPeriods = -1;
                // The join requires at least one period, and DESC puts the highest period number
                // in the first row, which is the only row read.
                using (DbDataReader Reader = Db.InitDataReader("SELECT f.UniqueId, p.OrderNumberWithinFinancialYear FROM PreviousYear.FinancialYears f, PreviousYear.Periods p WHERE f.UniqueId = p.FinancialYearUniqueId AND f.BeginDate = ? AND f.EndDate = ? ORDER BY p.OrderNumberWithinFinancialYear DESC", BeginDate, EndDate))
                {
                    if (Reader.Read())
                    {
                        PreviousFinancialYearUniqueId = Convert.ToInt32(Reader.GetValue(0));
                        // Turns the highest order number into a count: a highest
                        // OrderNumberWithinFinancialYear of 11 gives NumberOfPeriods 12.
                        NumberOfPeriods = Convert.ToInt32(Reader.GetValue(1)) + 1;
                    }
                }
                // The previous file has no periods for a year with these exact dates.
                if (PreviousFinancialYearUniqueId == -1)
                    return false;
                // Accounts are matched between the two files by AccountId, not by UniqueId; the
                // rest of the condition comes from GetBalanceChangeQuery for the counted periods.
                if (Db.ExecuteIntScalar("SELECT EXISTS (SELECT b1.UniqueId FROM Balances b1, Accounts a1, PreviousYear.Balances b2, PreviousYear.Accounts a2 " +
                        "WHERE b1.AccountUniqueId = a1.UniqueId AND b2.AccountUniqueId = a2.UniqueId AND b1.FinancialYearUniqueId = ? AND b2.FinancialYearUniqueId = ? AND a1.AccountId = a2.AccountId AND " +
                        Db.GetBalanceChangeQuery(NumberOfPeriods) + ")", FinancialYearUniqueId, PreviousFinancialYearUniqueId) != 0)
                    return true;
                // Only accounts found in the previous file but missing here count; accounts that
                // exist only here do not make this true.
                return Db.ExecuteIntScalar("SELECT EXISTS (SELECT a2.AccountId FROM PreviousYear.Accounts a2 WHERE a2.AccountId NOT IN (SELECT a1.AccountId FROM Accounts a1))") != 0;
            }
            finally
            {
                // Runs on every exit after the attach, including the early return and exceptions,
                // so the next call can attach PreviousYear again.
                Db.ExecuteNonQueryCommand("DETACH DATABASE PreviousYear");
            }
        }

        public override string SQL_AnyJournalEntriesExist1_()
        {
            // Existence probe: the caller tests whether a row comes back, and LIMIT 1 stops at the
            // first match.
            return "SELECT UniqueId FROM JournalEntries LIMIT 1;";
        }

        public override string SQL_AnyJournalEntriesExist2_()
        {
            // The single ? is the financial year's UniqueId; only journal entries whose period
            // belongs to that year count.
            return "SELECT Periods.FinancialYearUniqueId FROM Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId WHERE Periods.FinancialYearUniqueId = ? LIMIT 1;";
        }

        public override string SQL_AnyAccountingObjectsExist_()
        {
            return "SELECT UniqueId FROM AccountingObjects LIMIT 1;";
        }

        public override string SQL_SelectFromLedgers()
        {
            // Ledger entries are reached through their journal entry's period, so only entries
            // with such a chain are found.
            return "SELECT LedgerEntries.UniqueId FROM Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId LIMIT 1;";
        }

        public override string SQL_SelectFromLedgers_FY_Cond()
        {
            return "SELECT LedgerEntries.UniqueId FROM Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE Periods.FinancialYearUniqueId = ? LIMIT 1;";
        }

        public override string SQL_OpeningBalance()
        {
            return "SELECT UniqueId FROM Balances WHERE OpeningBalance <> 0 LIMIT 1;";
        }

        public override string SQL_OpeningBalance_FY_Cond()
        {
            return "SELECT UniqueId FROM Balances WHERE OpeningBalance <> 0 AND FinancialYearUniqueId = ? LIMIT 1;";
        }

        public override string SQL_UnknownLedgersFromBalances(int PeriodNumber)
        {
            // PeriodNumber goes straight into the column name: 3 gives "Unknown3", so the number
            // must name an existing Balances column.
            return SysUtils.Format("SELECT UniqueId FROM Balances WHERE Unknown%d <> 0 LIMIT 1;", new object[] { PeriodNumber });
        }

        public override string SQL_UnknownLedgersFromBalances_FY_Cond(int PeriodNumber)
        {
            return SysUtils.Format("SELECT UniqueId FROM Balances WHERE Unknown%d <> 0 AND FinancialYearUniqueId = ? LIMIT 1;", new object[] { PeriodNumber });
        }

        public override string SQL_AccountingObjectBalances()
        {
            return "SELECT UniqueId FROM AccountingObjectBalances WHERE OpeningBalance <> 0 LIMIT 1;";
        }

        public override string SQL_AccountingObjectBalances_FY_Cond()
        {
            return "SELECT UniqueId FROM AccountingObjectBalances WHERE OpeningBalance <> 0 AND FinancialYearUniqueId = ? LIMIT 1;";
        }

        public override string SQL_FYBalances()
        {
            // Sums the opening balance and all 54 period columns of a row; a row whose amounts
            // cancel out to zero is not found.
            return "SELECT UniqueId FROM Balances WHERE FinancialYearUniqueId = ? AND (" + Sum18("", true) + ") <> 0 LIMIT 1;";
        }

        public override string SQL_SelectUnknownFromBalances()
        {
            string Condition = "";
            // ORs the 18 unknown columns; the first term has no leading " OR ".
            for (int I = 0; I < 18; I++)
                Condition += (I == 0 ? "" : " OR ") + Fields.UnknownFieldArray[I] + " <> 0";
            return "SELECT UniqueId FROM Balances WHERE FinancialYearUniqueId = ? AND (" + Condition + ") LIMIT 1;";
        }

        public override string SQL_UpdateBalance()
        {
            // The three %s are left for the caller to fill with the period's column suffix; the
            // ?1..?5 order is periods, debit, credit, unknown, row id.
            return "UPDATE Balances SET NumberOfPeriods = ?1, Debit%s = ?2, Credit%s = ?3, Unknown%s = ?4 WHERE UniqueId = ?5";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry1()
        {
            // Must run before Qry2 and again before Qry5, since each of them creates TEMP_BALANCES
            // anew. The table is an ordinary one in the database file and remains until this drop.
            return "DROP TABLE IF EXISTS TEMP_BALANCES";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry2()
        {
            // Sums only positive amounts per account for one period (?1 year, ?2 order number);
            // Qry4 writes these sums into the Debit column.
            return "CREATE TABLE TEMP_BALANCES AS SELECT SUM(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId AS AccountUniqueId, Periods.FinancialYearUniqueId AS FinancialYearUniqueId FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE LedgerEntries.Amount > 0 AND Periods.FinancialYearUniqueId = ?1 AND Periods.OrderNumberWithinFinancialYear = ?2 GROUP BY LedgerEntries.AccountUniqueId, Periods.FinancialYearUniqueId";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry3(int OrderNumInFinancialYear)
        {
            // Zeroing comes first because accounts with no positive entries in the period get no
            // TEMP_BALANCES row and would keep an old value after Qry4. An order number of 2 gives
            // "Debit2".
            return SysUtils.Format("UPDATE Balances SET Debit%d = 0 WHERE FinancialYearUniqueId = ?1", new object[] { OrderNumInFinancialYear });
        }

        public override string SQL_AdjustBalanceForPeriod_Qry4(int OrderNumInFinancialYear)
        {
            // Copies each account's positive sum into the period's debit column, matching on
            // account and year; it must get the same period number as Qry2 used.
            return SysUtils.Format("UPDATE Balances SET Debit%d = TEMP_BALANCES.SumOfAmount FROM TEMP_BALANCES WHERE Balances.AccountUniqueId = TEMP_BALANCES.AccountUniqueId AND Balances.FinancialYearUniqueId = TEMP_BALANCES.FinancialYearUniqueId", new object[] { OrderNumInFinancialYear });
        }

        public override string SQL_AdjustBalanceForPeriod_Qry5()
        {
            // Same as Qry2 but for negative amounts, whose sums Qry7 writes into the Credit
            // column; sums stay negative.
            return "CREATE TABLE TEMP_BALANCES AS SELECT SUM(LedgerEntries.Amount) AS SumOfAmount, LedgerEntries.AccountUniqueId AS AccountUniqueId, Periods.FinancialYearUniqueId AS FinancialYearUniqueId FROM (Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId) INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId WHERE LedgerEntries.Amount < 0 AND Periods.FinancialYearUniqueId = ?1 AND Periods.OrderNumberWithinFinancialYear = ?2 GROUP BY LedgerEntries.AccountUniqueId, Periods.FinancialYearUniqueId";
        }

        public override string SQL_AdjustBalanceForPeriod_Qry6(int OrderNumInFinancialYear)
        {
            // As in Qry3, clears the period's credit column for the whole year before Qry7 fills
            // the accounts that have entries.
            return SysUtils.Format("UPDATE Balances SET Credit%d = 0 WHERE FinancialYearUniqueId = ?1", new object[] { OrderNumInFinancialYear });
        }

        public override string SQL_AdjustBalanceForPeriod_Qry7(int OrderNumInFinancialYear)
        {
            // Writes the negative sums from the TEMP_BALANCES made by Qry5 into the period's
            // credit column.
            return SysUtils.Format("UPDATE Balances SET Credit%d = TEMP_BALANCES.SumOfAmount FROM TEMP_BALANCES WHERE Balances.AccountUniqueId = TEMP_BALANCES.AccountUniqueId AND Balances.FinancialYearUniqueId = TEMP_BALANCES.FinancialYearUniqueId", new object[] { OrderNumInFinancialYear });
        }

        public override string SQLTemplateDefault()
        {
            // The three %s take, in order, the lowest period begin date, the highest period end
            // date and a comma-separated list of account UniqueIds.
            return "SELECT LedgerEntries.* FROM Periods INNER JOIN JournalEntries ON Periods.UniqueId = JournalEntries.PeriodUniqueId INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId WHERE (((Periods.BeginDate)>=%s) AND ((Periods.EndDate)<=%s) AND ((Accounts.UniqueId) In (%s)))";
        }

        public override string SQLTemplateMeta()
        {
            // Same filter as SQLTemplateDefault, with the journal entry's date and id and the
            // journal id in front of the ledger columns.
            return "SELECT JournalEntries.JournalEntryDate, JournalEntries.JournalEntryId, Journals.JournalId, LedgerEntries.* FROM Journals INNER JOIN JournalEntries ON Journals.UniqueId = JournalEntries.JournalUniqueId INNER JOIN Periods ON Periods.UniqueId = JournalEntries.PeriodUniqueId INNER JOIN LedgerEntries ON JournalEntries.UniqueId = LedgerEntries.JournalEntryUniqueId INNER JOIN Accounts ON Accounts.UniqueId = LedgerEntries.AccountUniqueId WHERE (((Periods.BeginDate)>=%s) AND ((Periods.EndDate)<=%s) AND ((Accounts.UniqueId) In (%s)))";
        }

        /// <summary>The parameters are (opening, debit, credit, unknown, unique id) either way.</summary>
        public override string SQL_ModifyPeridoBalance(bool OpeningChanged)
        {
            // Numbered markers let the caller bind the same five values both times; when the
            // opening is unchanged, ?1 is simply not referenced.
            if (OpeningChanged)
                return "UPDATE Balances SET OpeningBalance = ?1, Debit%s = ?2, Credit%s = ?3, Unknown%s = ?4 WHERE UniqueId = ?5";
            return "UPDATE Balances SET Debit%s = ?2, Credit%s = ?3, Unknown%s = ?4 WHERE UniqueId = ?5";
        }

        public override string SQL_UpdateOpeningBalances1()
        {
            // For accounts of AccountType 0, sets year ?1's opening to year ?2's opening plus all
            // 54 period columns: an opening of 100 with periods summing to 50 gives 150.
            string Script = "UPDATE Balances SET OpeningBalance = Balances_1.OpeningBalance";
            for (int I = 0; I < 18; I++)
                Script = Script + " + Balances_1." + Fields.CreditFieldArray[I] + " + Balances_1." + Fields.DebitFieldArray[I] + " + Balances_1." + Fields.UnknownFieldArray[I];
            // Balances_1 is a second alias of Balances, joined on the account, so each row of year
            // ?1 reads its own account's row of year ?2.
            return Script + " FROM Balances AS Balances_1, Accounts WHERE Balances.AccountUniqueId = Balances_1.AccountUniqueId AND Balances.AccountUniqueId = Accounts.UniqueId AND Balances.FinancialYearUniqueId = ?1 AND Balances_1.FinancialYearUniqueId = ?2 AND Accounts.AccountType = 0";
        }

        public override string SQL_UpdateOpeningBalances2(int PeriodIndex)
        {
            // Sets the given Unknown column of year ?1 to year ?2's opening minus year ?1's
            // opening, for AccountType 0 accounts: 150 and 120 give 30.
            return SysUtils.Format("UPDATE Balances SET Unknown%d = Balances_1.OpeningBalance - Balances.OpeningBalance FROM Balances AS Balances_1, Accounts WHERE Balances.AccountUniqueId = Balances_1.AccountUniqueId AND Balances.AccountUniqueId = Accounts.UniqueId AND Balances.FinancialYearUniqueId = ?1 AND Balances_1.FinancialYearUniqueId = ?2 AND Accounts.AccountType = 0", new object[] { PeriodIndex });
        }

        /// <summary>The parameters are (unique id, value).</summary>
        public override string SQL_UpdatePreviousPeriodUnknown(int PeriodIndex)
        {
            // The index specifier %0:d reuses the one argument twice: 4 gives "UPDATE Balances SET
            // Unknown4 = (Unknown4 + ?2) WHERE UniqueId = ?1".
            return SysUtils.Format("UPDATE Balances SET Unknown%0:d = (Unknown%0:d + ?2) WHERE UniqueId = ?1", new object[] { PeriodIndex });
        }

        /// <summary>The parameters are (number of periods, year).</summary>
        public override string SQL_AdjustBalancesForEndPeriodChanges1(int CurrentPeriodCount, int OldPeriodCount)
        {
            string Sum = "0";
            // Folds the unknown amounts of the last kept period and every dropped period into the
            // new last one: current 10 and old 12 sum Unknown columns 9, 10 and 11 into column 9.
            // Only unknown columns are folded.
            for (int J = CurrentPeriodCount - 1; J <= OldPeriodCount - 1; J++)
                Sum = Sum + "+" + Fields.UnknownFieldArray[J];
            // CurrentPeriodCount must be at least 1 so that index CurrentPeriodCount - 1 exists;
            // SQLite computes the sum from the row's values before the update.
            return "UPDATE Balances SET NumberOfPeriods = ?1, " + Fields.UnknownFieldArray[CurrentPeriodCount - 1] + " = (" + Sum + ") WHERE FinancialYearUniqueId = ?2";
        }

        public override string SQL_AdjustBalancesForEndPeriodChanges2(int CurrentPeriodCount, int OldPeriodCount)
        {
            string Set = "";
            // Clears all three kinds for the dropped periods: current 10 and old 12 zero columns
            // 10 and 11. With OldPeriodCount not above CurrentPeriodCount, Set stays empty and
            // Substring(0, -1) throws ArgumentOutOfRangeException.
            for (int J = CurrentPeriodCount; J <= OldPeriodCount - 1; J++)
                Set = Set + Fields.UnknownFieldArray[J] + "=0," + Fields.DebitFieldArray[J] + "=0," + Fields.CreditFieldArray[J] + "=0,";
            return "UPDATE Balances SET " + Set.Substring(0, Set.Length - 1) + " WHERE FinancialYearUniqueId = ?1";
        }

        /// <summary>The parameters are (number of periods, year).</summary>
        public override string SQL_AdjustBalancesForEndPeriodChanges3()
        {
            return "UPDATE Balances SET NumberOfPeriods = ?1 WHERE FinancialYearUniqueId = ?2";
        }

        /// <summary>The parameters are (number of periods, year).</summary>
        public override string SQL_AdjustBalancesForFirstPeriodChanges1(int DeltaPeriodsCount)
        {
            string Credit = "0", Debit = "0", Unknown = "0";
            // The bound is inclusive, so DeltaPeriodsCount + 1 periods fold into period 0: a delta
            // of 2 sums columns 0, 1 and 2 of each kind.
            for (int J = 0; J <= DeltaPeriodsCount; J++)
            {
                Unknown = Unknown + "+" + Fields.UnknownFieldArray[J];
                Debit = Debit + "+" + Fields.DebitFieldArray[J];
                Credit = Credit + "+" + Fields.CreditFieldArray[J];
            }
            return "UPDATE Balances SET NumberOfPeriods = ?1, " + Fields.UnknownFieldArray[0] + " = (" + Unknown + "), " + Fields.DebitFieldArray[0] + " = (" + Debit + "), " + Fields.CreditFieldArray[0] + " = (" + Credit + ") WHERE FinancialYearUniqueId = ?2";
        }

        public override string SQL_AdjustBalancesForFirstPeriodChanges2(int DeltaPeriodsCount, int CurrentPeriodCount, int OldPeriodCount)
        {
            string Set = "";
            // Moves the remaining periods left by DeltaPeriodsCount: delta 2 and old 12 copy
            // columns 3..11 into 1..9. Every right-hand side reads the row's values before the
            // update, so overlapping moves read the unmoved data.
            for (int J = DeltaPeriodsCount + 1; J <= OldPeriodCount - 1; J++)
                Set = Set + Fields.UnknownFieldArray[J - DeltaPeriodsCount] + "=" + Fields.UnknownFieldArray[J] + "," + Fields.DebitFieldArray[J - DeltaPeriodsCount] + "=" + Fields.DebitFieldArray[J] + "," + Fields.CreditFieldArray[J - DeltaPeriodsCount] + "=" + Fields.CreditFieldArray[J] + ",";
            // Then clears every column from the new count up to the last, 17: a current count of
            // 10 zeroes 10..17.
            for (int J = CurrentPeriodCount; J <= 17; J++)
                Set = Set + Fields.UnknownFieldArray[J] + "=0," + Fields.DebitFieldArray[J] + "=0," + Fields.CreditFieldArray[J] + "=0,";
            // The SET list needs at least one term; an empty Set makes Substring throw.
            return "UPDATE Balances SET " + Set.Substring(0, Set.Length - 1) + " WHERE FinancialYearUniqueId = ?1";
        }

        /// <summary>The parameters are (number of periods, year).</summary>
        public override string SQL_AdjustBalancesForFirstPeriodChanges3(int DeltaPeriodsCount, int CurrentPeriodCount)
        {
            string Set = "";
            // Moves periods right by DeltaPeriodsCount: delta 2 and current 12 zero periods 0 and
            // 1 and copy old 0..9 into 2..11. A current count of 0 leaves Set empty and Substring
            // throws.
            for (int J = 0; J <= CurrentPeriodCount - 1; J++)
            {
                if (J - DeltaPeriodsCount < 0)
                    Set = Set + Fields.UnknownFieldArray[J] + "=0," + Fields.DebitFieldArray[J] + "=0," + Fields.CreditFieldArray[J] + "=0,";
                else
                    Set = Set + Fields.UnknownFieldArray[J] + "=" + Fields.UnknownFieldArray[J - DeltaPeriodsCount] + "," + Fields.DebitFieldArray[J] + "=" + Fields.DebitFieldArray[J - DeltaPeriodsCount] + "," + Fields.CreditFieldArray[J] + "=" + Fields.CreditFieldArray[J - DeltaPeriodsCount] + ",";
            }
            return "UPDATE Balances SET NumberOfPeriods = ?1, " + Set.Substring(0, Set.Length - 1) + " WHERE FinancialYearUniqueId = ?2";
        }

        /// <summary>
        /// The ledger entries (with their journal entry, journal, account and accounting objects)
        /// that match a search; the parameters are those of the Access text, in its order, and
        /// &lt;account_id_selector&gt; is replaced by the caller.
        /// </summary>
        public override string SQL_SearchLedgerData()
        {
            // The text holds 23 unnamed ? markers, bound in order: 8 for amount, 3 for date, 2 for
            // the LIKE patterns, 2 for journal and 8 for entry id. In each group a leading flag
            // set true turns the filter off. LEFT JOINs keep entries without objects once, with
            // null object columns, and repeat an entry once per linked object. The CAST turns
            // JournalEntryId into an integer for the range tests, so in SQLite an id with no
            // leading digits compares as 0.
            return "SELECT j.UniqueId, j.JournalId, je.UniqueId, je.JournalUniqueId, je.PeriodUniqueId, je.JournalEntryId, je.JournalEntryText, je.JournalEntryDate, je.JournalEntryRegisteredDate, je.Cancelled, " +
                "le.UniqueId, le.JournalEntryUniqueId, le.AccountUniqueId, le.LedgerEntryText, le.Comment, le.LedgerEntryDate, le.Amount, leoa.AccountingObjectUniqueId, " +
                "ao.UniqueId, ao.AccountingObjectTypeUniqueId, ao.ObjectId, ao.ObjectName, Accounts.AccountId " +
                "FROM Journals j INNER JOIN JournalEntries je ON j.UniqueId = je.JournalUniqueId INNER JOIN LedgerEntries le ON je.UniqueId = le.JournalEntryUniqueId " +
                "LEFT JOIN LedgerEntryObjectAssociations leoa ON le.UniqueId = leoa.LedgerEntryUniqueId LEFT JOIN AccountingObjects ao ON leoa.AccountingObjectUniqueId = ao.UniqueId " +
                "INNER JOIN Accounts ON le.AccountUniqueId = Accounts.UniqueId " +
                "WHERE <account_id_selector> AND (? OR (? AND ((le.Amount >= ?) AND (le.Amount <= ?))) OR (? AND (le.Amount >= ?)) OR (? AND (le.Amount <= ?))) " +
                "AND (? OR ((? <= je.JournalEntryDate) AND (je.JournalEntryDate <= ?))) AND ((je.JournalEntryText LIKE ?) OR (le.LedgerEntryText LIKE ?)) " +
                "AND (? OR (? = j.JournalId)) AND (? OR (? AND ((CAST(je.JournalEntryId AS INTEGER) >= ?) AND (CAST(je.JournalEntryId AS INTEGER) <= ?))) " +
                "OR (? AND (CAST(je.JournalEntryId AS INTEGER) >= ?)) OR (? AND (CAST(je.JournalEntryId AS INTEGER) <= ?))) ORDER BY Accounts.AccountId ASC, le.LedgerEntryDate ASC, le.UniqueId;";
        }

        public override string SQL_GetLedgerEntriesUniqueIdsThatAreOkWithObjects()
        {
            // Groups the object's associations (the ? is the accounting object's UniqueId) by
            // ledger entry and keeps the entries with exactly one such row.
            return "SELECT LedgerEntryUniqueId FROM (SELECT LedgerEntryObjectAssociations.LedgerEntryUniqueId AS LedgerEntryUniqueId, COUNT(*) AS cnt FROM AccountingObjects INNER JOIN LedgerEntryObjectAssociations ON AccountingObjects.UniqueId = LedgerEntryObjectAssociations.AccountingObjectUniqueId WHERE AccountingObjects.UniqueId = ? GROUP BY LedgerEntryObjectAssociations.LedgerEntryUniqueId) WHERE cnt = 1;";
        }
    }
}
