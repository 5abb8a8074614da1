/*
 * Drives the main window's Files-menu actions (close, save, save as template, reopen from the
 * recent files, new financial year) by calling the AuditApp methods those menu commands call, each
 * test on a fresh document. The constructor points XDG_CONFIG_HOME and the templates path into a
 * per-test temporary folder. It registers the scripted answers and the accounts-manager mock,
 * hands a recent-files list to the units, and starts the app with a new document named inside that
 * folder. The settings, message interface, registrations and MruList are process-wide, so Dispose
 * resets them and deletes the folder; otherwise one test's state would carry into the next. Each
 * test then checks files on disk, MruList and the document's state.
 */
using System;
using System.IO;
using System.Linq;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AuditAppUnit;
using AuditStorageUnit;
using Cyvevia.Storage.Mru;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using DelphiMruListUnit;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The main window's Files menu on the AuditApp the start makes: each step is the application object's call its menu
    /// command makes (the commands are WPF commands, which do not load under Mono); the user's answers come through the
    /// registered message interface.
    /// </summary>
    public class FilesMenuTests : IDisposable
    {
        /// <summary>
        /// Set as the message interface in the constructor, so the Answer a test stores is what the
        /// application's questions get back.
        /// </summary>
        readonly CommandJobsTests.TAnswers Answers = new CommandJobsTests.TAnswers();
        /// <summary>
        /// A fresh folder for each test instance. The "N" format gives 32 hex digits without
        /// hyphens, so repeated or parallel runs never share files.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "filesmenu_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so Dispose can put the variable back; it is null when it was unset, and setting
        /// null removes it again.
        /// </summary>
        readonly string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly AuditApp App;

        public FilesMenuTests()
        {
            // the settings and the recent-files list go to the test's folder, not the user's
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            // The templates path lies inside the test folder, but only Dir itself is created here.
            // The template test's file appearing under Templates therefore shows the save creates
            // that folder.
            TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", Path.Combine(Dir, "Templates"), false);
            TMEPMessages.SetInterface(Answers);
            // Paired with RegisterInUnity(false) in Dispose.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            NavigationViewInterface.TNavigationViewServices.NavigationView = new WeltaTix.ViewModel.NavigationViewModel();
            // as App.init(): the recent-files list handed to the units, the application object made and started
            TMruListHandler.Init(new DelphiMruList());
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            // Every test starts from this document; if NewAppDocument fails, ActiveStorageUnit
            // would be missing for all of them.
            Assert.True(App.NewAppDocument());
            // Only the name is set and nothing is written, so File.Exists(FileName) stays false
            // until a test saves.
            App.ActiveStorageUnit.FileName = Path.Combine(Dir, "Bolaget.wka");
        }

        public void Dispose()
        {
            // The recent-files list is process-wide; it is detached and emptied so the next test
            // starts with none.
            TMruListHandler.Init(null);
            MruList.Instance.Clear();
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            TMEPMessages.SetInterface(null);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            // Only IOException is swallowed, so a file still held open does not fail the test;
            // other exceptions still propagate.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        /// <summary>
        /// The same path the constructor gave the document.
        /// </summary>
        string FileName { get { return Path.Combine(Dir, "Bolaget.wka"); } }

        /// <summary>
        /// Each row gives the answer to the save question and the expected outcome. amrYes saves
        /// and closes, and amrNo closes without a file. mrCancel makes OkToDeleteAll false, so
        /// DeleteAll is skipped and the document stays open.
        /// </summary>
        [Theory]
        [InlineData(TAskMsgResult.amrYes, true, true)]
        [InlineData(TAskMsgResult.amrNo, false, true)]
        [InlineData(TAskMsgResult.mrCancel, false, false)]
        public void CloseAsksWhetherToSaveAChangedDocumentYesSavesNoDropsCancelKeepsIt(TAskMsgResult Answer, bool Saved, bool Closed)
        {
            Answers.Answer = Answer;
            // the Files menu's close (the window's closing asks the same before Shutdown)
            if (App.OkToDeleteAll())
                App.DeleteAll(true);
            // The constructor wrote nothing, so the file exists only when the close saved it.
            Assert.Equal(Saved, File.Exists(FileName));
            Assert.Equal(Closed, App.ActiveStorageUnit == null);
            // The start page shows exactly when no document is left open.
            Assert.Equal(Closed, App.ShowStartPage);
        }

        [Fact]
        public void SaveAsTemplateWritesACopyIntoTheTemplatesFolderAndTheNextSaveTheUsersFile()
        {
            string Template = Path.Combine(Dir, "Templates", "Bolaget.wka");
            // A save with the template flag set: the copy lands in the templates folder, the
            // user's path gets nothing, no recent-files entry is added, and the document keeps its
            // own file name.
            Assert.True(App.WriteAll(true, true, App.ActiveStorageUnit, true));
            Assert.True(File.Exists(Template));
            Assert.False(File.Exists(FileName));
            Assert.Empty(MruList.Instance);
            Assert.Equal(FileName, App.ActiveStorageUnit.FileName);

            // a change, then the Files menu's save
            byte[] TemplateBytes = File.ReadAllBytes(Template);
            // A metadata change, so the document has something to save.
            App.ActiveStorageUnit.SetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear, "T");
            // The second argument is what the menu's save passes. The assertions show that after a
            // template save it sends the write to the user's file.
            Assert.True(App.WriteAll(true, App.IsClientTemplate(App.ActiveStorageUnit), App.ActiveStorageUnit, true));
            Assert.True(File.Exists(FileName));
            Assert.Equal(TemplateBytes, File.ReadAllBytes(Template));
        }

        [Fact]
        public void ASavedFileGoesToTheRecentFilesWhichMruListReadsBackAndItOpensFromThere()
        {
            // the Files menu's save
            Assert.True(App.WriteAll(true, App.IsClientTemplate(App.ActiveStorageUnit), App.ActiveStorageUnit, true));
            // After the close, the list is emptied in memory, so the MruList.Init below must read
            // the entry back from storage.
            App.DeleteAll(true);
            MruList.Instance.Clear();

            // the next start reads the list (App.init: MruList.Init), the start page and the menu show it
            MruList.Init();
            // Exactly one entry: the saved file.
            MruFile Recent = Assert.Single(MruList.Instance);
            Assert.Equal("Bolaget.wka", Recent.FileName);
            Assert.True(Recent.IsValid);

            // MruFileCommand opens it
            Assert.NotNull(App.ReadAll(Path.Combine(Recent.FilePath, Recent.FileName)));
            Assert.Equal(FileName, App.ActiveStorageUnit.FileName);
            Assert.False(App.ShowStartPage);
            // Reopening a file already in the list adds no second entry.
            Assert.Single(MruList.Instance);
        }

        [Fact]
        public void ANewFinancialYearOfALockedFileBecomesItsCurrentYearAndTheFileCanBeSaved()
        {
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            // The document's own year list gets the year, and the accounts database gets the same
            // year below with one account closing at 100.
            Document.FinancialYears.AddFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            // Both conversion tests add row managers with these two ids before calling
            // ConvertToNewFinancialYear.
            foreach (string Id in new[] { TAuditStorageUnit.cBalanceSheet, TAuditStorageUnit.cIncomeStatement })
                Document.AccountRowModelManager.AddModel(new AccountRows.TDataRowManager(Document.AccountRowModelManager.AccountList, Document.AccountRowModelManager) { Id = Id });
            IAccountsManager Accounts = Document.AccountsManager;
            IFinancialYear Year = Accounts.NewFinancialYear(new DateTime(2023, 1, 1), new DateTime(2023, 12, 31));
            Accounts.AddOrModifyFinancialYear(Year);
            IAccount Account = Accounts.NewAccount();
            Account.AccountId = "1910";
            Accounts.AddOrModifyAccount(Account);
            IBalance Balance = Accounts.GetFinancialYearBalance(Account.UniqueId, Year.GetUniqueId());
            Balance.SetClosing(100m);
            Accounts.AddOrModifyBalance(Balance);
            // locked by its user: message 8237 sends the user to the new financial year
            Document.UserHasLockedFile = true;
            // A locked file cannot be saved: WriteAll returns false.
            Assert.False(App.WriteAll(true, false, Document, true));
            // as App.init() registers it
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterType(typeof(AuditConversionUnit.TAuditConversion), typeof(WeltaTix.Classes.ReadMvClassFilter).Assembly.GetType("WeltaTix.Classes.AuditConversionSve"));

            App.ConvertToNewFinancialYear();

            // Index 1 is the current year, index 2 the previous. Converting from one year makes
            // the following year current and moves the old one to index 2.
            Assert.Equal("2024-01-01 - 2024-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(Document, 1));
            Assert.Equal("2023-01-01 - 2023-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(Document, 2));
            // The accounts database now holds both years.
            Assert.Equal(2, Accounts.GetFinancialYearList(Accounts.NewFinancialYearQuery()).GetCount());
            Assert.NotEqual(-1, AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), Accounts));
            // The old year's closing balance is still 100 after the new year is made.
            Assert.Equal(100m, (decimal)Accounts.GetFinancialYearBalance(Account.UniqueId, Year.GetUniqueId()).GetClosing());
            Assert.Equal(2, Document.KeyRatioManager.FinancialYears.Count);
            Assert.Equal("F", Document.GetMetadataValue(BaseAppStorageUnit.TReMetaData.mdUseAptaDocPossibleOnInFinancialYear));
            Assert.False(Document.UserHasLockedFile);
            Assert.True(App.WriteAll(true, false, Document, true));
            Assert.True(File.Exists(FileName));

            // closed and opened again (the Files menu's open): the years are the file's
            App.DeleteAll(true);
            Assert.NotNull(App.ReadAll(FileName));
            Assert.Equal("2024-01-01 - 2024-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(App.ActiveStorageUnit, 1));
            Assert.Equal("2023-01-01 - 2023-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(App.ActiveStorageUnit, 2));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ANewFinancialYearOfADocumentWithoutAYearAsksForItsYearAndGoesOnFromItCancelLeavesIt(bool Ok)
        {
            // No year is added here, so the conversion has to ask the user for the document's
            // year.
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            foreach (string Id in new[] { TAuditStorageUnit.cBalanceSheet, TAuditStorageUnit.cIncomeStatement })
                Document.AccountRowModelManager.AddModel(new AccountRows.TDataRowManager(Document.AccountRowModelManager.AccountList, Document.AccountRowModelManager) { Id = Id });
            DelphiUnityUnit.TDelphiUnity.GetInstance().RegisterType(typeof(AuditConversionUnit.TAuditConversion), typeof(WeltaTix.Classes.ReadMvClassFilter).Assembly.GetType("WeltaTix.Classes.AuditConversionSve"));
            // the user gives the document's year 2023 in the dialog the form service shows, or cancels it
            Borland.Vcl.TNotifyEvent User = delegate
            {
                UpdateFinancialYearFormUnit.TUpdateFinancialYearForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as UpdateFinancialYearFormUnit.TUpdateFinancialYearForm;
                if (Form == null)
                    return;
                Form.BeginDatePicker.DateTime = new DateTime(2023, 1, 1);
                Form.EndDatePicker.DateTime = new DateTime(2023, 12, 31);
                (Ok ? Form.OkButton : Form.CancelButton).Click();
            };
            // Screen is process-wide, so the handler is attached only around the conversion and
            // removed in finally, even when the conversion throws.
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += User;
            try
            {
                App.ConvertToNewFinancialYear();
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= User;
            }

            // With OK, the given year becomes the previous one and the following year the current
            // one. With Cancel, the accounts database gets no year at all.
            if (Ok)
            {
                Assert.Equal("2024-01-01 - 2024-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(Document, 1));
                Assert.Equal("2023-01-01 - 2023-12-31", CompDataUnit.TCompData.GetWholeFinancialYear(Document, 2));
                Assert.NotEqual(-1, AMUtilitiesUnit.TAMUtilities.GetFinancialYearUniqueIdByDates(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), Document.AccountsManager));
            }
            else
                Assert.Equal(0, Document.AccountsManager.GetFinancialYearList(Document.AccountsManager.NewFinancialYearQuery()).GetCount());
            // OK leaves both years in the document's list; Cancel leaves it empty.
            Assert.Equal(Ok ? 2 : 0, Document.FinancialYears.Count);
        }
    }
}
