/*
 * Drives TAccountsManager through IAccountsManager against a SQLite file in a per-instance temp
 * folder. Years, accounts, journals and entries are added through the manager, then balances,
 * lookups, period lists, stored settings, ledger listings by account interval and journal entry id
 * renumbering are checked. AddAccount and AddEntry wrap the New and AddOrModify calls; AddEntry
 * saves the entry first and then adds one ledger line per account and amount pair. The constructor
 * switches the worker-thread feature on and Dispose switches it off. Each test disposes its
 * manager, most of them in finally.
 */
using System;
using System.IO;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AMJournalEntryUnit;
using Xunit;

namespace AuditApp.Tests
{
    // The worker thread feature is registered process-wide; the classes that set it run one after the other.
    [Collection("AccountsWorkerThreadFeature")]
    public class AccountsManagerTests : IDisposable
    {
        readonly string FDir = Path.Combine(Path.GetTempPath(), "am_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Path of the database file. Init with true creates it, and a test can reopen it with
        /// false.
        /// </summary>
        readonly string FFile;

        public AccountsManagerTests()
        {
            Directory.CreateDirectory(FDir);
            FFile = Path.Combine(FDir, "accounts.db");
            // Switched on for every test in this class and switched off in Dispose, so no test
            // leaves it registered.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        static IAccount AddAccount(IAccountsManager AM, string Id, string Name)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName(Name);
            AM.AddOrModifyAccount(Account);
            return Account;
        }

        /// <summary>
        /// AccountsAndAmounts alternates an IAccount and a decimal. An amount written as 125
        /// instead of 125m is a boxed int and fails the decimal cast, and an odd count runs past
        /// the end at I + 1.
        /// </summary>
        static IJournalEntry AddEntry(IAccountsManager AM, int JournalUniqueId, string Id, DateTime Date, params object[] AccountsAndAmounts)
        {
            IJournalEntry Entry = AM.NewJournalEntry();
            Entry.SetJournalUniqueId(JournalUniqueId);
            Entry.SetJournalEntryId(Id);
            ((TJournalEntry)Entry).JournalEntryOriginalId = Id;
            Entry.SetJournalEntryDate(Date);
            AM.AddOrModifyJournalEntry(Entry);
            for (int I = 0; I < AccountsAndAmounts.Length; I += 2)
            {
                ILedgerEntry Line = AM.NewLedgerEntry(Entry);
                Line.SetAccountUniqueId(((IAccount)AccountsAndAmounts[I]).UniqueId);
                Line.SetAmount((decimal)AccountsAndAmounts[I + 1]);
                AM.AddOrModifyLedgerEntry(Line);
            }
            return Entry;
        }

        [Fact]
        public void ANewDatabaseKeepsYearsAccountsAndEntriesAndGivesTheirBalances()
        {
            TAccountsManager Manager = new TAccountsManager();
            try
            {
                IAccountsManager AM = Manager;
                AM.Init(FFile, true, 1053, TAMDbType.adtSQLite);
                IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                AM.AddOrModifyFinancialYear(Year);
                IAccount Cash = AddAccount(AM, "1910", "Kassa");
                IAccount Sales = AddAccount(AM, "3010", "Försäljning");
                IJournal Journal = AM.NewJournal("A");
                AM.AddOrModifyJournal(Journal);
                AddEntry(AM, Journal.GetUniqueId(), "1", new DateTime(2024, 3, 15), Cash, 125m, Sales, -125m);

                Assert.True(File.Exists(FFile));
                // The cash line of 125 gives a closing balance of 125. The sales line of -125 is
                // reported by GetLedgerEntriesCredit as -125, keeping its sign.
                Assert.Equal(125m, (decimal)AM.GetFinancialYearBalance(Cash.UniqueId, Year.GetUniqueId()).Closing);
                Assert.Equal(-125m, (decimal)AM.GetFinancialYearBalance(Sales.UniqueId, Year.GetUniqueId()).GetLedgerEntriesCredit());
                Assert.Equal("Kassa", AM.GetAccount("1910").AccountName);
                Assert.True(AM.AnyJournalEntriesExist(Year.GetUniqueId()));
            }
            finally
            {
                Manager.Dispose();
            }
        }

        [Fact]
        public void PeriodListsAreFoundAfterAYearWithoutPeriodsWasAskedFor()
        {
            TAccountsManager Manager = new TAccountsManager();
            // A separate database object whose first argument returns the manager is needed only
            // to pass to GetPeriodList.
            AccountsDbUnit.TAccountsDatabase Db = new AccountsDbUnit.TAccountsDatabase(() => Manager, new AMNotifierUnit.TAMNotifier(), "", 1053, TAMDbType.adtSQLite);
            try
            {
                IAccountsManager AM = Manager;
                AM.Init(FFile, true, 1053, TAMDbType.adtSQLite);
                IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                AM.AddOrModifyFinancialYear(Year);
                // First an id with no year gives an empty list. The real year must still give its
                // 12 periods afterwards, so an empty result for one id must not hide the next
                // lookup.
                Assert.Equal(0, JetAmDbUnit.TWrongAccount.GetPeriodList(Db, Year.GetUniqueId() + 1).Count);
                Assert.Equal(12, JetAmDbUnit.TWrongAccount.GetPeriodList(Db, Year.GetUniqueId()).Count);
            }
            finally
            {
                // FPeriodLists is a static field, cleared here so that no other test sees what
                // this test loaded.
                JetAmDbUnit.TWrongAccount.FPeriodLists = null;
                Manager.Dispose();
            }
        }

        [Fact]
        public void MiscellaneousDataIsKeptInTheDatabaseFile()
        {
            TAccountsManager Manager = new TAccountsManager();
            Manager.Init(FFile, true, 1053, TAMDbType.adtSQLite, "", false);
            // A new file starts with an empty chart of accounts type.
            Assert.Equal("", Manager.GetChartOfAccountsType());
            Manager.SetChartOfAccountsType("BAS2024");
            Manager.SetUsedCurrency("SEK");
            // The manager is disposed before the file is opened again, so the values below must
            // come from the file itself.
            Manager.Dispose();

            TAccountsManager Reopened = new TAccountsManager();
            try
            {
                Reopened.Init(FFile, false, 1053, TAMDbType.adtSQLite, "", false);
                Assert.Equal("BAS2024", Reopened.GetChartOfAccountsType());
                Assert.Equal("SEK", Reopened.GetUsedCurrency());
            }
            finally
            {
                Reopened.Dispose();
            }
        }

        [Fact]
        public void LedgerEntriesAreListedForAnAccountIntervalAndRepeatedEntryIdsAreMadeUnique()
        {
            TAccountsManager Manager = new TAccountsManager();
            try
            {
                IAccountsManager AM = Manager;
                AM.Init(FFile, true, 1053, TAMDbType.adtSQLite);
                IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                AM.AddOrModifyFinancialYear(Year);
                IAccount Cash = AddAccount(AM, "1910", "Kassa");
                IAccount Bank = AddAccount(AM, "1930", "Bank");
                IAccount Sales = AddAccount(AM, "3010", "Försäljning");
                IJournal Journal = AM.NewJournal("A");
                AM.AddOrModifyJournal(Journal);
                AddEntry(AM, Journal.GetUniqueId(), "7", new DateTime(2024, 2, 1), Cash, 100m, Sales, -100m);
                // A second entry with id "7" in the same journal and year, so the renumbering
                // below has a repeat to resolve.
                AddEntry(AM, Journal.GetUniqueId(), "7", new DateTime(2024, 5, 1), Bank, 40m, Sales, -40m);
                AddEntry(AM, Journal.GetUniqueId(), "8", new DateTime(2024, 11, 1), Cash, 5m, Sales, -5m);

                // The interval covers 1910 and 1930 but not 3010, and the dates end in June. The
                // February cash line (100) and the May bank line (40) give 2, and the November
                // entry is left out.
                Assert.Equal(2, Manager.GetLedgerEntryListForAccountIds("1000-1919,1930", new DateTime(2024, 1, 1), new DateTime(2024, 6, 30), null).GetCount());
                Assert.Equal(0, Manager.GetLedgerEntryListForAccountIds("2000-2999", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), null).GetCount());
                // A bare "-" selects no accounts and gives an empty list instead of every account.
                Assert.Equal(0, Manager.GetLedgerEntryListForAccountIds("-", new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), null).GetCount());

                // After renumbering, one of the two "7" entries keeps "7" and the other becomes
                // "7-2", while "8" is unchanged.
                Manager.MakeJournalEntryIdsUniqueWithinJournalsWithinYears(-1);
                Assert.NotNull(AM.GetJournalEntry("A", "7", Year.GetUniqueId()));
                Assert.NotNull(AM.GetJournalEntry("A", "7-2", Year.GetUniqueId()));
                Assert.NotNull(AM.GetJournalEntry("A", "8", Year.GetUniqueId()));
            }
            finally
            {
                Manager.Dispose();
            }
        }
    }
}
