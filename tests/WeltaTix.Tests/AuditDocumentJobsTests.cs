/*
 * Runs the audit application object through whole document cycles in a temporary folder. Each test
 * makes a document with NewAppDocument, fills it, saves it with WriteAll, closes everything with
 * DeleteAll and opens the file again with ReadAll. It then checks that a new object holds what was
 * put in. The constructor sets static hooks before Init: the message interface, the navigation
 * view, the accounts-manager mock and the units' application object. Dispose clears most of them
 * after Free. TAnswers stands in for the user: it records the help id of every message shown and
 * returns one preset answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AccountRows;
using AccountsManagerInterfaceUnit;
using AuditAppUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using CYVEVIAMessagesUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The application object's document jobs (009 TAuditApp.cs) on the AuditApp the start makes: a new document,
    /// saving it, closing all and opening the file again; the questions the user is asked are answered here.
    /// </summary>
    public class AuditDocumentJobsTests : IDisposable
    {
        /// <summary>
        /// Both message calls push the help id into Shown, so a test can check which message came
        /// up without depending on its text. AskMsg always returns Answer.
        /// </summary>
        class TAnswers : IMEPMessages
        {
            /// <summary>
            /// No is the default. A test that needs the user to cancel sets Answer before the call
            /// that asks.
            /// </summary>
            public TAskMsgResult Answer = TAskMsgResult.amrNo;
            public readonly List<int> Shown = new List<int>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(HelpId); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { Shown.Add(HelpId); return Answer; }
        }

        readonly TAnswers Answers = new TAnswers();
        readonly WeltaTix.ViewModel.NavigationViewModel Navigation = new WeltaTix.ViewModel.NavigationViewModel();
        /// <summary>
        /// A fresh folder name for each test instance keeps the saved files of different tests
        /// apart. Dispose deletes the folder recursively.
        /// </summary>
        readonly string Dir = Path.Combine(Path.GetTempPath(), "audit_" + Guid.NewGuid().ToString("N"));
        readonly AuditApp App;

        public AuditDocumentJobsTests()
        {
            Directory.CreateDirectory(Dir);
            // This is set before Init and any document job, so the application's questions and
            // errors reach Answers and can be checked afterwards.
            TMEPMessages.SetInterface(Answers);
            // as the main window's content view model registers its navigation panel
            NavigationViewInterface.TNavigationViewServices.NavigationView = Navigation;
            // as App.init() registers it: the accounts database's calls run on the caller's thread
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            // as App.init(): the application object is the units' one, then Init makes the main form on the start page
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
        }

        public void Dispose()
        {
            // Free runs while the static hooks still point at this test's objects. Clearing them
            // afterwards keeps one test's application and answers out of the next test.
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            TMEPMessages.SetInterface(null);
            Directory.Delete(Dir, true);
        }

        [Fact]
        public void ANewDocumentSavedIsOpenedAgainWithWhatWasPutInAndDeleteAllLeavesNoDocument()
        {
            // NewAppDocument succeeds, makes the new unit the active one and leaves the start
            // page.
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            Assert.NotNull(Document);
            Assert.False(App.ShowStartPage);
            Assert.NotNull(Document.GetTreeModel(false));
            // A metadata value and a navigation tree item are the two pieces of content checked
            // after reopening.
            Document.SetMetadataValue(TReMetaData.mdChartOfAccounts, "BAS 2024");
            Document.GetTreeModel(false).AddModel(new MvNavigationTreeUnit.TItemMd("{A1}", "Planering", MvNavigationTreeUnit.TItemType.itItem, MvNavigationTreeUnit.TVisible.vsAlways), true);
            // Without a file name WriteAll would have no target. The path is inside the per-test
            // folder.
            Document.FileName = Path.Combine(Dir, "Bolaget.wka");

            // A successful save clears the changed flag, which the next assertion checks.
            Assert.True(App.WriteAll(true, false, Document, true));
            Assert.False(App.AnythingChanged);

            // After DeleteAll no document remains: no active unit, an empty unit list, and the
            // start page is shown again.
            App.DeleteAll(true);
            Assert.Null(App.ActiveStorageUnit);
            Assert.Equal(0, App.AuditStorageUnitList.Count);
            Assert.True(App.ShowStartPage);

            // ReadAll returns the opened unit and makes it active. It is a different object from
            // the closed one, so equal contents prove the data went through the file.
            TAuditStorageUnit Opened = App.ReadAll(Path.Combine(Dir, "Bolaget.wka"));
            Assert.NotNull(Opened);
            Assert.Same(Opened, App.ActiveStorageUnit);
            Assert.NotSame(Document, Opened);
            Assert.Equal("BAS 2024", Opened.GetMetadataValue(TReMetaData.mdChartOfAccounts));
            // the navigation panel shows the tree read back
            Assert.Equal(new[] { "Planering" }, Navigation.Items.Select(i => i.Caption).ToArray());
            // The reopened unit keeps the path it was read from, and reading alone does not mark
            // it as changed.
            Assert.Equal(Path.Combine(Dir, "Bolaget.wka"), Opened.FileName);
            Assert.False(App.ShowStartPage);
            Assert.False(Opened.AnythingChanged);
        }

        [Fact]
        public void ADocumentSavedIsOpenedAgainWithItsAccountsAndItsRowManagersHoldingThemInTheirIntervals()
        {
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            // the row managers taken in before the accounts (as the template guide does)
            TDataRowManager BalanceSheet = new TDataRowManager(Document.AccountRowModelManager.AccountList, Document.AccountRowModelManager);
            // The row manager's Id must be cBalanceSheet, because FindRowManager looks it up by
            // that id after reopening.
            BalanceSheet.Id = TAuditStorageUnit.cBalanceSheet;
            TDataRow Cash = new TDataRow(BalanceSheet);
            Cash.Id = "{A1}";
            Cash.Caption = "Kassa";
            // The interval 1900-1999 covers account 1910, which is added only after the row
            // manager. After reopening, the row's first interval is expected to list that account.
            Cash.AddAccountInterval("1900-1999");
            Document.AccountRowModelManager.AddModel(BalanceSheet);
            IAccount Account = Document.AccountsManager.NewAccount();
            Account.AccountId = "1910";
            Document.AccountsManager.AddOrModifyAccount(Account);
            Document.FileName = Path.Combine(Dir, "Bolaget.wka");
            Assert.True(App.WriteAll(true, false, Document, true));
            App.DeleteAll(true);

            TAuditStorageUnit Opened = App.ReadAll(Path.Combine(Dir, "Bolaget.wka"));
            Assert.Equal("1910", Opened.AccountsManager.GetAccount("1910").AccountId);
            // FindRowManager and FindRow return base types. The casts rely on the reopened objects
            // having the concrete types that were stored.
            TDataRow Row = (TDataRow)((TDataRowManager)Opened.AccountRowModelManager.FindRowManager(TAuditStorageUnit.cBalanceSheet)).FindRow("{A1}");
            Assert.Equal("Kassa", Row.Caption);
            Assert.Equal("1900-1999", Row.AccountIntervals[0].Interval);
            // The account inside the interval shows that reopening links the stored rows to the
            // stored accounts.
            Assert.Equal("1910", Row.AccountIntervals[0].RowAccountList[0].AccountId);
            Assert.False(Opened.AnythingChanged);
        }

        [Fact]
        public void ADocumentSavedIsOpenedAgainWithItsTemplatesAndWordProcessorDocumentsHoldingTheirText()
        {
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            // the audit report template, with a text node, and the document made from it
            DocumentGeneratorModelUnit.TDocumentGeneratorModel Template = Document.DgdModelManager.InsertModel(1000);
            Template.Title = "Revisionsberetning";
            // After reopening, the template is found again by this identifier through
            // GetTemplateFromTemplateDocIdGuid, not by its model key.
            AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(Template).TemplateDocIdGuid = "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}";
            // The text node's content is a namespaced XML element. Its text is compared after the
            // round trip.
            Borland.Vcl.TXMLDocument Xml = new Borland.Vcl.TXMLDocument((System.ComponentModel.Component)null);
            Xml.LoadFromXML("<text:p xmlns:text=\"http://openoffice.org/2000/text\">Vi har granskat</text:p>");
            TreeNodeWpToolDataUnit.TTreeNodeWpToolData Node = new TreeNodeWpToolDataUnit.TTreeNodeWpToolData("{N1}");
            Node.NodeElement = Xml.GetDocumentElement();
            ((TreeNodeDataUnit.TTreeNodeData)Template.DGDStream.RootTreeNodeData).AddChild(Node);
            // The report is looked up after reopening with FindModel, under the same key passed to
            // InsertModel here.
            WordProcessorModelUnit.TWordProcessorModel Report = Document.WpModelManager.InsertModel(1000);
            Report.Title = "Revisionsberetning 2024";
            Report.DoNotCompile = true;
            // The report's text lives in a separate RTF file. After reopening, the report points
            // at a different file with the same text, so the save must carry the file's contents
            // and not just its path.
            Report.RTFFileName = Path.Combine(Dir, "report.rtf");
            File.WriteAllText(Report.RTFFileName, @"{\rtf1 Vi har granskat}");
            // FinancialYearIndex is held in an attribute attached to the report, and it is checked
            // to survive the round trip.
            AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(Report).FinancialYearIndex = 1;
            Document.FileName = Path.Combine(Dir, "Bolaget.wka");
            Assert.True(App.WriteAll(true, false, Document, true));
            App.DeleteAll(true);

            TAuditStorageUnit Opened = App.ReadAll(Path.Combine(Dir, "Bolaget.wka"));
            DocumentGeneratorModelUnit.TDocumentGeneratorModel OpenedTemplate = AuditWpRoutinesUnit.TWpRoutines.GetTemplateFromTemplateDocIdGuid(Opened, "{D82E8D5B-762A-485E-8CA5-D9269DF49EE7}");
            Assert.Equal("Revisionsberetning", OpenedTemplate.Title);
            Assert.Equal("Vi har granskat", ((TreeNodeDataUnit.TTreeNodeData)OpenedTemplate.DGDStream.RootTreeNodeData).FindNodeById("{N1}").NodeElement.GetText());
            WordProcessorModelUnit.TWordProcessorModel OpenedReport = Opened.WpModelManager.FindModel(1000);
            Assert.Equal("Revisionsberetning 2024", OpenedReport.Title);
            Assert.True(OpenedReport.DoNotCompile);
            Assert.NotEqual(Report.RTFFileName, OpenedReport.RTFFileName);
            Assert.Equal(@"{\rtf1 Vi har granskat}", File.ReadAllText(OpenedReport.RTFFileName));
            // its temporary file's name made without leaving an empty .tmp file beside it
            Assert.False(File.Exists(Path.ChangeExtension(OpenedReport.RTFFileName, ".tmp")));
            Assert.Equal(1, AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(OpenedReport).FinancialYearIndex);
            Assert.False(Opened.AnythingChanged);
        }

        [Fact]
        public void ADocumentSavedIsOpenedAgainWithItsImportHistory()
        {
            // as App.OnStartup registers it
            WeltaTix.Modules.Imports.Sie.SieImportControl Control = new WeltaTix.Modules.Imports.Sie.SieImportControl();
            // The import-control service is registered globally. The finally block therefore
            // unregisters it with null whether the test passes or fails.
            ServiceProviderUnit.TServiceProvider.GetInstance().RegisterServices<ISieImportControlServiceUnit.ISieImportControlService>(Control);
            try
            {
                Assert.True(App.NewAppDocument());
                TAuditStorageUnit Document = App.ActiveStorageUnit;
                // an import as the SIE import puts it into the history
                ISieImportControlServiceUnit.IImportHistory Import = Control.NewImportHistory();
                Import.FileName = "bolaget.se";
                Import.ImportDate = new DateTime(2025, 2, 3, 10, 30, 0);
                // Assert.IsType needs the exact class, so the stored error must be read back as
                // this class and not as a base type. Its account and opening balance are compared
                // after reopening.
                Import.Errors.Add(new WeltaTix.Modules.Imports.Sie.SieOpeningDiffFinacialYearError("Kassa", "1910", 100m, 150m, "2023-12-31", "2024-01-01"));
                ISieImportControlServiceUnit.IJournalImportInfo Journal = Control.NewJournalImportInfo("A");
                Journal.NoOfJournalEntries = 3;
                Journal.SumDebit = 260.5;
                Journal.DoubbleJournalEntryIds.Add("1");
                Import.JournalInfos.Add(Journal);
                // On the reopened unit, InsertImportControlModel is expected to return the model
                // that was read, with exactly one history entry, and not a fresh empty one.
                Document.AuditManager.InsertImportControlModel().ImportHistory.Add(Import);
                Document.FileName = Path.Combine(Dir, "Bolaget.wka");
                Assert.True(App.WriteAll(true, false, Document, true));
                App.DeleteAll(true);

                TAuditStorageUnit Opened = App.ReadAll(Path.Combine(Dir, "Bolaget.wka"));
                ISieImportControlServiceUnit.IImportHistory Read = Assert.Single(Opened.AuditManager.InsertImportControlModel().ImportHistory);
                Assert.Equal("bolaget.se", Read.FileName);
                Assert.Equal(new DateTime(2025, 2, 3, 10, 30, 0), (DateTime)Read.ImportDate);
                WeltaTix.Modules.Imports.Sie.SieOpeningDiffFinacialYearError Error = Assert.IsType<WeltaTix.Modules.Imports.Sie.SieOpeningDiffFinacialYearError>(Assert.Single(Read.Errors));
                Assert.Equal("1910", Error.Account);
                Assert.Equal(150m, Error.OpeningBalanceAmount);
                ISieImportControlServiceUnit.IJournalImportInfo ReadJournal = Assert.Single(Read.JournalInfos);
                Assert.Equal("A", ReadJournal.JournalId);
                Assert.Equal(3, ReadJournal.NoOfJournalEntries);
                Assert.Equal(260.5, ReadJournal.SumDebit);
                // The journal's counts, debit sum and duplicate entry ids are all expected to
                // survive the save and the read.
                Assert.Equal(new[] { "1" }, ReadJournal.DoubbleJournalEntryIds);
            }
            finally
            {
                ServiceProviderUnit.TServiceProvider.GetInstance().RegisterServices<ISieImportControlServiceUnit.ISieImportControlService>(null);
            }
        }

        [Fact]
        public void ClosingAChangedDocumentIsRefusedWhenTheUserCancelsAndAFileThatIsNotThereIsNotOpened()
        {
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            // With Cancel preset, every question the application asks in this test gets Cancel.
            Answers.Answer = TAskMsgResult.mrCancel;
            // A new document that has never been saved counts as changed, so OkToDeleteAll asks
            // before closing it.
            Assert.True(App.AnythingChanged);

            // "Filen er ikke gemt. Vil du gemme?" answered Cancel: the document stays open
            Assert.False(App.OkToDeleteAll());
            // The recorded help id shows that the refusal came from the question answered Cancel.
            Assert.Contains(794, Answers.Shown);
            Assert.Same(Document, App.ActiveStorageUnit);

            // A missing file makes ReadAll show a message and return null, and the document
            // already open stays active.
            Assert.Null(App.ReadAll(Path.Combine(Dir, "missing.wka")));
            Assert.Contains(9960, Answers.Shown);
            Assert.Same(Document, App.ActiveStorageUnit);
        }
    
        [Fact]
        public void ALockedDocumentIsNotSaved()
        {
            Assert.True(App.NewAppDocument());
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            Document.FileName = Path.Combine(Dir, "Låst.wka");
            // While UserHasLockedFile is set, WriteAll refuses. It returns false, shows a message,
            // writes no file and leaves the document marked as changed.
            Document.UserHasLockedFile = true;

            Assert.False(App.WriteAll(true, false, Document, true));
            Assert.Contains(8237, Answers.Shown);
            Assert.False(File.Exists(Document.FileName));
            Assert.True(App.AnythingChanged);
        }
    }
}
