/*
 * Exercises the accounting objects against a new SQLite database made for each test. Tests store
 * years, accounts, journals, journal entries and ledger lines through the objects' static
 * AddOrModify methods. They then read balances, lists and raw table counts to check that stored
 * changes show in the per-year and per-period balances. The helpers must run in dependency order:
 * a line takes the UniqueId of an entry and an account added before it, and an entry needs a
 * journal and a year covering its date. Amounts are signed, with debits positive and credits
 * negative, and periods are numbered from 0 for the year's first month.
 */
using System;
using System.IO;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AMAccountUnit;
using AMAccountingObjectTypeUnit;
using AMAccountingObjectUnit;
using AMBalanceUnit;
using AMConstantsUnit;
using AMFinancialYearUnit;
using AMJournalEntryUnit;
using AMJournalEntryOriginUnit;
using AMJournalUnit;
using AMLedgerEntryUnit;
using AMPeriodUnit;
using AccountsManagerWorkerThreadUnit;
using Borland.Delphi;
using Xunit;

namespace AuditApp.Tests
{
    // The worker thread feature is registered process-wide; the classes that set it run one after the other.
    [Collection("AccountsWorkerThreadFeature")]
    public class AMObjectsTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so every test instance gets its own database
        /// file.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "amobj_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Opened in the constructor and closed in Dispose; xUnit makes a new instance for each
        /// test, so no data carries over between tests.
        /// </summary>
        readonly TAccountsDatabase FDb;

        public AMObjectsTests()
        {
            Directory.CreateDirectory(FDir);
            FDb = new TAccountsDatabase(null, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
            FDb.CreateDatabase(Path.Combine(FDir, "am.db"));
            FDb.OpenDatabase(true, "");
        }

        public void Dispose()
        {
            // Closed before the folder is deleted, since the open database file sits inside it.
            FDb.CloseDatabase();
            // A failed delete only leaves a temp folder behind; swallowing IOException keeps
            // cleanup from failing a test that otherwise passed.
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Stores a year with the given dates; as the period and balance tests show, storing it
        /// also creates its monthly periods and a balance for the accounts already stored.
        /// </summary>
        TFinancialYear AddYear(DateTime Begin, DateTime End)
        {
            TFinancialYear Year = new TFinancialYear(FDb, null);
            Year.BeginDate = Begin;
            Year.EndDate = End;
            TFinancialYear.AddOrModify(Year, FDb);
            return Year;
        }

        /// <summary>
        /// Stores an account with bkNone as its balance kind; the new account gets a balance in the
        /// years already stored.
        /// </summary>
        TAccount AddAccount(string Id, string Name)
        {
            TAccount Account = new TAccount(FDb, TBalanceKind.bkNone, null, null);
            Account.AccountId = Id;
            Account.SetAccountName(Name);
            TAccount.AddOrModify(Account, FDb);
            return Account;
        }

        /// <summary>
        /// Stores an entry in the journal with the given unique id; a date outside every stored
        /// year makes AddOrModify throw.
        /// </summary>
        TJournalEntry AddEntry(int JournalId, string Id, DateTime Date)
        {
            TJournalEntry Entry = new TJournalEntry(FDb, null);
            Entry.SetJournalUniqueId(JournalId);
            Entry.SetJournalEntryId(Id);
            Entry.SetJournalEntryDate(Date);
            TJournalEntry.AddOrModify(Entry, FDb);
            return Entry;
        }

        /// <summary>
        /// Stores one line on the entry and account; storing it updates the account's balance for
        /// the year holding the entry's date.
        /// </summary>
        TLedgerEntry AddLine(TJournalEntry Entry, TAccount Account, decimal Amount)
        {
            TLedgerEntry Line = new TLedgerEntry(FDb, null, null);
            Line.JournalEntryUniqueId = Entry.UniqueId;
            Line.SetAccountUniqueId(Account.UniqueId);
            Line.SetAmount(Amount);
            TLedgerEntry.AddOrModify(Line, FDb, -1);
            return Line;
        }

        /// <summary>
        /// Reads the year balance through the account's indexer and treats a missing balance as 0,
        /// so callers can compare closings without a null check.
        /// </summary>
        static decimal Closing(IAccount Account, int YearId)
        {
            IBalance Balance = Account[YearId];
            return Balance == null ? 0m : (decimal)((TBalance)Balance).GetClosing();
        }

        [Fact]
        public void JournalEntryWithLedgerEntriesIsBookedOnTheAccountsBalances()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            TAccount Sales = AddAccount("3010", "Försäljning");
            int Journal = TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb);
            TJournalEntry Entry = AddEntry(Journal, "1", new DateTime(2023, 3, 15));
            AddLine(Entry, Cash, 125m);
            AddLine(Entry, Sales, -125m);

            TBalance CashBalance = (TBalance)Cash[Year.UniqueId];
            // One line of 125 on Cash in March makes both the closing and the year's debit total
            // 125.
            Assert.Equal(125m, (decimal)CashBalance.GetClosing());
            Assert.Equal(125m, (decimal)CashBalance.GetLedgerEntriesDebit());
            // Period 1 is February, before the March entry, so its closing is still 0; the debit
            // lands in period 2, which is March.
            Assert.Equal(0m, (decimal)CashBalance.GetPeriod(1).GetClosing());
            Assert.Equal(125m, (decimal)CashBalance.GetPeriod(2).GetLedgerEntriesDebit());
            // Credits are kept negative, so the -125 line on Sales shows as a credit of -125.
            Assert.Equal(-125m, (decimal)((TBalance)Sales[Year.UniqueId]).GetLedgerEntriesCredit());

            TLedgerEntryQuery Query = new TLedgerEntryQuery(TAMDbType.adtSQLite);
            Query.SetJournalEntryUniqueId(Entry.UniqueId);
            // Lists only the lines of this one entry: the two added above.
            Assert.Equal(2, new TLedgerEntryList(null, Query, FDb).Count);
            // Entries are looked up by journal name, entry id and year.
            Assert.Equal("1", TJournalEntry.GetJournalEntry("A", "1", Year.UniqueId, FDb).GetJournalEntryId());
        }

        [Fact]
        public void ChangingMovingAndDeletingEntriesKeepsTheBalancesInStep()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            TAccount Bank = AddAccount("1930", "Bank");
            int Journal = TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb);
            TJournalEntry First = AddEntry(Journal, "1", new DateTime(2023, 1, 10));
            TLedgerEntry Line = AddLine(First, Cash, 100m);
            AddLine(First, Bank, -100m);

            // a changed amount on another account: the old account loses it, the new one has the new amount
            Line.SetAccountUniqueId(Bank.UniqueId);
            Line.SetAmount(40m);
            TLedgerEntry.AddOrModify(Line, FDb, -1);
            Assert.Equal(0m, Closing(Cash, Year.UniqueId));
            // Bank had -100, and the moved line now adds 40 to it: -100 + 40 = -60. Cash drops
            // from 100 to 0.
            Assert.Equal(-60m, Closing(Bank, Year.UniqueId));

            // the journal entry moved to June: its amounts leave January's columns
            First.SetJournalEntryDate(new DateTime(2023, 6, 1));
            // Storing the entry again with a new date moves its lines' amounts into the new date's
            // period.
            TJournalEntry.AddOrModify(First, FDb);
            TBalance Moved = (TBalance)Bank[Year.UniqueId];
            // Period 0 is January and period 5 is June; both of Bank's lines moved, the 40 debit
            // and the -100 credit.
            Assert.Equal(0m, (decimal)Moved.GetPeriod(0).GetLedgerEntriesDebit());
            Assert.Equal(40m, (decimal)Moved.GetPeriod(5).GetLedgerEntriesDebit());
            Assert.Equal(-100m, (decimal)Moved.GetPeriod(5).GetLedgerEntriesCredit());

            TJournalEntry Second = AddEntry(Journal, "2", new DateTime(2023, 2, 1));
            AddLine(Second, Cash, 30m);
            // Deleting the entry removes its lines and their amounts. Bank goes back to 0, and the
            // second entry's 30 keeps Cash at 30.
            TJournalEntry.Delete(First, FDb);
            Assert.Equal(0m, Closing(Bank, Year.UniqueId));
            Assert.Equal(30m, Closing(Cash, Year.UniqueId));

            // Deleting journal A by name takes its remaining entries and lines with it, so the
            // table ends up empty.
            TJournal.Delete("A", FDb);
            Assert.Equal(0m, Closing(Cash, Year.UniqueId));
            Assert.Equal(0, FDb.ExecuteIntScalar("SELECT COUNT(*) FROM LedgerEntries"));
        }

        [Fact]
        public void AYearGetsOnePeriodPerMonthAndDatesOutsideItAreRefused()
        {
            // A year from mid-July 2022 to the end of 2023 spans 18 months: 6 in 2022, from July
            // to December, and 12 in 2023. So it gets 18 periods.
            TFinancialYear Broken = AddYear(new DateTime(2022, 7, 15), new DateTime(2023, 12, 31));
            TPeriodQuery Query = new TPeriodQuery(TAMDbType.adtSQLite);
            Query.FinancialYearUniqueId = Broken.UniqueId;
            TPeriodList Periods = new TPeriodList(Query, FDb);
            Assert.Equal(18, Periods.Count);
            Assert.Equal(0, Periods[0].PeriodNumber);
            // The first period starts on the year's begin date, the 15th, and ends at the end of
            // that month.
            Assert.Equal(new DateTime(2022, 7, 15), (DateTime)((TPeriod)Periods[0]).BeginDate);
            Assert.Equal(new DateTime(2022, 7, 31), (DateTime)((TPeriod)Periods[0]).EndDate);
            // Counting July as 0, period 7 is February 2023, which ends on the 28th.
            Assert.Equal(new DateTime(2023, 2, 28), (DateTime)((TPeriod)Periods[7]).EndDate);
            // GetPeriodByDate counts a period's last day as inside it.
            Assert.Equal(7, Periods.GetPeriodByDate(new DateTime(2023, 2, 28)).PeriodNumber);

            // This second year is expected to be refused, and the count after it shows that the
            // failed add left no row.
            Assert.ThrowsAny<Exception>(() => AddYear(new DateTime(2024, 1, 1), new DateTime(2025, 7, 1)));
            Assert.Equal(1, FDb.ExecuteIntScalar("SELECT COUNT(*) FROM FinancialYears"));

            int Journal = TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb);
            // Asking again for the same journal name returns the existing unique id instead of
            // adding a journal.
            Assert.Equal(Journal, TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb));
            // 2024-01-01 lies outside the only stored year, so storing an entry on that date
            // throws.
            Assert.ThrowsAny<Exception>(() => AddEntry(Journal, "1", new DateTime(2024, 1, 1)));
        }

        [Fact]
        public void LastYearsComeLatestFirstUpToTheGivenYear()
        {
            AddYear(new DateTime(2021, 1, 1), new DateTime(2021, 12, 31));
            AddYear(new DateTime(2022, 1, 1), new DateTime(2022, 12, 31));
            AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TFinancialYearQuery Query = new TFinancialYearQuery(TAMDbType.adtSQLite);
            // Asks for at most 2 years ending no later than 2022-12-31. That leaves out 2023 and
            // orders the result latest first.
            Query.XFinancialYears = 2;
            Query.XFYLastYearEndDate = new DateTime(2022, 12, 31);
            TFinancialYearList Years = new TFinancialYearList(Query, FDb);
            Assert.Equal(2, Years.Count);
            Assert.Equal(2022, ((DateTime)Years[0].GetBeginDate()).Year);
            Assert.Equal(2021, ((DateTime)Years[1].GetBeginDate()).Year);

            TFinancialYearQuery Within = new TFinancialYearQuery(TAMDbType.adtSQLite);
            // Sets only a lower bound on the begin date, so 2022 and 2023 match and 2021 does not.
            Within.BeginDateAsFrom = new DateTime(2022, 1, 1);
            TFinancialYearList Later = new TFinancialYearList(Within, FDb);
            Assert.Equal(2, Later.Count);
            Assert.Equal(2022, ((DateTime)Later[0].GetBeginDate()).Year);
        }

        [Fact]
        public void AccountIdsAreCheckedAndKeptUnique()
        {
            // The second argument lets letters through: "19A0" passes only with true, and an empty
            // id fails even with true.
            Assert.True(TAccount.AccountIdIsValid("1910", false));
            Assert.False(TAccount.AccountIdIsValid("19A0", false));
            Assert.True(TAccount.AccountIdIsValid("19A0", true));
            Assert.False(TAccount.AccountIdIsValid("", true));
            // 15 characters is the longest length accepted.
            Assert.True(TAccount.AccountIdHasValidLength(new string('1', 15)));
            Assert.False(TAccount.AccountIdHasValidLength(new string('1', 16)));

            TAccount Cash = AddAccount("1910", "Kassa");
            // A second account with the same id is refused.
            Assert.ThrowsAny<Exception>(() => AddAccount("1910", "Kassa 2"));
            // Storing the existing account again updates it, so the query still finds one row, now
            // with the new name.
            Cash.SetAccountName("Kassan");
            TAccount.AddOrModify(Cash, FDb);
            TAccountQuery Query = new TAccountQuery(TAMDbType.adtSQLite);
            Query.SetAccountId("1910");
            TAccountList Accounts = new TAccountList(null, Query, FDb);
            Assert.Equal(1, Accounts.Count);
            Assert.Equal("Kassan", ((TAccount)Accounts[0]).GetAccountName());
        }

        [Fact]
        public void JournalEntriesAreListedAndCountedByTheQuerysConditions()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TFinancialYear Next = AddYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            int A = TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb);
            int B = TJournal.AddJournalIfNotExistsGetUniqueId("B", FDb);
            // Inserted directly so that the imported entry below can refer to origin 5.
            FDb.ExecuteNonQueryCommand("INSERT INTO JournalEntryOrigins (UniqueId, ApplicationId, Description) VALUES (5, 'SIE', 'import')");
            // Year 2023 ends up with A1, with one line, and B1, from origin 5 with two lines; A2
            // has no lines and lies in 2024.
            AddLine(AddEntry(A, "1", new DateTime(2023, 1, 5)), Cash, 10m);
            TJournalEntry Imported = new TJournalEntry(FDb, null);
            Imported.SetJournalUniqueId(B);
            Imported.SetJournalEntryId("1");
            Imported.SetJournalEntryDate(new DateTime(2023, 2, 5));
            Imported.SetJournalEntryOriginUniqueId(5);
            TJournalEntry.AddOrModify(Imported, FDb);
            AddLine(Imported, Cash, 20m);
            AddLine(Imported, Cash, -20m);
            AddEntry(A, "2", new DateTime(2024, 3, 1));

            TJournalEntryQuery Query = new TJournalEntryQuery(TAMDbType.adtSQLite);
            Query.SetFinancialYearUniqueId(Year.UniqueId);
            // The year condition counts only A1 and B1.
            Assert.Equal(2, new TJournalEntryList(null, Query, FDb).GetCount());
            // Conditions combine: adding the origin filter leaves only B1.
            Query.SetArrayOfJournalEntryOriginUniqueId(new int[] { 5 });
            TJournalEntryList FromSie = new TJournalEntryList(null, Query, FDb);
            Assert.Equal(1, FromSie.GetCount());
            Assert.Equal(B, ((TJournalEntry)FromSie.GetJournalEntry(0)).JournalUniqueId);
            TJournalEntryQuery InA = new TJournalEntryQuery(TAMDbType.adtSQLite);
            InA.SetJournalUniqueId(A);
            // The journal condition ignores years, so A1 and A2 both count.
            InA.SetCancelled(TExtendedBoolean.TExtended_False);
            Assert.Equal(2, new TJournalEntryList(null, InA, FDb).GetCount());
            // An empty journal query lists both journals.
            Assert.Equal(2, new TJournalList(null, new TJournalQuery(), FDb).GetCount());

            int Entries, Lines;
            // Limited to 2023 and journal "B", the count finds one entry, B1, with its two lines.
            TJournalEntry.GetJournalEntryCountAndLedgerEntryCount(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31), "B", "", true, false, "", "", null, FDb, out Entries, out Lines);
            Assert.Equal(1, Entries);
            Assert.Equal(2, Lines);
            // Zero dates put no limit on the count, since A2 in 2024 is included. Origin 0 matches
            // the two entries stored without an origin: A1 with one line and A2 with none, giving
            // 2 entries and 1 line.
            TJournalEntry.GetJournalEntryCountAndLedgerEntryCount(0, 0, "", "", false, false, "", "", new int[] { 0 }, FDb, out Entries, out Lines);
            Assert.Equal(2, Entries);
            Assert.Equal(1, Lines);

            TJournalEntryOriginQuery Origins = new TJournalEntryOriginQuery();
            Origins.ApplicationId = "SIE";
            TJournalEntryOriginList Found = new TJournalEntryOriginList(null, Origins, FDb);
            Assert.Equal(1, Found.Count);
            Assert.Equal(5, Found[0].UniqueId);
            // The unfiltered list holds two origins, so the new database holds one more besides
            // the inserted row.
            Assert.Equal(2, new TJournalEntryOriginList(null, new TJournalEntryOriginQuery(), FDb).Count);
            Assert.NotEqual(Year.UniqueId, Next.UniqueId);
        }

        [Fact]
        public void TheCacheHoldsTheOpenedYearsUntilItIsClosed()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 3, 31));
            TFinancialYear Other = AddYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            AddLine(AddEntry(TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb), "1", new DateTime(2023, 2, 1)), Cash, 50m);
            AddLine(AddEntry(TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb), "2", new DateTime(2024, 2, 1)), Cash, 70m);
            TFinancialYearQuery Query = new TFinancialYearQuery(TAMDbType.adtSQLite);
            Query.FinancialYearUniqueId = Year.UniqueId;

            // Opening the cache with a list of years loads only those years' periods and balances,
            // along with the accounts.
            FDb.Cache.OpenCache(new TFinancialYearList(Query, FDb));
            Assert.True(FDb.Cache.Active);
            Assert.True(FDb.Cache.FinancialYearCached(Year.UniqueId));
            Assert.False(FDb.Cache.FinancialYearCached(Other.UniqueId));
            // The cached year runs from January to March, so it brings 3 periods, and its one
            // account brings one balance.
            Assert.Equal(3, FDb.Cache.Periods.Count);
            Assert.Equal(1, FDb.Cache.Balances.Count);
            Assert.Equal(50m, (decimal)((TBalance)FDb.Cache.Balances.GetFinancialYearBalance(Cash.UniqueId, Year.UniqueId)).GetClosing());
            // The 2024 year was not loaded, so the cache has no balance for it, although the
            // account has one in the database.
            Assert.Null(FDb.Cache.Balances.GetFinancialYearBalance(Cash.UniqueId, Other.UniqueId));
            Assert.Equal(Cash.UniqueId, FDb.Cache.Accounts.GetAccountById("1910").UniqueId);

            // Closing the cache forgets the loaded years.
            FDb.Cache.CloseCache();
            Assert.False(FDb.Cache.Active);
            Assert.False(FDb.Cache.FinancialYearCached(Year.UniqueId));
        }

        [Fact]
        public void EveryAccountHasABalanceInEveryYear()
        {
            TFinancialYear First = AddYear(new DateTime(2022, 1, 1), new DateTime(2022, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            // Cash is stored before the second year and Bank after both years; each still ends
            // with a balance in both years.
            TFinancialYear Second = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 6, 30));
            TAccount Bank = AddAccount("1930", "Bank");
            foreach (TAccount Account in new[] { Cash, Bank })
            {
                // The full calendar year gives 12 periods, and the January to June year gives 6.
                Assert.Equal(12, ((TBalance)Account[First.UniqueId]).PeriodCount);
                Assert.Equal(6, ((TBalance)Account[Second.UniqueId]).PeriodCount);
                Assert.Equal(0m, Closing(Account, Second.UniqueId));
            }
            // Two accounts times two years gives 4 balances.
            Assert.Equal(4, FDb.ExecuteIntScalar("SELECT COUNT(DISTINCT UniqueId) FROM Balances"));
        }

        [Fact]
        public void ClosingsSetOnABalanceAreStoredAsUnknownLedgerEntries()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            AddLine(AddEntry(TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb), "1", new DateTime(2023, 1, 10)), Cash, 100m);

            TBalance Balance = (TBalance)Cash[Year.UniqueId];
            // Setting the year's closing to 150 over 100 of lines stores the difference, 50, as
            // unknown ledger entries.
            Balance.SetClosing(150m);
            TBalance.AddOrModify(Balance, FDb);
            Balance = (TBalance)Cash[Year.UniqueId];
            Assert.Equal(150m, (decimal)Balance.GetClosing());
            Assert.Equal(50m, (decimal)Balance.UnknownLedgerEntries);
            // The difference goes into period 11, the year's last, and the year's debit total
            // stays at the lines' 100.
            Assert.Equal(50m, (decimal)((AMPeriodBalanceUnit.TPeriodBalance)Balance.GetPeriod(11)).UnknownLedgerEntries);
            Assert.Equal(100m, (decimal)Balance.GetLedgerEntriesDebit());

            // a period's closing: that period takes the difference, the later ones keep their changes
            Balance.GetPeriod(1).SetClosing(120m);
            ((AMPeriodBalanceUnit.TPeriodBalance)Balance.GetPeriod(3)).SetUnknownLedgerEntries(5m);
            TBalance.AddOrModify(Balance, FDb);
            Balance = (TBalance)Cash[Year.UniqueId];
            // Period 1 stood at 100 from January's line, so it takes 20. Period 3 adds its own 5
            // on top: 120 + 5 = 125.
            Assert.Equal(120m, (decimal)Balance.GetPeriod(1).GetClosing());
            Assert.Equal(125m, (decimal)Balance.GetPeriod(3).GetClosing());
            // The year's closing adds the 50 still held in period 11: 125 + 50 = 175.
            Assert.Equal(175m, (decimal)Balance.GetClosing());
        }

        [Fact]
        public void TheWorkerThreadRunsTheObjectsJobsByName()
        {
            // the accounts manager hands these jobs to its worker thread by type and method name
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            // The feature is registered before the worker is made and is unregistered in finally
            // after the worker is destroyed. A failing assertion therefore still leaves the
            // process-wide registration off.
            TAccountsManagerWorkerThread Worker = new TAccountsManagerWorkerThread();
            try
            {
                Worker.SetDB(FDb);
                TFinancialYear Year = new TFinancialYear(FDb, null);
                Year.BeginDate = new DateTime(2023, 1, 1);
                Year.EndDate = new DateTime(2023, 12, 31);
                // The arguments after the method name are the same ones the helpers pass when they
                // call these methods directly.
                Worker.ExecuteType(typeof(TFinancialYear), "AddOrModify", Year, FDb);
                TAccount Cash = new TAccount(FDb, TBalanceKind.bkNone, null, null);
                Cash.AccountId = "1910";
                Worker.ExecuteType(typeof(TAccount), "AddOrModify", Cash, FDb);
                // The called method's result comes back untyped and is cast here.
                int Journal = (int)Worker.ExecuteType(typeof(TJournal), "AddJournalIfNotExistsGetUniqueId", "A", FDb);
                TJournalEntry Entry = new TJournalEntry(FDb, null);
                Entry.SetJournalUniqueId(Journal);
                Entry.SetJournalEntryId("7");
                Entry.SetJournalEntryDate(new DateTime(2023, 5, 5));
                Worker.ExecuteType(typeof(TJournalEntry), "AddOrModify", Entry, FDb);
                TLedgerEntry Line = new TLedgerEntry(FDb, null, null);
                Line.JournalEntryUniqueId = Entry.UniqueId;
                Line.SetAccountUniqueId(Cash.UniqueId);
                Line.SetAmount(10m);
                Worker.ExecuteType(typeof(TLedgerEntry), "AddOrModify", Line, FDb, -1);
                Assert.NotNull(Worker.ExecuteType(typeof(TJournalEntry), "GetJournalEntry", "A", "7", Year.UniqueId, FDb));
                Assert.Equal(10m, Closing(Cash, Year.UniqueId));
                TBalance Balance = (TBalance)Cash[Year.UniqueId];
                Balance.SetClosing(25m);
                // Setting the closing to 25 over 10 of lines leaves 15 as unknown ledger entries;
                // deleting the line then leaves only those 15.
                Worker.ExecuteType(typeof(TBalance), "AddOrModify", Balance, FDb);
                Worker.ExecuteType(typeof(TLedgerEntry), "Delete", Line, FDb);
                Assert.Equal(15m, Closing(Cash, Year.UniqueId));
            }
            finally
            {
                Worker.Destroy();
                TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            }
        }

        [Fact]
        public void CancellingKeepsTheEntryUnlessItIsTheJournalsLastInTheYear()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            AddYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            int A = TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb);
            int B = TJournal.AddJournalIfNotExistsGetUniqueId("B", FDb);
            TJournalEntry First = AddEntry(A, "1", new DateTime(2023, 3, 1));
            AddLine(First, Cash, 10m);
            TJournalEntry Second = AddEntry(A, "2", new DateTime(2023, 4, 1));
            AddLine(Second, Cash, 20m);
            AddEntry(B, "1", new DateTime(2023, 5, 1));
            AddEntry(A, "1", new DateTime(2024, 1, 2));

            // WillDelete reports ahead of time what CancelButDeleteIfLast will do. First is not
            // journal A's last entry in 2023, so it is kept and only marked cancelled.
            Assert.False(TJournalEntry.CancelButDeleteIfLast_WillDelete(First, FDb));
            TJournalEntry.CancelButDeleteIfLast(First, FDb);
            Assert.True(TJournalEntry.GetJournalEntry("A", "1", Year.UniqueId, FDb).GetCancelled());
            // The cancelled entry's amount still counts: its 10 plus the second entry's 20 give
            // 30.
            Assert.Equal(30m, Closing(Cash, Year.UniqueId));

            // the last of journal A in 2023, though B and next year's A have later entries
            Assert.True(TJournalEntry.CancelButDeleteIfLast_WillDelete(Second, FDb));
            TJournalEntry.CancelButDeleteIfLast(Second, FDb);
            // Second is removed along with its line, so only First's 10 is left.
            Assert.Null(TJournalEntry.GetJournalEntry("A", "2", Year.UniqueId, FDb));
            Assert.Equal(10m, Closing(Cash, Year.UniqueId));

            // cancelled before it is stored: stored cancelled
            TJournalEntry Unsaved = new TJournalEntry(FDb, null);
            Unsaved.SetJournalUniqueId(B);
            Unsaved.SetJournalEntryId("2");
            Unsaved.SetJournalEntryDate(new DateTime(2023, 6, 1));
            TJournalEntry.Cancel(Unsaved, FDb);
            TJournalEntry.AddOrModify(Unsaved, FDb);
            Assert.True(TJournalEntry.GetJournalEntry("B", "2", Year.UniqueId, FDb).GetCancelled());
        }

        [Fact]
        public void AccountingObjectsAreKeptUniqueWithinTheirType()
        {
            TAccountingObjectType Costs = new TAccountingObjectType(FDb, null);
            Costs.ObjectTypeId = "1";
            Costs.ObjectTypeName = "Kostnadsställe";
            TAccountingObjectType.AddOrModify(Costs, FDb);
            TAccountingObjectType Sub = new TAccountingObjectType(FDb, null);
            Sub.ObjectTypeId = "21";
            Sub.ParentObjectTypeUniqueId = Costs.UniqueId;
            TAccountingObjectType.AddOrModify(Sub, FDb);
            // A type stored without a parent reads back with -1 as its parent unique id.
            Assert.Equal(-1, TAccountingObjectType.GetAccountingObjectTypeByObjectTypeId(null, "1", FDb).ParentObjectTypeUniqueId);
            Assert.Equal(Costs.UniqueId, TAccountingObjectType.GetAccountingObjectTypeByObjectTypeId(null, "21", FDb).ParentObjectTypeUniqueId);

            // The same object id "100" is accepted once under each of the two types.
            foreach (TAccountingObjectType Type in new[] { Costs, Sub })
            {
                TAccountingObject Obj = new TAccountingObject(FDb, null);
                Obj.AccountingObjectTypeUniqueId = Type.UniqueId;
                Obj.ObjectId = "100";
                TAccountingObject.AddOrModify(Obj, FDb);
            }
            TAccountingObject Again = new TAccountingObject(FDb, null);
            Again.AccountingObjectTypeUniqueId = Costs.UniqueId;
            Again.ObjectId = "100";
            // A second "100" under the same type is refused.
            Assert.ThrowsAny<Exception>(() => TAccountingObject.AddOrModify(Again, FDb));
            IAccountingObject Found = TAccountingObject.GetAccountingObjectByObjectIdAndObjectTypeUniqueId(null, "100", Sub.UniqueId, FDb);
            Assert.Equal(Sub.UniqueId, Found.AccountingObjectTypeUniqueId);

            TAccountingObjectQuery OfCosts = new TAccountingObjectQuery(TAMDbType.adtSQLite);
            OfCosts.AccountingObjectTypeUniqueId = Costs.UniqueId;
            Assert.Equal(1, new TAccountingObjectList(null, OfCosts, FDb).Count);
            // Deleting type "1" with the database's own delete statement leaves one type and one
            // object, so one of the two objects is removed along with the type.
            FDb.ExecuteNonQueryCommand(FDb.AmDb.SQL_DeleteAccountingObjectType2(), "1");
            Assert.Equal(1, new TAccountingObjectList(null, new TAccountingObjectQuery(TAMDbType.adtSQLite), FDb).Count);
            Assert.Equal(1, new TAccountingObjectTypeList(null, new TAccountingObjectTypeQuery(TAMDbType.adtSQLite), FDb).Count);
        }

        [Fact]
        public void WorkInTheCallersTransactionIsRolledBackWithIt()
        {
            TFinancialYear Year = AddYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            TAccount Cash = AddAccount("1910", "Kassa");
            TJournalEntry Entry = AddEntry(TJournal.AddJournalIfNotExistsGetUniqueId("A", FDb), "1", new DateTime(2023, 1, 2));
            // The test itself begins this transaction, so the helpers' writes below run inside it.
            FDb.BeginTrans();
            AddLine(Entry, Cash, 10m);
            AddYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            // The transaction is still open after the AddOrModify calls, so they neither committed
            // nor ended it.
            Assert.True(FDb.InTransaction());
            // Rolling back removes both the line, and with it the balance change, and the 2024
            // year.
            FDb.RollbackTrans();
            Assert.Equal(0m, Closing(Cash, Year.UniqueId));
            Assert.Equal(0, FDb.ExecuteIntScalar("SELECT COUNT(*) FROM LedgerEntries"));
            Assert.Equal(1, FDb.ExecuteIntScalar("SELECT COUNT(*) FROM FinancialYears"));
        }
    }
}
