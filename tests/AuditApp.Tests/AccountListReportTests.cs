/*
 * Builds a real accounts manager over a fresh SQLite file, with the worker-thread feature mock
 * registered in Unity first. The data is one 2024 year, four accounts and three vouchers in
 * journal A, each balanced against sales account 3010. One test walks the account list report for
 * the year. The other fills the account group frame and the ledger entry frame of cash account
 * 1910 from the same data. Dispose closes the database before unregistering the mock and deleting
 * the directory.
 */
using System;
using System.IO;
using System.Linq;
using AccountGroupFrameUnit;
using AccountLedgerEntryFrameUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AMJournalEntryUnit;
using Borland.Delphi;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// What the accounts database lists account by account: the account list report's ledger entries (through the
    /// accounts manager) and the frames of an account group and of an account's ledger entries.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class AccountListReportTests : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), "accountlist" + Guid.NewGuid().ToString("N"));
        readonly TAccountsManager Manager;
        readonly IAccountsManager AM;
        readonly IFinancialYear Year;
        readonly IAccount Cash, Bank, Sales, Unused;

        public AccountListReportTests()
        {
            Directory.CreateDirectory(Dir);
            // The mock must be registered before the manager is created and initialised. Dispose
            // removes it again so it does not leak into other tests.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            Manager = new TAccountsManager();
            AM = Manager;
            AM.Init(Path.Combine(Dir, "accounts.db"), true, 1053, TAMDbType.adtSQLite);
            Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AM.AddOrModifyFinancialYear(Year);
            // Sales is created first, yet it comes last in the report, so the report orders
            // accounts by account number and not by creation.
            Sales = AddAccount("3010");
            Cash = AddAccount("1910");
            Bank = AddAccount("1930");
            // Account 2440 gets no ledger entries. It appears in the group frame only when that
            // frame is not limited to accounts with entries.
            Unused = AddAccount("2440");
            IJournal Journal = AM.NewJournal("A");
            AM.AddOrModifyJournal(Journal);
            // Voucher 2 (March 1) is saved before voucher 1 (February 1), so the report's date
            // order is not just insertion order.
            AddEntry(Journal, "2", new DateTime(2024, 3, 1), Bank, 70m);
            AddEntry(Journal, "1", new DateTime(2024, 2, 1), Cash, 100m);
            AddEntry(Journal, "3", new DateTime(2024, 4, 1), Cash, -30m);
        }

        public void Dispose()
        {
            AM.CloseDB();
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        IAccount AddAccount(string Id)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName("Konto " + Id);
            AM.AddOrModifyAccount(Account);
            return Account;
        }

        /// <summary>
        /// The journal entry is saved before its ledger lines. Each voucher has two lines, Amount
        /// on the given account and -Amount on Sales, so every voucher balances to zero.
        /// </summary>
        void AddEntry(IJournal Journal, string Id, DateTime Date, IAccount Account, decimal Amount)
        {
            IJournalEntry Entry = AM.NewJournalEntry();
            Entry.SetJournalUniqueId(Journal.GetUniqueId());
            Entry.SetJournalEntryId(Id);
            ((TJournalEntry)Entry).JournalEntryOriginalId = Id;
            Entry.SetJournalEntryDate(Date);
            AM.AddOrModifyJournalEntry(Entry);
            foreach (var Row in new[] { Tuple.Create(Account, Amount), Tuple.Create(Sales, -Amount) })
            {
                ILedgerEntry Line = AM.NewLedgerEntry(Entry);
                Line.SetAccountUniqueId(Row.Item1.UniqueId);
                Line.SetAmount(Row.Item2);
                Line.SetLedgerEntryDate(Date);
                AM.AddOrModifyLedgerEntry(Line);
            }
        }

        [Fact]
        public void TheReportGivesTheLedgerEntriesAccountByAccountInDateOrderWithTheirVouchers()
        {
            IAccountListReportQuery Query = Manager.NewAccountListReportQuery();
            Query.SetFinancialYearUniqueId(Year.GetUniqueId());
            IAccountListReport Report = Manager.GetAccountListReport(Query);
            IJournal Journal;
            IJournalEntry Entry;
            var Read = new System.Collections.Generic.List<string>();
            // GetNextLedgerEntry hands back the line's journal and journal entry through out
            // parameters and returns null once the report is exhausted, which ends the loop.
            for (ILedgerEntry Line = Report.GetNextLedgerEntry(out Journal, out Entry); Line != null; Line = Report.GetNextLedgerEntry(out Journal, out Entry))
                Read.Add(Line.GetAccountUniqueId() + " " + Journal.GetJournalId() + Entry.GetJournalEntryId() + " " + (decimal)Line.GetAmount());
            // The expected order is Cash (1910), Bank (1930), Sales (3010). Within an account,
            // lines run by date: A1 on February 1 before A3 on April 1. Sales carries the negated
            // amounts: -100, -70 and +30.
            Assert.Equal(new[] { Cash.UniqueId + " A1 100", Cash.UniqueId + " A3 -30", Bank.UniqueId + " A2 70",
                Sales.UniqueId + " A1 -100", Sales.UniqueId + " A2 -70", Sales.UniqueId + " A3 30" }, Read);
        }

        static string[] Lines(Borland.Vcl.TStrings Items)
        {
            // Copies the TStrings items by index into an array so that xUnit can compare whole
            // lists.
            return Enumerable.Range(0, Items.Count).Select(I => Items.get_Strings(I)).ToArray();
        }

        [Fact]
        public void TheFramesListTheAccountsWithLedgerEntriesAndAnAccountsEntriesWithTheirSums()
        {
            TAccountGroupFrame Group = new TAccountGroupFrame(null);
            // With true, only accounts that have ledger entries are listed, so 2440 is missing.
            // Each item is the account id, two spaces, then the name.
            Group.AddAccounts(AM, false, true);
            Assert.Equal(new[] { "1910  Konto 1910", "1930  Konto 1930", "3010  Konto 3010" }, Lines(Group.AccountsListBox.Items));
            // With false, the unused account 2440 is listed as well.
            Group.AddAccounts(AM, false, false);
            Assert.Contains("2440  Konto 2440", Lines(Group.AccountsListBox.Items));

            TAccountLedgerEntryFrame Entries = new TAccountLedgerEntryFrame(null);
            Entries.AccountUniqueId = Cash.UniqueId;
            Entries.FinancialYearUniqueId = Year.GetUniqueId();
            Currency Debit, Credit, Change;
            // GetData fills the list box with Cash's lines for the year and returns the sums
            // through the out parameters.
            Entries.GetData(AM, out Debit, out Credit, out Change);
            Assert.Equal(2, Entries.LedgerEntriesListBox.Items.Count);
            Assert.StartsWith("2024-02-01  1", Entries.LedgerEntriesListBox.Items.get_Strings(0));
            Assert.Equal(100m, (decimal)Debit);
            Assert.Equal(-30m, (decimal)Credit);
            // Debits 100, credits -30 (credits stay negative), and the change is 100 - 30 = 70.
            Assert.Equal(70m, (decimal)Change);
        }
    }
}
