/*
 * Exercises the accounts database on SQLite files kept in a per-instance temp folder. It covers
 * creating and reopening, the version check, case-insensitive text handling, transactions and
 * cascading deletes, compacting, comparing with another year's file, new unique ids, the engine's
 * SQL for balance upkeep, period value sums and the worker thread. Most tests start from
 * CreateWithYear and add rows with AddEntry and AddBalance. Their INSERTs are positional, so the
 * value order must match the column order of the schema the database creates. Each test disposes
 * its database, and Dispose removes the folder.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Threading;
using AccountsDbUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AMPeriodValueUnit;
using Borland.Delphi;
using Borland.Vcl;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// Runs in the same collection as AccountsManagerTests, so xUnit never runs the two classes'
    /// tests in parallel while the worker-thread feature is registered.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class AccountsDatabaseTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and file
        /// names can repeat across tests.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "accdb_" + Guid.NewGuid().ToString("N"));

        public AccountsDatabaseTests()
        {
            Directory.CreateDirectory(FDir);
        }

        public void Dispose()
        {
            // An IOException from a file still held open is swallowed, so cleanup never turns a
            // passing test into a failure.
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        static TAccountsDatabase NewDb()
        {
            // The database comes back unopened; CreateDatabase or OpenDatabase must be called
            // before any query.
            return new TAccountsDatabase(null, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
        }

        /// <summary>A new accounts database, open, with one year 2023 of two periods and accounts 1910 and 3010.</summary>
        TAccountsDatabase CreateWithYear(string Name)
        {
            TAccountsDatabase Db = NewDb();
            Db.CreateDatabase(Path.Combine(FDir, Name));
            Db.OpenDatabase(true, "");
            Db.ExecuteNonQueryCommand("INSERT INTO FinancialYears (UniqueId, BeginDate, EndDate) VALUES (1, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            // The third value is the period's order number: id 11 is order 0 (January) and id 12
            // is order 1 (February). The balance tests depend on this.
            Db.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (11, 1, 0, ?, ?)", new DateTime(2023, 1, 1), new DateTime(2023, 1, 31));
            Db.ExecuteNonQueryCommand("INSERT INTO Periods VALUES (12, 1, 1, ?, ?)", new DateTime(2023, 2, 1), new DateTime(2023, 2, 28));
            // The fourth value is the account type: 1910 is type 0 and 3010 is type 1. Only type 0
            // has its opening balance carried into the next year.
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (1, '1910', 'Kassa', 0, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (2, '3010', 'Försäljning', 1, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (1, 'A')");
            return Db;
        }

        static void AddEntry(TAccountsDatabase Db, int Id, int PeriodId, DateTime Date, int AccountId, decimal Amount)
        {
            // Writes one journal entry and one ledger row, both with unique id Id, so ids must not
            // repeat within a test. The entry's id text is Id as a string, and both of its date
            // columns get Date.
            Db.ExecuteNonQueryCommand("INSERT INTO JournalEntries VALUES (?, ?, 1, 0, ?, '', 'x', ?, ?, '', 0)", Id, PeriodId, Id.ToString(), Date, Date);
            Db.ExecuteNonQueryCommand("INSERT INTO LedgerEntries VALUES (?, 1, ?, ?, 'x', ?, ?, '', 0, 0)", Id, Id, AccountId, Date, (Currency)Amount);
        }

        static void AddBalance(TAccountsDatabase Db, int Id, int YearId, int AccountId, decimal Opening, decimal Debit1)
        {
            // NumberOfPeriods is fixed at 2 to match the two periods of CreateWithYear. Only
            // OpeningBalance and Debit1 are given; the other period columns are not set here.
            Db.ExecuteNonQueryCommand("INSERT INTO Balances (UniqueId, FinancialYearUniqueId, AccountUniqueId, OpeningBalance, NumberOfPeriods, Debit1) VALUES (?, ?, ?, ?, 2, ?)", Id, YearId, AccountId, Opening, Debit1);
        }

        [Fact]
        public void CreatesOpensAndReadsAnAccountsDatabase()
        {
            string File = Path.Combine(FDir, "accounts.db");
            TAccountsDatabase Db = CreateWithYear("accounts.db");
            AddEntry(Db, 100, 11, new DateTime(2023, 1, 15), 1, 250.50m);
            // The database is closed before the file is reopened through a second object, so this
            // test reads only what was written to disk.
            Db.CloseDatabase();
            Assert.False(Db.IsOpen());

            TAccountsDatabase Again = NewDb();
            Again.OpenDatabase(false, File);
            // A newly created file reports version "2.3" and already holds origin row 0 with
            // application id 'Unknown'.
            Assert.Equal("2.3", Again.GetDataBaseVersion());
            Assert.Equal(1, Again.ExecuteIntScalar("SELECT COUNT(*) FROM JournalEntryOrigins WHERE UniqueId = 0 AND ApplicationId = 'Unknown'"));
            // Each ? is bound in order from the trailing arguments, here only 100, the ledger row
            // AddEntry wrote.
            using (DbDataReader R = Again.InitDataReader("SELECT a.AccountId, le.Amount, le.LedgerEntryDate FROM LedgerEntries le INNER JOIN Accounts a ON a.UniqueId = le.AccountUniqueId WHERE le.UniqueId = ?", 100))
            {
                Assert.True(R.Read());
                Assert.Equal("1910", R.GetString(0));
                Assert.Equal(250.50m, R.GetDecimal(1));
                Assert.Equal(new DateTime(2023, 1, 15), R.GetDateTime(2));
            }
            Again.Dispose();
        }

        [Fact]
        public void NewerDatabaseVersionIsRefusedAndMissingFileIsNotCreated()
        {
            string File = Path.Combine(FDir, "newer.db");
            TAccountsDatabase Db = CreateWithYear("newer.db");
            // A stored version higher than the one in use makes OpenDatabase throw on the next
            // open.
            Db.SetDataBaseVersion("2.4");
            Db.CloseDatabase();
            Assert.ThrowsAny<Exception>(() => NewDb().OpenDatabase(false, File));
            Assert.Throws<FileNotFoundException>(() => NewDb().OpenDatabase(false, Path.Combine(FDir, "none.db")));
            Assert.False(System.IO.File.Exists(Path.Combine(FDir, "none.db")));
        }

        [Fact]
        public void TextIsMatchedAndSortedWithoutRegardToCase()
        {
            TAccountsDatabase Db = CreateWithYear("text.db");
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (3, '1.10', 'Ändring av lager', 0, 0)");
            Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (4, '1x10', 'ändring 2', 0, 0)");
            // LIKE: case-insensitive also outside ASCII; % and _ are the only wildcards ('.' is literal).
            Assert.Equal(2, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts WHERE AccountName LIKE ?", "ÄNDRING%"));
            // The '_' stands for the single 'n', and 'f' matches the stored 'F' while 'ä' and 'å'
            // match as written.
            Assert.Equal(1, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts WHERE AccountName LIKE ?", "försälj_ing"));
            Assert.Equal(1, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts WHERE AccountId LIKE ?", "1.10"));
            // Without a wildcard LIKE compares the whole string, so "ändring" matches neither
            // "Ändring av lager" nor "ändring 2".
            Assert.Equal(0, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts WHERE AccountName LIKE ?", "ändring"));
            // UPPER and LOWER are expected to convert Ä and ä as well, not only ASCII letters.
            using (DbDataReader R = Db.InitDataReader("SELECT UPPER(AccountName), LOWER(AccountName) FROM Accounts WHERE UniqueId = 3"))
            {
                Assert.True(R.Read());
                Assert.Equal("ÄNDRING AV LAGER", R.GetString(0));
                Assert.Equal("ändring av lager", R.GetString(1));
            }
            // The expected order ignores case. "ändring 2" comes before "Ändring av lager" because
            // '2' sorts before 'a' once the letters match, and both come before "Kassa".
            using (DbDataReader R = Db.InitDataReader("SELECT AccountName FROM Accounts WHERE UniqueId IN (1, 3, 4) ORDER BY AccountName COLLATE SortingOverride"))
            {
                Assert.True(R.Read());
                Assert.Equal("ändring 2", R.GetString(0));
                Assert.True(R.Read());
                Assert.Equal("Ändring av lager", R.GetString(0));
                Assert.True(R.Read());
                Assert.Equal("Kassa", R.GetString(0));
            }
            Db.Dispose();
        }

        [Fact]
        public void RollbackDropsChangesCommitKeepsThemAndDeletesCascade()
        {
            TAccountsDatabase Db = CreateWithYear("trans.db");
            Db.BeginTrans();
            Assert.True(Db.InTransaction());
            Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (2, 'B')");
            // After the rollback InTransaction reports false again, and the inserted 'B' journal
            // is gone.
            Db.RollbackTrans();
            Assert.False(Db.InTransaction());
            Assert.Equal(0, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Journals WHERE JournalId = 'B'"));
            Db.BeginTrans();
            Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (2, 'B')");
            // The same insert repeated inside a committed transaction stays.
            Db.Commit();
            Assert.Equal(1, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Journals WHERE JournalId = 'B'"));
            // The unique index on AccountId holds, and a year's periods go with it.
            Assert.ThrowsAny<Exception>(() => Db.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (9, '1910', 'Dubbel', 0, 0)"));
            // A ledger row in period 11 of year 1 is added so the year delete below must reach
            // both the periods and the ledger entries.
            AddEntry(Db, 100, 11, new DateTime(2023, 1, 15), 1, 10m);
            Db.ExecuteNonQueryCommand("DELETE FROM FinancialYears WHERE UniqueId = 1");
            Assert.Equal(0, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Periods"));
            Assert.Equal(0, Db.ExecuteIntScalar("SELECT COUNT(*) FROM LedgerEntries"));
            Db.Dispose();
        }

        [Fact]
        public void CompactingShrinksTheFileAndReopensIt()
        {
            string File = Path.Combine(FDir, "compact.db");
            TAccountsDatabase Db = CreateWithYear("compact.db");
            Db.BeginTrans();
            // The 2000 inserts of about 204 characters each run in one transaction. Deleting them
            // below leaves unused space in the file for compacting to give back.
            for (int I = 0; I < 2000; I++)
                Db.ExecuteNonQueryCommand("INSERT INTO Journals VALUES (?, ?)", 1000 + I, new string('j', 200) + I);
            Db.Commit();
            Db.ExecuteNonQueryCommand("DELETE FROM Journals WHERE UniqueId >= 1000");
            long Before = new FileInfo(File).Length;
            Assert.True(Db.CompactDatabase());
            Assert.True(new FileInfo(File).Length < Before);
            // Compacting must not leave its "~compact.db" work file behind. The database must
            // still be open afterwards and keep the one journal CreateWithYear inserted.
            Assert.False(System.IO.File.Exists(Path.Combine(FDir, "~compact.db")));
            Assert.True(Db.IsOpen());
            Assert.Equal(1, Db.ExecuteIntScalar("SELECT COUNT(*) FROM Journals"));
            Db.Dispose();
        }

        [Fact]
        public void PreviousYearBalancesChangedComparesTheYearInBothFiles()
        {
            string Previous = Path.Combine(FDir, "previous.db");
            TAccountsDatabase Prev = CreateWithYear("previous.db");
            // Both files get the same year and an identical balance row, so the first comparison
            // sees no difference.
            AddBalance(Prev, 1, 1, 1, 100m, 20m);
            TAccountsDatabase Db = CreateWithYear("current.db");
            AddBalance(Db, 1, 1, 1, 100m, 20m);
            TDateTime Begin = new DateTime(2023, 1, 1), End = new DateTime(2023, 12, 31);

            Assert.False(Db.AmDb.PreviousYearBalancesChanged(Previous, Begin, End));
            // A year neither file holds, or a missing file, is no change.
            Assert.False(Db.AmDb.PreviousYearBalancesChanged(Previous, new DateTime(2022, 1, 1), new DateTime(2022, 12, 31)));
            Assert.False(Db.AmDb.PreviousYearBalancesChanged(Path.Combine(FDir, "none.db"), Begin, End));

            // A different Debit1 in the previous file counts as a change. It is then set back to
            // 20 so that the next check is driven by the added account alone.
            Prev.ExecuteNonQueryCommand("UPDATE Balances SET Debit1 = 25");
            Assert.True(Db.AmDb.PreviousYearBalancesChanged(Previous, Begin, End));
            Prev.ExecuteNonQueryCommand("UPDATE Balances SET Debit1 = 20");
            Prev.ExecuteNonQueryCommand("INSERT INTO Accounts VALUES (3, '2440', 'Leverantörsskulder', 0, 0)");
            // A new account in the previous file is also reported as a change, so the comparison
            // covers accounts as well as balances.
            Assert.True(Db.AmDb.PreviousYearBalancesChanged(Previous, Begin, End));
            // The other file is attached only for the comparison.
            Assert.ThrowsAny<Exception>(() => Db.ExecuteIntScalar("SELECT COUNT(*) FROM PreviousYear.Accounts"));
            Prev.Dispose();
            Db.Dispose();
        }

        [Fact]
        public void JetIdsWithASpaceOrAParenthesisAreFoundIllegal()
        {
            // The method is private and static, so it is reached by reflection and invoked with a
            // null target.
            MethodInfo Check = typeof(JetAmDbUnit.TJetAmDb).GetMethod("CheckIfIdContainsIllegalCharacters", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.True((bool)Check.Invoke(null, new object[] { "A 12" }));
            Assert.True((bool)Check.Invoke(null, new object[] { "A(12)" }));
            Assert.False((bool)Check.Invoke(null, new object[] { "A12" }));
        }

        [Fact]
        public void NewUniqueIdsFollowTheHighestUsedOne()
        {
            TAccountsDatabase Db = CreateWithYear("ids.db");
            // The new database holds origin 0 (unknown origin).
            Assert.Equal(1, Db.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinJournalEntryOrigin));
            // Each call hands out the next number, so a second call gives 2 without any row being
            // written in between.
            Assert.Equal(2, Db.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinJournalEntryOrigin));
            AddBalance(Db, 7, 1, 1, 0m, 0m);
            // After a balance row with unique id 7 exists, ConvertBalancesUniqueId makes the next
            // balance id 8, one above the highest used.
            HighestUsedUniqueIdsUnit.THighestUsedUniqueIds.ConvertBalancesUniqueId(Db.AmDb);
            Assert.Equal(8, Db.GetNewUniqueId(HighestUsedUniqueIdsUnit.TUniqueIdName.uinBalance));
            Db.Dispose();
        }

        [Fact]
        public void BalanceSqlRecomputesAPeriodAndCarriesOpeningBalances()
        {
            TAccountsDatabase Db = CreateWithYear("balances.db");
            SoldaTro.TCyveviaBaseAmDb Sql = Db.AmDb;
            // Debit1 is preset to 999 to show that recomputing period order 1 leaves the first
            // period's column untouched.
            AddBalance(Db, 1, 1, 1, 1000m, 999m);
            AddEntry(Db, 100, 12, new DateTime(2023, 2, 3), 1, 200m);
            AddEntry(Db, 101, 12, new DateTime(2023, 2, 4), 1, 50m);
            AddEntry(Db, 102, 12, new DateTime(2023, 2, 5), 1, -30m);
            // Period order number 1 is the second period: Debit2 and Credit2.
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry1());
            // The first pass (Qry1 to Qry4) and the second pass (Qry1, Qry5 to Qry7) are run in
            // this order. The expected result is Debit2 = 200 + 50 = 250 and Credit2 = -30, with
            // Debit1 still 999.
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry2(), 1, 1);
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry3(2), 1);
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry4(2));
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry1());
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry5(), 1, 1);
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry6(2), 1);
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalanceForPeriod_Qry7(2));
            using (DbDataReader R = Db.InitDataReader("SELECT Debit1, Debit2, Credit2 FROM Balances WHERE UniqueId = 1"))
            {
                Assert.True(R.Read());
                Assert.Equal(999m, R.GetDecimal(0));
                Assert.Equal(250m, R.GetDecimal(1));
                Assert.Equal(-30m, R.GetDecimal(2));
            }
            // Unknown amounts are added to a period's column by balance unique id.
            new AMBalanceUnit.TBalance(1, 2, 0m).AddUnknownLedgerEntries(Db, 12.5m);
            // The third constructor argument is the amount already stored, 12.5 after the first
            // call, so Unknown2 ends at 12.5 + 2.5 = 15.
            new AMBalanceUnit.TBalance(1, 2, 12.5m).AddUnknownLedgerEntries(Db, 2.5m);
            Assert.Equal(15, Db.ExecuteIntScalar("SELECT Unknown2 FROM Balances WHERE UniqueId = 1"));
            // The next year opens balance accounts (type 0) at the year's closing balance.
            Db.ExecuteNonQueryCommand("INSERT INTO FinancialYears VALUES (2, ?, ?)", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AddBalance(Db, 2, 2, 1, 0m, 0m);
            // Balance 3 belongs to 3010, a type 1 account in year 1, and balance 4 is its row in
            // year 2. Its opening balance must not be carried over.
            AddBalance(Db, 3, 1, 2, 40m, 5m);
            AddBalance(Db, 4, 2, 2, 0m, 0m);
            // The values bind the new year 2 and the previous year 1.
            Db.ExecuteNonQueryCommand(Sql.SQL_UpdateOpeningBalances1(), 2, 1);
            // The closing balance of 1910 in year 1 is opening 1000 + Debit1 999 + Debit2 250 +
            // Credit2 -30 + Unknown2 15 = 2234.
            Assert.Equal(1000 + 999 + 250 - 30 + 15, Db.ExecuteIntScalar("SELECT OpeningBalance FROM Balances WHERE UniqueId = 2"));
            Assert.Equal(0, Db.ExecuteIntScalar("SELECT OpeningBalance FROM Balances WHERE UniqueId = 4"));
            // Year 2 has two balance rows, ids 2 and 4, and the query gives 2.
            Assert.Equal(2, Db.ExecuteIntScalar(Sql.SQL_FYBalances(), 2));
            // No unknown amounts were added in year 2, so the result is 0.
            Assert.Equal(0, Db.ExecuteIntScalar(Sql.SQL_SelectUnknownFromBalances(), 2));
            Db.Dispose();
        }

        [Fact]
        public void EngineSqlRunsOnTheSQLiteTables()
        {
            TAccountsDatabase Db = CreateWithYear("sql.db");
            SoldaTro.TCyveviaBaseAmDb Sql = Db.AmDb;
            AddBalance(Db, 1, 1, 1, 100m, 5m);
            AddEntry(Db, 100, 11, new DateTime(2023, 1, 10), 1, 200m);
            // One object type, one object and one balance for that object are added, and ledger
            // row 100 is tied to object 1, so the object queries below find rows.
            Db.ExecuteNonQueryCommand("INSERT INTO AccountingObjectTypes VALUES (1, NULL, 'P', 'Projekt')");
            Db.ExecuteNonQueryCommand("INSERT INTO AccountingObjects VALUES (1, 1, '10', 'Bygget')");
            Db.ExecuteNonQueryCommand("INSERT INTO LedgerEntryObjectAssociations VALUES (100, 1)");
            Db.ExecuteNonQueryCommand("INSERT INTO AccountingObjectBalances VALUES (1, 1, 1, 1, 3)");
            // Only the first column of each result is compared. 100 is the ledger row AddEntry
            // wrote, 1 is the balance or object row, and 0 means year 2 has no such rows.
            Assert.Equal(100, Db.ExecuteIntScalar(Sql.SQL_AnyJournalEntriesExist1_()));
            Assert.Equal(1, Db.ExecuteIntScalar(Sql.SQL_AnyJournalEntriesExist2_(), 1));
            Assert.Equal(1, Db.ExecuteIntScalar(Sql.SQL_AnyAccountingObjectsExist_()));
            Assert.Equal(100, Db.ExecuteIntScalar(Sql.SQL_SelectFromLedgers()));
            Assert.Equal(0, Db.ExecuteIntScalar(Sql.SQL_SelectFromLedgers_FY_Cond(), 2));
            Assert.Equal(1, Db.ExecuteIntScalar(Sql.SQL_OpeningBalance_FY_Cond(), 1));
            Assert.Equal(1, Db.ExecuteIntScalar(Sql.SQL_AccountingObjectBalances_FY_Cond(), 1));
            Assert.Equal(100, Db.ExecuteIntScalar(Sql.SQL_GetLedgerEntriesUniqueIdsThatAreOkWithObjects(), 1));
            Assert.Equal(0, Db.ExecuteIntScalar(Sql.SQL_UnknownLedgersFromBalances_FY_Cond(1), 1));
            // The parameters are taken in the order of the Access text's PARAMETERS.
            Db.ExecuteNonQueryCommand(Borland.Vcl.Units.SysUtils.Format(Sql.SQL_UpdateBalance(), new object[] { "3", "3", "3" }), 2, 7m, -4m, 1m, 1);
            Db.ExecuteNonQueryCommand(Borland.Vcl.Units.SysUtils.Format(Sql.SQL_ModifyPeridoBalance(false), new object[] { "2", "2", "2" }), 999m, 8m, -6m, 2m, 1);
            using (DbDataReader R = Db.InitDataReader("SELECT OpeningBalance, Debit3, Credit3, Unknown3, Debit2, Credit2, Unknown2 FROM Balances WHERE UniqueId = 1"))
            {
                Assert.True(R.Read());
                Assert.Equal(new decimal[] { 100m, 7m, -4m, 1m, 8m, -6m, 2m }, new[] { R.GetDecimal(0), R.GetDecimal(1), R.GetDecimal(2), R.GetDecimal(3), R.GetDecimal(4), R.GetDecimal(5), R.GetDecimal(6) });
            }
            Assert.Equal(1, Db.ExecuteIntScalar(Sql.SQL_UnknownLedgersFromBalances(3)));
            // Periods 2..3 of the year folded into period 2, then the later columns cleared.
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalancesForEndPeriodChanges1(2, 3), 2, 1);
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalancesForEndPeriodChanges2(2, 3), 1);
            // One scalar sums several columns, so a single expected value checks the fold, the
            // clearing and NumberOfPeriods together.
            Assert.Equal(3, Db.ExecuteIntScalar("SELECT Unknown2 + Unknown3 + Debit3 + Credit3 + NumberOfPeriods - 2 FROM Balances WHERE UniqueId = 1"));
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalancesForEndPeriodChanges3(), 4, 1);
            Assert.Equal(4, Db.ExecuteIntScalar("SELECT NumberOfPeriods FROM Balances WHERE UniqueId = 1"));
            // One period added in front: columns move one period on, period 1 starts empty.
            Db.ExecuteNonQueryCommand(Sql.SQL_AdjustBalancesForFirstPeriodChanges3(1, 4), 4, 1);
            using (DbDataReader R = Db.InitDataReader("SELECT Debit1, Debit2, Debit3 FROM Balances WHERE UniqueId = 1"))
            {
                Assert.True(R.Read());
                Assert.Equal(new decimal[] { 0m, 5m, 8m }, new[] { R.GetDecimal(0), R.GetDecimal(1), R.GetDecimal(2) });
            }
            Db.Dispose();
        }

        [Fact]
        public void PeriodValuesSumTheLedgerEntriesOfEachPeriod()
        {
            TAccountsDatabase Db = CreateWithYear("values.db");
            AddBalance(Db, 1, 1, 1, 1000m, 0m);
            AddEntry(Db, 100, 11, new DateTime(2023, 1, 10), 1, 200m);
            AddEntry(Db, 101, 11, new DateTime(2023, 1, 10), 2, -50m);
            AddEntry(Db, 102, 12, new DateTime(2023, 2, 3), 1, -30m);
            TDateTime Begin = new DateTime(2023, 1, 1), End = new DateTime(2023, 12, 31);

            // With the last argument true each item is that period's change for 1910: 200 in
            // January and -30 in February. The -50 on 3010 does not count.
            IPeriodValues Changes = (IPeriodValues)TCalcPeriodValues.GetAccountPeriodValues_(Db, "1910", Begin, End, true);
            Assert.Equal(new decimal[] { 200m, -30m }, Values(Changes));
            // Without UseOnlyPeriodChanges: the balance at each period's end, from the opening balance.
            IPeriodValues Balances = (IPeriodValues)TCalcPeriodValues.GetAccountPeriodValues_(Db, "1910", Begin, End, false);
            // The running balances are 1000 + 200 = 1200, then 1200 - 30 = 1170.
            Assert.Equal(new decimal[] { 1200m, 1170m }, Values(Balances));

            TStringList Accounts = new TStringList();
            Accounts.Add("1910");
            Accounts.Add("3010");
            // Summing both accounts per period gives 200 - 50 = 150 for January and -30 for
            // February.
            Assert.Equal(new decimal[] { 150m, -30m }, Values((IPeriodValues)TCalcPeriodValues.SumPeriodValuesForEachAccount_(Db, Accounts, Begin, End)));
            // Only the periods lying within the range.
            Assert.Equal(new decimal[] { -30m }, Values((IPeriodValues)TCalcPeriodValues.SumPeriodValuesForEachAccount_(Db, Accounts, new DateTime(2023, 2, 1), End)));

            IPeriodValues Accumulated = TCalcPeriodValues.GetAccumulatedValues(Changes);
            Assert.Equal(new decimal[] { 200m, 170m }, Values(Accumulated));
            Assert.Equal(new decimal[] { 300m, 270m }, Values(TCalcPeriodValues.ItemsInPeriodValuesAddBy(Accumulated, 100m)));
            Db.Dispose();
        }

        /// <summary>
        /// Copies the items' values into an array so whole results can be compared with
        /// Assert.Equal.
        /// </summary>
        static decimal[] Values(IPeriodValues List)
        {
            decimal[] Result = new decimal[List.GetCount()];
            for (int I = 0; I < Result.Length; I++)
                Result[I] = List.GetItem(I).GetValue();
            return Result;
        }

        [Fact]
        public void WorkerThreadRunsDatabaseCallsOnItsOwnThreadAndHandsBackErrors()
        {
            TAccountsDatabase Db = CreateWithYear("worker.db");
            // Registers the worker-thread feature so that the worker below runs calls on its own
            // thread.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            TAccountsManagerWorkerThread Worker = new TAccountsManagerWorkerThread();
            try
            {
                Worker.SetDB(Db);
                int Caller = Thread.CurrentThread.ManagedThreadId;
                // Two checks are packed into one number: the account count (2) times 100, plus 1
                // only if the delegate ran on the calling thread. 200 therefore means two accounts
                // read on another thread.
                int Ran = (int)Worker.ExecuteDelegate((D, Data) => D.ExecuteIntScalar("SELECT COUNT(*) FROM Accounts") * 100 + (Thread.CurrentThread.ManagedThreadId == Caller ? 1 : 0), null);
                Assert.Equal(200, Ran);
                // The failure inside the worker reaches the caller as an exception that still
                // carries the SQL error text.
                Exception E = Assert.ThrowsAny<Exception>(() => Worker.ExecuteDelegate((D, Data) => D.ExecuteIntScalar("SELECT * FROM NoSuchTable"), null));
                Assert.Contains("NoSuchTable", E.Message);
                // The worker still serves calls after a failed one.
                Assert.Equal("Kassa", (string)Worker.ExecuteDelegate((D, Data) => { using (DbDataReader R = D.InitDataReader("SELECT AccountName FROM Accounts WHERE AccountId = ?", Data)) { R.Read(); return R.GetString(0); } }, "1910"));
            }
            finally
            {
                // The worker is destroyed and the feature unregistered in finally, so the
                // following code and other tests see the feature off even after a failed assert.
                Worker.Destroy();
                TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            }
            // With the feature off the call runs on the caller's thread.
            TAccountsManagerWorkerThread Inline = new TAccountsManagerWorkerThread();
            try
            {
                Inline.SetDB(Db);
                int Caller = Thread.CurrentThread.ManagedThreadId;
                Assert.Equal(Caller, (int)Inline.ExecuteDelegate((D, Data) => Thread.CurrentThread.ManagedThreadId, null));
            }
            finally
            {
                Inline.Destroy();
            }
            Db.Dispose();
        }
    }
}
