/*
 * Tests of the SIE import control, run against real documents. Each test writes SIE text to a file
 * in a temp folder, reads it into a model, and checks the model against a document whose accounts
 * database holds 2023 and 2024 with cash account 1910. The control service is found through the
 * process-wide service provider, so a test that registers its own control puts null back when it
 * ends. The constructor registers the worker-thread mock and Dispose unregisters it and deletes
 * the folder. Each test that opens an accounts database closes it in a finally block so that the
 * folder can be deleted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AMConstantsUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using ISieImportControlServiceUnit;
using ServiceProviderUnit;
using SieImportUnit;
using SieModelUnit;
using SieReaderMessagesUnit;
using SieReaderUnit;
using WeltaTix.Modules.Imports.Sie;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The SIE import control the start registers: an SIE file read into its model is checked against the document's
    /// accounts database (the year before the file's year and the file's year are stored) and its voucher series.
    /// </summary>
    public class SieImportControlTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, its own
        /// import.se and its own accounts.db.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "siecontrol" + Guid.NewGuid().ToString("N"));

        public SieImportControlTests()
        {
            Directory.CreateDirectory(Dir);
            // The mock stays registered for the whole test, including every accounts database
            // opened in it; Dispose passes false to take it out again.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
        }

        public void Dispose()
        {
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // An IOException, for example from a file in the folder that is still open, is ignored
            // so that cleanup does not fail a test that has already passed.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// Creates an account through the manager, sets its id, name and type, and stores it with
        /// AddOrModifyAccount. The account is returned so that the caller can set its balances by
        /// UniqueId.
        /// </summary>
        static IAccount AddAccount(IAccountsManager AM, string Id, string Name, TAccountType Type)
        {
            IAccount Account = AM.NewAccount();
            Account.AccountId = Id;
            Account.SetAccountName(Name);
            Account.SetAccountType(Type);
            AM.AddOrModifyAccount(Account);
            return Account;
        }

        /// <summary>
        /// Looks up the balance row keyed by the account's UniqueId and the year's unique id,
        /// overwrites its opening and closing, and writes it back. For example, cash in 2023 is set
        /// to 0 and 100.
        /// </summary>
        static void SetBalance(IAccountsManager AM, IAccount Account, IFinancialYear Year, decimal Opening, decimal Closing)
        {
            IBalance Balance = AM.GetFinancialYearBalance(Account.UniqueId, Year.GetUniqueId());
            Balance.SetOpening(Opening);
            Balance.SetClosing(Closing);
            AM.AddOrModifyBalance(Balance);
        }

        /// <summary>
        /// Every call overwrites the same import.se file, so each read sees only the text passed
        /// in. The reader's messages are discarded, and the model comes back through the ref
        /// argument.
        /// </summary>
        TSieModel ReadSie(string Text)
        {
            string FileName = Path.Combine(Dir, "import.se");
            // The UTF8Encoding(true) instance writes a byte order mark before the text.
            File.WriteAllText(FileName, Text, new UTF8Encoding(true));
            TSieReader Reader = new TSieReader();
            Reader.SieFileName = FileName;
            TSieModel Model = null;
            TSieReaderMessages Messages;
            Reader.Read(ref Model, out Messages);
            return Model;
        }

        /// <summary>A document of the years 2024 (current) and 2023, its accounts database holding both and the cash account 1910 closing both with 100.</summary>
        TAuditStorageUnit CashDocument(out IAccountsManager AM)
        {
            TAuditStorageUnit Document = new TAuditStorageUnit();
            // The document's own year list gets 2024 first and then 2023; the accounts database
            // below gets its years in the opposite order.
            Document.FinancialYears.AddFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            Document.FinancialYears.AddFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            AM = Document.AccountsManager;
            // The database is a SQLite file in the test's folder. The remaining arguments are
            // passed exactly as written.
            AM.Init(Path.Combine(Dir, "accounts.db"), true, 1053, TAMDbType.adtSQLite);
            IFinancialYear Year2023 = AM.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            AM.AddOrModifyFinancialYear(Year2023);
            IFinancialYear Year2024 = AM.NewFinancialYear(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
            AM.AddOrModifyFinancialYear(Year2024);
            IAccount Cash = AddAccount(AM, "1910", "Kassa", TAccountType.atBalanceSheet);
            SetBalance(AM, Cash, Year2023, 0m, 100m);
            // The 2024 opening of 100 equals the 2023 closing of 100, so the cash account shows no
            // opening difference on its own. Only what a file adds can cause one.
            SetBalance(AM, Cash, Year2024, 100m, 100m);
            return Document;
        }

        [Fact]
        public void TheRegisteredControlListsTheFilesDuplicateVoucherAndItsAccountTheAccountsDatabaseDoesNotKnow()
        {
            // as App.OnStartup registers it
            TServiceProvider.GetInstance().RegisterServices<ISieImportControlService>(new SieImportControl());
            // The provider returns the instance registered just above. That registration stays in
            // the provider after this test ends, until another test replaces it.
            ISieImportControlService Control = TServiceProvider.GetInstance().GetServices<ISieImportControlService>();

            // the document: its years 2024 (current) and 2023, its accounts database holding both
            TAuditStorageUnit Document = CashDocument(out IAccountsManager AM);
            // The finally block closes the database so that Dispose can delete accounts.db.
            try
            {
                // With 3010 in the database, 4010 is the only account in the file that the
                // database does not know.
                AddAccount(AM, "3010", "Forsaljning", TAccountType.atIncomeStatement);

                // voucher A 1 twice; the opening balance of 4010, which the chart of accounts lacks
                TSieModel Model = ReadSie(
                    "#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20240101 20241231\r\n#RAR -1 20230101 20231231\r\n" +
                    "#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n#KONTO 3010 \"Forsaljning\"\r\n#KTYP 3010 I\r\n" +
                    "#IB 0 1910 100.00\r\n#IB 0 4010 500.00\r\n" +
                    "#VER A 1 20240105 \"Forsaljning\"\r\n{\r\n#TRANS 1910 {} 200.00\r\n#TRANS 3010 {} -200.00\r\n}\r\n" +
                    "#VER A 1 20240106 \"Forsaljning igen\"\r\n{\r\n#TRANS 1910 {} 50.00\r\n#TRANS 3010 {} -50.00\r\n}\r\n" +
                    "#VER A 2 20240107 \"Forsaljning\"\r\n{\r\n#TRANS 1910 {} 10.00\r\n#TRANS 3010 {} -10.00\r\n}\r\n");

                // The year id is UniqueId2 of the year that the model's
                // FinancialYearCollection.GetLastFinancialYear returns.
                List<IJournalImportInfo> Journals = Control.GetJournalInfoList(Model, Model.FinancialYearCollection.GetLastFinancialYear().UniqueId2);
                IJournalImportInfo Journal = Assert.Single(Journals);
                Assert.Equal("A", Journal.JournalId);
                // Voucher A 1 appears twice in the file, so its id is reported once as a
                // duplicate. Ids 1 and 2 leave no gap, which is why no voucher is missing.
                Assert.Equal(new[] { "1" }, Journal.DoubbleJournalEntryIds);
                Assert.Empty(Journal.MissingJournalEntryIds);
                // Both copies of A 1 are counted, so there are 3 entries. The debit sum is the
                // positive rows: 200 + 50 + 10 = 260.
                Assert.Equal(3, Journal.NoOfJournalEntries);
                Assert.Equal(260.0, Journal.SumDebit);

                List<TSieImportError> Errors = new List<TSieImportError>();
                // The check returns false because it found an error. Cash 1910 opens at 100, which
                // matches the 2023 closing of 100, so it raises none.
                Assert.False(Control.CheckSieFileAndAccountsManagerBalances(Errors, Document, Model));
                // 4010 opens at 500 in the file but has no row in the database, so its closing for
                // the year before is taken as 0. The error gives that year's range as a date
                // string.
                SieOpeningDiffFinacialYearError Unknown = Assert.IsType<SieOpeningDiffFinacialYearError>(Assert.Single(Errors));
                Assert.Equal("4010", Unknown.Account);
                Assert.Equal(0m, Unknown.ClosingBalanceAmount);
                Assert.Equal(500m, Unknown.OpeningBalanceAmount);
                Assert.Equal("2023-01-01 - 2023-12-31", Unknown.ClosingBalanceDate);
                // The static mapping from error class to dialog tab places this error on the
                // opening-difference tab.
                Assert.Equal(TSieImportControlTabIndex.OpeningDifferenceTab, SieImportControl.GetSieImportControlTabIndexFromClass(Unknown));
            }
            finally
            {
                AM.CloseDB();
            }
        }

        [Fact]
        public void AFileOfAYearBeforeTheDocumentsYearsIsCheckedAgainstThemWithoutFailing()
        {
            TAuditStorageUnit Document = CashDocument(out IAccountsManager AM);
            try
            {
                // 2022: a year the document (2024, 2023) does not hold, before its first
                TSieModel Model = ReadSie("#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20220101 20221231\r\n#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n#UB 0 1910 100.00\r\n");
                List<TSieImportError> Errors = new List<TSieImportError>();
                // The file's only year is 2022, which the document does not hold. The check still
                // returns true and reports nothing.
                Assert.True(new SieImportControl().CheckSieFileAndAccountsManagerBalances(Errors, Document, Model));
                Assert.Empty(Errors);
            }
            finally
            {
                AM.CloseDB();
            }
        }

        [Fact]
        public void AnAccountOnlyInTheFileWithZeroAmountsFailsNoClosingCheck()
        {
            TAuditStorageUnit Document = CashDocument(out IAccountsManager AM);
            try
            {
                // 2024 opens with the 100 that the 2023 file closes with; 1920 is only in the file, closing with 0
                SetBalance(AM, AM.GetAccount("1910"), AM.GetLastXFinancialYearList(1)[0], 100m, 120m);
                TSieModel Model = ReadSie("#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20230101 20231231\r\n#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n" +
                    "#KONTO 1920 \"Bank\"\r\n#KTYP 1920 T\r\n#UB 0 1910 100.00\r\n#UB 0 1920 0.00\r\n");
                List<TSieImportError> Errors = new List<TSieImportError>();
                // 1920 exists only in the file, and its closing is 0, so it causes no difference
                // and the check passes.
                Assert.True(new SieImportControl().CheckSieFileAndAccountsManagerBalances(Errors, Document, Model));
                Assert.Empty(Errors);
            }
            finally
            {
                AM.CloseDB();
            }
        }

        /// <summary>The start's control with its dialogs answered (their WPF does not run here): the checks are SieImportControl's.</summary>
        class AnsweredControl : ISieImportControlService
        {
            /// <summary>
            /// Every check is passed on to this real control. Only the two dialog methods below are
            /// answered here.
            /// </summary>
            readonly SieImportControl Control = new SieImportControl();
            /// <summary>
            /// This is what ShowSieImportControlDialog returns in place of the user's choice. It is
            /// false by default, so an import stops unless a test sets it to true.
            /// </summary>
            public bool Answer;
            /// <summary>
            /// Asked holds a copy of the errors passed to the control dialog. Informed keeps the
            /// very list passed to the info dialog, which a later assertion compares by reference.
            /// </summary>
            public List<TSieImportError> Asked, Informed;
            public void MoveErrorToTotal(List<TSieImportError> E, List<TSieImportError> T) => Control.MoveErrorToTotal(E, T);
            public bool CheckSieModelBalance(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M) => Control.CheckSieModelBalance(T, A, M);
            public bool CheckSIEModelKTYP(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M) => Control.CheckSIEModelKTYP(T, A, M);
            public void CheckBalanceError(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M) => Control.CheckBalanceError(T, A, M);
            public bool CheckSieFileAndAccountsManagerBalances(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M) => Control.CheckSieFileAndAccountsManagerBalances(T, A, M);
            public void CheckDuplicateVouchers(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M, TDateTime B, TDateTime E) => Control.CheckDuplicateVouchers(T, A, M, B, E);
            public bool CheckJournalEntriesBalances(List<TSieImportError> T, TBaseAppStorageUnit A, TSieModel M) => Control.CheckJournalEntriesBalances(T, A, M);
            /// <summary>
            /// The list is copied when the dialog is called, so Asked keeps the errors as they were
            /// at that moment.
            /// </summary>
            public bool ShowSieImportControlDialog(List<TSieImportError> E, TBaseAppStorageUnit A, string F, bool C, TSieImportControlTabIndex S) { Asked = new List<TSieImportError>(E); return Answer; }
            public List<IJournalImportInfo> GetJournalInfoList(TSieModel M, int Y) => Control.GetJournalInfoList(M, Y);
            public void ShowImportInfoDlg(TBaseAppStorageUnit A, List<TSieImportError> E, string F, List<IJournalImportInfo> V) { Informed = E; }
            public IImportHistory NewImportHistory() => Control.NewImportHistory();
            public IJournalImportInfo NewJournalImportInfo(string J) => Control.NewJournalImportInfo(J);
        }

        /// <summary>
        /// The seven tabs in a fixed order, so an index into this array matches the dialog's
        /// Selected value: 4 is the duplicate vouchers tab and 6 is the unbalanced vouchers tab.
        /// </summary>
        static TabInfo[] Tabs(SieImportControlViewModel Dialog)
        {
            return new[] { Dialog.SieOpeningTestInfo, Dialog.SieClosingTestInfo, Dialog.SieFileYearTestInfo, Dialog.SieKTYPInfo, Dialog.DuplicatedVouchersInfo, Dialog.IncorrectBalanceInfo, Dialog.SieFileJournalEntryNotBalancedTestInfo };
        }

        /// <summary>The control's dialog (its view model as SieImportControlDlg.ShowDlg makes it): a tab a kind of error with its rows, the requested or first tab with rows selected, one kind alone shown without tabs; import and cancel, or only close.</summary>
        [Fact]
        public void TheControlsDialogShowsATabAKindOfErrorWithItsRows_OneKindAloneWithoutTabs()
        {
            // as the checks make them: a voucher twice (A 1), a voucher whose rows do not balance (A 2), accounts that do not sum to zero
            DuplicateJournalEntryError Duplicate = new DuplicateJournalEntryError("A", "1", "Forsaljning igen", new DateTime(2024, 1, 6));
            JournalEntryNotBalancedError NotBalanced = new JournalEntryNotBalancedError("A2 Hyra", 100m, 90m, 10m);
            SieBalanceImportError Balance = new SieBalanceImportError(10m, "2024-01-01 - 2024-12-31");

            // the duplicate vouchers, found after the transfer: only closing; the one list without tabs
            SieImportControlViewModel Dialog = new SieImportControlViewModel(null, new List<TSieImportError> { Duplicate }, "import.se", true, TSieImportControlTabIndex.None);
            Assert.Equal(WeltaTix.Properties.Resources.SieImportControlView_Title, Dialog.Title);
            Assert.All(Tabs(Dialog), T => Assert.False(T.Visible));
            Assert.Equal(4, Dialog.Selected);
            Assert.Same(Duplicate, Assert.Single(Dialog.DuplicatedVouchersInfo.Source));
            // The entry date is formatted from the DateTime as year-month-day.
            Assert.Equal("2024-01-06", Duplicate.JournalEntryDate);
            Assert.False(Dialog.CancelButtonVisible);
            Assert.Equal(WeltaTix.Properties.Resources.SieImportControlView_Close, Dialog.OkButtonCaption);

            // several kinds before the transfer, the unbalanced vouchers' tab asked for: import or cancel
            Dialog = new SieImportControlViewModel(null, new List<TSieImportError> { NotBalanced, Duplicate, Balance }, "import.se", false, TSieImportControlTabIndex.IntradaysSummaError);
            Assert.Equal(new[] { false, false, false, false, true, true, true }, Tabs(Dialog).Select(T => T.Visible));
            Assert.Equal(6, Dialog.Selected);
            Assert.Same(NotBalanced, Assert.Single(Dialog.SieFileJournalEntryNotBalancedTestInfo.Source));
            Assert.Same(Balance, Assert.Single(Dialog.IncorrectBalanceInfo.Source));
            Assert.True(Dialog.CancelButtonVisible);
            Assert.Equal(WeltaTix.Properties.Resources.SieImportControlView_Import, Dialog.OkButtonCaption);
        }

        /// <summary>The import history's control: an import a row (its date and file), and the selected import's tests over what its checks found.</summary>
        [Fact]
        public void TheImportHistoryListsEachImport_TheSelectedOnesTestsFailOnTheErrorsOfTheirKind()
        {
            // One import with two errors: an account difference between years, and a voucher whose
            // rows do not balance.
            ImportHistory Import = new ImportHistory { FileName = "import.se", ImportDate = new DateTime(2024, 3, 1) };
            SieDiffAccountError YearDiff = new SieDiffAccountError("Kassa", "1910", 100m, 150m, "2023-12-31", "2024-01-01");
            Import.Errors.Add(YearDiff);
            Import.Errors.Add(new JournalEntryNotBalancedError("A2 Hyra", 100m, 90m, 10m));

            ImportHistoryViewModel History = new ImportHistoryViewModel(null, new List<IImportHistory> { Import });
            ImportInfoViewModel Row = Assert.Single(History.Imports);
            // Each row shows its import date, formatted as year-month-day, followed by the file
            // name.
            Assert.Equal("2024-03-01 import.se", Row.ToString());
            History.SelectedImportHistory = Row;
            // the default tests: the year's accounts, the account types, the balance, the vouchers' balance
            Assert.Equal(new[] { false, true, true, false }, History.SelectedImportHistory.TestResults.Select(R => R.Passed));
            // The failed test's Trace is the error object itself, not a copy.
            Assert.Same(YearDiff, History.SelectedImportHistory.TestResults[0].Trace);
        }

        [Fact]
        public void TheSieImportAsksTheRegisteredControlAndStopsWhenItsDialogIsCancelled()
        {
            AnsweredControl Control = new AnsweredControl();
            // TSieFileReader.Import looks up the control through the provider, so it reaches this
            // instance and its dialog answers.
            TServiceProvider.GetInstance().RegisterServices<ISieImportControlService>(Control);
            TAuditStorageUnit Document = CashDocument(out IAccountsManager AM);
            try
            {
                // the file opens 2024 with 150 where last year closed with 100
                string FileName = Path.Combine(Dir, "import.se");
                File.WriteAllText(FileName,
                    "#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20240101 20241231\r\n#RAR -1 20230101 20231231\r\n" +
                    "#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n#KONTO 3010 \"Forsaljning\"\r\n#KTYP 3010 I\r\n#IB 0 1910 150.00\r\n" +
                    "#VER A 1 20240105 \"Forsaljning\"\r\n{\r\n#TRANS 1910 {} 200.00\r\n#TRANS 3010 {} -200.00\r\n}\r\n", new UTF8Encoding(true));

                // The file opens 1910 at 150 against the 2023 closing of 100. The dialog is asked
                // exactly once and answers false, so Import returns false.
                Assert.False(TSieFileReader.Import(Document, TSieImportType.sitDefault, FileName, false));
                Assert.Equal("1910", Assert.IsType<SieOpeningDiffFinacialYearError>(Assert.Single(Control.Asked)).Account);
                // Nothing has been transferred: 3010 is not in the database, and no import has
                // been added to the history.
                Assert.Null(AM.GetAccount("3010"));
                Assert.Empty(Document.AuditManager.InsertImportControlModel().ImportHistory);

                // answered "import": transferred, and the import with what its checks found is in the history
                Control.Answer = true;
                // The same file is imported again, this time with the answer "import".
                Assert.True(TSieFileReader.Import(Document, TSieImportType.sitDefault, FileName, false));
                Assert.NotNull(AM.GetAccount("3010"));
                IImportHistory History = Assert.Single(Document.AuditManager.InsertImportControlModel().ImportHistory);
                Assert.Contains(History.Errors, E => E is SieOpeningDiffFinacialYearError);
                // The history keeps the same error objects that the info dialog was given.
                Assert.Same(Control.Informed[0], History.Errors[0]);
                Assert.Equal("A", Assert.Single(History.JournalInfos).JournalId);
            }
            finally
            {
                // Registering null removes this control, so later tests cannot reach it or its
                // answers.
                TServiceProvider.GetInstance().RegisterServices<ISieImportControlService>(null);
                AM.CloseDB();
            }
        }

        [Fact]
        public void TheSieFileTheUserPicksIsImportedIntoTheOpenDocument_ItsBalancesInTheDocumentsAccounts()
        {
            // Messages are answered by the answer class of the command jobs tests. It is reset to
            // null at the end of the test.
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(new CommandJobsTests.TAnswers());
            AnsweredControl Control = new AnsweredControl { Answer = true };
            TServiceProvider.GetInstance().RegisterServices<ISieImportControlService>(Control);
            AuditAppUnit.AuditApp App = new AuditAppUnit.AuditApp();
            // The application object is stored in its static field before Init is called. Cleanup
            // clears that field and NewMainForm again.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            try
            {
                Assert.True(App.NewAppDocument());
                string FileName = Path.Combine(Dir, "bokslut.se");
                File.WriteAllText(FileName,
                    "#FLAGGA 0\r\n#SIETYP 4\r\n#RAR 0 20240101 20241231\r\n" +
                    "#KONTO 1910 \"Kassa\"\r\n#KTYP 1910 T\r\n#KONTO 2081 \"Aktiekapital\"\r\n#KTYP 2081 S\r\n#KONTO 3010 \"Forsaljning\"\r\n#KTYP 3010 I\r\n" +
                    "#IB 0 1910 100.00\r\n#IB 0 2081 -100.00\r\n#UB 0 1910 300.00\r\n#UB 0 2081 -100.00\r\n#RES 0 3010 -200.00\r\n" +
                    "#VER A 1 20240105 \"Forsaljning\"\r\n{\r\n#TRANS 1910 {} 200.00\r\n#TRANS 3010 {} -200.00\r\n}\r\n", new UTF8Encoding(true));

                // as the Document menu's SIE import (AuditContentViewModel.ImportSie) imports the file picked in its dialog
                Assert.True(TSieFileReader.Import(App.ActiveStorageUnit, TSieImportType.sitDefault, FileName, false));

                IAccountsManager AM = App.ActiveStorageUnit.AccountsManager;
                // The document's single year is the one the file brought in, ending 2024-12-31.
                IFinancialYear Year = AM.GetLastXFinancialYearList(1)[0];
                Assert.Equal(new DateTime(2024, 12, 31), (DateTime)Year.GetEndDate());
                IBalance Cash = AM.GetFinancialYearBalance(AM.GetAccount("1910").UniqueId, Year.GetUniqueId());
                Assert.Equal(100m, (decimal)Cash.GetOpening());
                // Cash takes its opening of 100 from #IB and its closing of 300 from #UB.
                Assert.Equal(300m, (decimal)Cash.GetClosing());
                // The income account 3010 gets its closing of -200 from #RES.
                Assert.Equal(-200m, (decimal)AM.GetFinancialYearBalance(AM.GetAccount("3010").UniqueId, Year.GetUniqueId()).GetClosing());
                Assert.Equal("A", Assert.Single(Assert.Single(App.ActiveStorageUnit.AuditManager.InsertImportControlModel().ImportHistory).JournalInfos).JournalId);
            }
            finally
            {
                App.Free();
                AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
                AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
                TServiceProvider.GetInstance().RegisterServices<ISieImportControlService>(null);
                CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
            }
        }
    }
}
