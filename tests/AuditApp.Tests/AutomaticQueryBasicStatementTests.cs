/*
 * These tests build an SQLite accounts database in a fresh temporary folder: accounts, an opening
 * balance, and two-line journal entries. They add a balance sheet with one row marked as cash and
 * run the automatic basic-statement page over it. The mock worker feature is registered for each
 * test and removed in Dispose, and the tests share a collection so they do not run in parallel
 * with others that use that feature. The page is expected to report only cash-row accounts whose
 * running balance fell below zero, with how often this happened and the lowest point.
 */
using System;
using System.IO;
using AccountRows;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AMJournalEntryUnit;
using AuditStorageUnit;
using AutomaticQueryBasicStatementUnit;
using CustomVisualRows;
using MainAccountListUnit;
using TransactionAnalysisTypes;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The automatic basic-statement query of cash accounts that have had a deficit, over the document's accounts database
    /// and its balance sheet's row marked as cash.
    /// </summary>
    [Collection("AccountsWorkerThreadFeature")]
    public class AutomaticQueryBasicStatementTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "autoquery" + Guid.NewGuid().ToString("N"));

        public AutomaticQueryBasicStatementTests()
        {
            Directory.CreateDirectory(Dir);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // An IOException during cleanup is ignored, so a leftover file does not fail the test.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        static IAccount AddAccount(IAccountsManager AM, string Id)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName("Konto " + Id);
            AM.AddOrModifyAccount(Account);
            return Account;
        }

        /// <summary>
        /// Each entry gets two ledger lines, Amount on Account and -Amount on Contra, so every
        /// entry sums to zero.
        /// </summary>
        static void AddEntry(IAccountsManager AM, IJournal Journal, string Id, DateTime Date, IAccount Account, decimal Amount, IAccount Contra)
        {
            IJournalEntry Entry = AM.NewJournalEntry();
            Entry.SetJournalUniqueId(Journal.GetUniqueId());
            Entry.SetJournalEntryId(Id);
            ((TJournalEntry)Entry).JournalEntryOriginalId = Id;
            Entry.SetJournalEntryDate(Date);
            AM.AddOrModifyJournalEntry(Entry);
            foreach (var Row in new[] { Tuple.Create(Account, Amount), Tuple.Create(Contra, -Amount) })
            {
                ILedgerEntry Line = AM.NewLedgerEntry(Entry);
                Line.SetAccountUniqueId(Row.Item1.UniqueId);
                Line.SetAmount(Row.Item2);
                AM.AddOrModifyLedgerEntry(Line);
            }
        }

        [Fact]
        public void TheCashAccountWhoseBalanceWentBelowZeroIsFoundAndTheOthersAreNot()
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            IAccountsManager AM = Document.AccountsManager;
            AM.Init(Path.Combine(Dir, "accounts.db"), true, 1053, TAMDbType.adtSQLite);
            try
            {
                IFinancialYear Year = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                AM.AddOrModifyFinancialYear(Year);
                IAccount Cash = AddAccount(AM, "1910"), Till = AddAccount(AM, "1920"), Bank = AddAccount(AM, "1930"), Sales = AddAccount(AM, "3010");
                IBalance Opening = AM.GetFinancialYearBalance(Cash.UniqueId, Year.GetUniqueId());
                Opening.SetOpening(100m);
                AM.AddOrModifyBalance(Opening);
                IJournal Journal = AM.NewJournal("A");
                AM.AddOrModifyJournal(Journal);
                // 1910: 100, -50 on 1 Feb, 50 on 5 Feb, -30 on 1 Mar; 1920 never below zero; 1930 below zero but no cash account
                AddEntry(AM, Journal, "1", new DateTime(2024, 2, 1), Cash, -150m, Sales);
                AddEntry(AM, Journal, "2", new DateTime(2024, 2, 1), Till, 200m, Sales);
                AddEntry(AM, Journal, "3", new DateTime(2024, 2, 5), Cash, 100m, Sales);
                AddEntry(AM, Journal, "4", new DateTime(2024, 2, 10), Till, -100m, Sales);
                AddEntry(AM, Journal, "5", new DateTime(2024, 3, 1), Cash, -80m, Sales);
                AddEntry(AM, Journal, "6", new DateTime(2024, 3, 1), Bank, -500m, Sales);

                TDataRowManager BalanceSheet = new TDataRowManager(new TMainAccountList(AM), null);
                TDataRow CashRow = new TDataRow(BalanceSheet);
                // The interval covers 1910 and 1920, and only this row carries the cash mark; 1930
                // sits in an unmarked row, so its negative balance does not count.
                CashRow.AddAccountInterval("1910-1920");
                CashRow.RowAttributes.Add(new TMarkedRowAttribute(TMarkedRowType.mrCash));
                new TDataRow(BalanceSheet).AddAccountInterval("1930");

                TAutomaticBasicPrnPage Page = new TAutomaticBasicPrnPage(null, Document.TaQueryManager, default(TaStatementUnit.TTaStatementExecuteOptions), "", "");
                // The row manager is assigned before FillDataFromDB, so the fill reads the cash
                // row from this balance sheet.
                Page.FBalanceSheetRowManager = new TCustomVisualRowManager(BalanceSheet);
                Page.FillDataFromDB();

                // Assert.Single fails unless exactly one account is reported.
                TCashAccountThatHaveHadADeficit Deficit = Assert.Single(Page.GetCashAccountsThatHaveHadADeficit());
                Assert.Equal("1910", Deficit.AccountId);
                Assert.Equal(2, Deficit.NumberOfTimesBalanceHasBeenNegative);
                Assert.Equal(-50m, (decimal)Deficit.MaxNegativeBalance);
                Assert.Equal(new DateTime(2024, 2, 1), (DateTime)Deficit.DateForMaxNegativeBalance);
            }
            finally
            {
                // The database is closed even when an assertion fails.
                AM.CloseDB();
            }
        }
    }
}
