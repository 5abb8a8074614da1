/*
 * Checks the year-update routine against two SQLite ledgers built in a temporary folder: an old
 * one holding earlier years and a current one holding the year being moved. In the first case the
 * routine must return true, leave the current ledger with both years and recomputed balances,
 * restore the voucher's origin, and remove the old file. In the second case it must throw and
 * leave the old file and the year list unchanged. The constructor registers the worker-thread
 * feature mock and Dispose unregisters it. The collection attribute keeps this class from running
 * in parallel with other classes that change the same registration.
 */
using System;
using System.IO;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using UpdateAccountsManagerWithOldYearsUnit;
using Xunit;

namespace AuditApp.Tests
{
    [Collection("AccountsWorkerThreadFeature")]
    public class UpdateAccountsManagerWithOldYearsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and the
        /// fixed file names below never collide.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "upd_" + Guid.NewGuid().ToString("N"));

        public UpdateAccountsManagerWithOldYearsTests()
        {
            Directory.CreateDirectory(FDir);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // An IOException from a file that is still held open is ignored, so cleanup cannot
            // fail a test that already passed.
            try { Directory.Delete(FDir, true); } catch (IOException) { }
        }

        static IAccountsManager Open(string AFile)
        {
            IAccountsManager AM = new TAccountsManager();
            // A new database is created only when the file is missing, so an existing file keeps
            // its data.
            AM.Init(AFile, !File.Exists(AFile), 1053, TAMDbType.adtSQLite);
            return AM;
        }

        static IFinancialYear AddYear(IAccountsManager AM, int AYear)
        {
            IFinancialYear Year = AM.NewFinancialYear(new DateTime(AYear, 1, 1), new DateTime(AYear, 12, 31));
            AM.AddOrModifyFinancialYear(Year);
            return Year;
        }

        static IAccount AddAccount(IAccountsManager AM, string Id, string Name)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName(Name);
            AM.AddOrModifyAccount(Account);
            // The account is read back by its id, and ledger lines later use the UniqueId of that
            // stored account.
            return AM.GetAccount(Id);
        }

        /// <summary>
        /// Adds one balanced voucher in its own journal: the debit account gets +Amount and the
        /// credit account gets -Amount. OriginUniqueId -1 means no origin is set.
        /// </summary>
        static void AddEntry(IAccountsManager AM, string AJournalId, string Id, DateTime Date, IAccount Debit, IAccount Credit, decimal Amount, int OriginUniqueId = -1)
        {
            IJournal Journal = AM.NewJournal(AJournalId);
            AM.AddOrModifyJournal(Journal);
            IJournalEntry Entry = AM.NewJournalEntry();
            Entry.SetJournalUniqueId(Journal.GetUniqueId());
            Entry.SetJournalEntryId(Id);
            Entry.SetJournalEntryText("Sale " + Id);
            Entry.SetJournalEntryDate(Date);
            if (OriginUniqueId != -1)
                Entry.SetJournalEntryOriginUniqueId(OriginUniqueId);
            AM.AddOrModifyJournalEntry(Entry);
            // With Amount 125, cash gets +125 and sales gets -125, so the voucher sums to zero.
            foreach (var Row in new[] { Tuple.Create(Debit, Amount), Tuple.Create(Credit, -Amount) })
            {
                ILedgerEntry Line = AM.NewLedgerEntry(Entry);
                Line.SetAccountUniqueId(Row.Item1.UniqueId);
                Line.SetAmount(Row.Item2);
                Line.SetLedgerEntryDate(Date);
                AM.AddOrModifyLedgerEntry(Line);
            }
        }

        [Fact]
        public void TheCurrentYearIsMovedIntoTheOldYearsDatabaseThroughAnSieFileAndTheLedgerSwitchesToIt()
        {
            string OldFile = Path.Combine(FDir, "old.db");
            IAccountsManager Old = Open(OldFile);
            IFinancialYear Year2023 = AddYear(Old, 2023);
            AddYear(Old, 2024);
            IAccount OldCash = AddAccount(Old, "1910", "Kassa");
            IAccount OldSales = AddAccount(Old, "3010", "Försäljning");
            AddEntry(Old, "A", "1", new DateTime(2023, 6, 1), OldCash, OldSales, 40m);
            Old.CloseDB();

            IAccountsManager Current = Open(Path.Combine(FDir, "current.db"));
            IFinancialYear Year2024 = AddYear(Current, 2024);
            IAccount Cash = AddAccount(Current, "1910", "Kassa");
            IAccount Sales = AddAccount(Current, "3010", "Försäljning");
            Sales.SetAccountType(TAccountType.atIncomeStatement);
            Current.AddOrModifyAccount(Sales);
            IBalance Opening = Current.GetFinancialYearBalance(Cash.UniqueId, Year2024.GetUniqueId());
            Opening.SetOpening(1000m);
            Current.AddOrModifyBalance(Opening);
            AddEntry(Current, "B", "7", new DateTime(2024, 3, 15), Cash, Sales, 125m, Current.AddJournalEntryOriginIfNotExistsGetUniqueId("Import", "From file"));

            // The dates passed in are those of the current year, 2024, which the old database also
            // has.
            Assert.True(TUpdateAccountsManagerWithOldYears.Execute(Current, OldFile, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));

            IFinancialYearList Years = Current.GetLastXFinancialYearList(6);
            // The current ledger must now hold the 2023 year from the old database as well as
            // 2024.
            Assert.Equal(2, Years.GetCount());
            int Id2023 = -1, Id2024 = -1;
            for (int I = 0; I < Years.GetCount(); I++)
                if (((DateTime)Years.GetFinancialYear(I).GetBeginDate()).Year == 2023) Id2023 = Years.GetFinancialYear(I).GetUniqueId();
                else Id2024 = Years.GetFinancialYear(I).GetUniqueId();
            IAccount NewCash = Current.GetAccount("1910");
            // The only 2023 voucher debited 40 to cash, so its 2023 closing balance is 40.
            Assert.Equal(40m, (decimal)Current.GetFinancialYearBalance(NewCash.UniqueId, Id2023).GetClosing());
            Assert.Equal(1000m, (decimal)Current.GetFinancialYearBalance(NewCash.UniqueId, Id2024).GetOpening());
            // The opening balance of 1000 plus the 125 voucher gives 1125.
            Assert.Equal(1125m, (decimal)Current.GetFinancialYearBalance(NewCash.UniqueId, Id2024).GetClosing());
            Assert.Equal(-125m, (decimal)Current.GetFinancialYearBalance(Current.GetAccount("3010").UniqueId, Id2024).GetClosing());
            Assert.False(File.Exists(OldFile));
            // The voucher came in through the SIE file; its origin is given back to it.
            IJournalEntryQuery Query = Current.NewJournalEntryQuery();
            Query.SetFinancialYearUniqueId(Id2024);
            IJournalEntryList Entries = Current.GetJournalEntryList(Query);
            Assert.Equal(1, Entries.GetCount());
            IJournalEntryOrigin Origin = Current.GetJournalEntryOriginList(Current.NewJournalEntryOriginQuery())
                .GetJournalEntryOriginByUniqueId(Entries.GetJournalEntry(0).GetJournalEntryOriginUniqueId());
            Assert.Equal("Import", Origin.GetApplicationId());
            Current.CloseDB();
        }

        [Fact]
        public void WithoutTheCurrentYearTheUpdateStopsAndTheLedgerKeepsItsDatabase()
        {
            string OldFile = Path.Combine(FDir, "old.db");
            IAccountsManager Old = Open(OldFile);
            AddYear(Old, 2023);
            Old.CloseDB();
            IAccountsManager Current = Open(Path.Combine(FDir, "current.db"));
            // The current ledger has only 2023, so the year named by the dates is missing.
            AddYear(Current, 2023);

            // Any exception type is accepted; only its message is checked.
            Exception E = Assert.ThrowsAny<Exception>(() =>
                TUpdateAccountsManagerWithOldYears.Execute(Current, OldFile, new DateTime(2024, 1, 1), new DateTime(2024, 12, 31)));
            Assert.Contains("SaveData: Can not find year", E.Message);
            // After the failure, the old file must still exist and the current ledger must still
            // have its single year.
            Assert.True(File.Exists(OldFile));
            Assert.Equal(1, Current.GetLastXFinancialYearList(6).GetCount());
            Current.CloseDB();
        }
    }
}
