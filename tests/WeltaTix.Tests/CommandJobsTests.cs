/*
 * Runs the steps behind the application's commands directly on a freshly made document: locking
 * the file, repairing and copying the accounts database, dumping the models as XML and as flat
 * text, turning the user's search operators into SQL, and queuing the audit-step view. The
 * constructor sets the message interface, registers the accounts-manager mock with true, then
 * creates and initialises the application object and a new document named inside a temporary
 * folder. Dispose frees the application and resets those hooks. TAnswers records the text of every
 * message and returns a preset answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AuditAppUnit;
using AuditStorageUnit;
using CYVEVIAMessagesUnit;
using MvModelUnit;
using NewYearDocumentationPdfUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The jobs of 062's commands on the AuditApp the start makes. The commands are WPF commands (they do not load under
    /// Mono): each step is the call its command's Execute makes on the open document, named beside it.
    /// </summary>
    public class CommandJobsTests : IDisposable
    {
        internal class TAnswers : IMEPMessages
        {
            /// <summary>
            /// Yes is the default. Only the lock test changes it, first to No and then back to Yes.
            /// </summary>
            public TAskMsgResult Answer = TAskMsgResult.amrYes;
            public readonly List<string> Shown = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { Shown.Add(Text); return Answer; }
        }

        readonly TAnswers Answers = new TAnswers();
        readonly string Dir = Path.Combine(Path.GetTempPath(), "commands_" + Guid.NewGuid().ToString("N"));
        readonly AuditApp App;

        public CommandJobsTests()
        {
            Directory.CreateDirectory(Dir);
            TMEPMessages.SetInterface(Answers);
            // The mock is registered with true for these tests and set back to false in Dispose,
            // the value the document-job fixture registers.
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            Assert.True(App.NewAppDocument());
            // The document gets a file name at once, so the lock step has a file to write into.
            // Nothing is saved until a test does so.
            App.ActiveStorageUnit.FileName = Path.Combine(Dir, "Bolaget.wka");
        }

        public void Dispose()
        {
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            TMEPMessages.SetInterface(null);
            // An IOException from the delete is swallowed, so a file still held open cannot fail
            // the test run.
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ALockedFileIsSavedLockedAndOpensLockedAndAFileTheUserDoesNotLockStaysOpen()
        {
            TAuditStorageUnit Document = App.ActiveStorageUnit;

            // LockFileCommand, answered No: nothing is locked
            Answers.Answer = TAskMsgResult.amrNo;
            // Answered No, UserLockFile returns false and leaves the document unlocked and
            // unsaved.
            Assert.False(App.UserLockFile(Document, false, TAskResultNewYearDocumentationPdf.arYesSubAskResultCancel));
            Assert.False(Document.UserHasLockedFile);
            Assert.False(File.Exists(Document.FileName));

            // answered Yes: the lock is written into the file at once, and the file is not saved over any more
            Answers.Answer = TAskMsgResult.amrYes;
            // Answered Yes, the document is locked and written at once, so it no longer counts as
            // changed. After that, WriteAll and a second UserLockFile both return false.
            Assert.True(App.UserLockFile(Document, false, TAskResultNewYearDocumentationPdf.arYesSubAskResultCancel));
            Assert.True(Document.UserHasLockedFile);
            Assert.False(App.AnythingChanged);
            Assert.False(App.WriteAll(true, false, Document, false));
            Assert.False(App.UserLockFile(Document, true, TAskResultNewYearDocumentationPdf.arYesSubAskResultCancel));

            App.DeleteAll(true);
            Answers.Shown.Clear();
            TAuditStorageUnit Opened = App.ReadAll(Path.Combine(Dir, "Bolaget.wka"));
            Assert.True(Opened.UserHasLockedFile);
            // Opening the locked file shows a message whose text begins as checked here.
            Assert.Contains(Answers.Shown, s => s.StartsWith("Filen er låst"));
        }

        [Fact]
        public void TheAccountsDatabaseIsRepairedWithWhatItHoldsAndItsFileCopied()
        {
            IAccountsManager AM = App.ActiveStorageUnit.AccountsManager;
            IAccount Cash = AM.NewAccount();
            Cash.AccountId = "1910";
            Cash.SetAccountName("Kassa");
            AM.AddOrModifyAccount(Cash);

            // RepairDbCommand
            Assert.Equal(TRepairDbStages.rdFinished, App.ActiveStorageUnit.AccountsManager.RepairAMDatabase().GetRepairStage());
            Assert.Equal("Kassa", AM.GetAccount("1910").AccountName);

            // SaveDbCommand copies the database file
            string Copy = Path.Combine(Dir, "debugdb.mdb");
            // With overwrite false, File.Copy would throw if the copy already existed. The folder
            // is new for each test, so it does not exist.
            File.Copy(App.ActiveStorageUnit.AccountsManager.GetDatabaseFilename(), Copy, false);
            Assert.Equal(File.ReadAllBytes(AM.GetDatabaseFilename()), File.ReadAllBytes(Copy));
        }

        [Fact]
        public void TheModelsAreDumpedAsTheFileKeepsThemAndWrittenFlatALineAModel()
        {
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            TMd Form = Document.ModelManager.Model.AddModel(new TMd("testform"), true);
            // The value holds a CR/LF pair, so the flat file's escaping of line breaks can be
            // checked.
            Form.AddModel(new TStrMd("company-name", "Bolaget AB\r\nFilial"), true);

            // DumpMvXmlStructureCommand
            string Dump = AuditFormMdUnit.TAuditFormMd.DumpModelToFile(Document);
            XmlDocument Xml = new XmlDocument();
            Xml.Load(Dump);
            Assert.Equal("xml-model-manager", Xml.DocumentElement.Name);
            Assert.Contains("company-name", Xml.OuterXml);
            Assert.Contains(Answers.Shown, s => s.EndsWith(Dump));

            // GenerateFlatMvModelFileCommand
            string[] Lines = File.ReadAllLines(Document.GenerateFlatModelFile());
            Assert.Contains(Form.GetAddress().GetAsString() + ";TMd;", Lines);
            Assert.Contains(Form.GetModel(0).GetAddress().GetAsString() + ";TStrMd;Bolaget AB\\r\\nFilial", Lines);
            Assert.True(Array.IndexOf(Lines, Form.GetAddress().GetAsString() + ";TMd;") < Array.FindIndex(Lines, l => l.Contains("company-name")));
        }

        [Fact]
        public void TheFaqIsSearchedWithTheUsersOperatorsTurnedIntoSql()
        {
            // SearchFAQCommand: "Revision AND " + the text with the operators turned
            Assert.Equal("moms AND skatt OR \"inte detta\" NOT lön", AuditBasicUnit.TStrUtils.TransformOurLogicalOperatorsToSql("moms Och  skatt eller \"inte detta\" INTE lön"));
            Assert.Equal("moms AND skatt NOT lønn", AuditBasicUnit.TStrUtils.TransformOurLogicalOperatorsToSql("moms og skatt ikke lønn"));
            Assert.Equal("ochsa", AuditBasicUnit.TStrUtils.TransformOurLogicalOperatorsToSql("ochsa"));
        }

        /// <summary>
        /// Each model handed to ShowView is recorded, so the test can read what the command would
        /// have shown.
        /// </summary>
        class TShownViews : DataModelTypes.IViewManager
        {
            public readonly List<object> Models = new List<object>();
            public void ShowView(DataModelTypes.IMEPModel AModel, object AOptions) { Models.Add(AModel); }
            public void CloseView(DataModelTypes.TViewResult AResult) { }
        }

        [Fact]
        public void TheRiskDialogsQueuedAuditStepViewShowsTheStepsOfItsPostOrOfTheLastVisited()
        {
            // The test thread gets no synchronisation context before commands are queued. The
            // views are read straight after the calls, so the queued commands are expected to have
            // run by then.
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
            TShownViews Views = new TShownViews();
            App.MainForm.ViewManager = Views;

            // RiskDlgVM queues the first post of the chosen row; without a row, an empty post
            App.EnqueueCommand("AuditStepViewCommand", "P7");
            // An empty post falls back to the last visited post, which the first call set to P7,
            // so both views show P7.
            App.EnqueueCommand("AuditStepViewCommand", "");

            Assert.Equal(new[] { "P7", "P7" }, Views.Models.Cast<MvAuditStepUnit.TMvAuditStepModel>().Select(m => m.Post).ToArray());
            // Year is compared as the string "1".
            Assert.Equal("1", ((MvAuditStepUnit.TMvAuditStepModel)Views.Models[0]).Year);
            Assert.Equal("P7", App.ActiveStorageUnit.LastVisitedPost);
        }
    }
}
