/*
 * Drives the new-document template guide from start to finish. Each test fills a temporary
 * template library, starts a new document on a fresh AuditApp, and answers the guide by clicking
 * one of its buttons from a handler on the screen's active-form change. The constructor points the
 * settings file and the templates path at a per-test folder and registers the message, accounts
 * and template-function services around App.Init(); Dispose undoes them and deletes the folder.
 * FillLibrary has to run before NewDocument so the guide has templates to offer, and each test
 * then reads back what the document received.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using AccountsManagerInterfaceUnit;
using AccountsManagerWorkerThreadUnit;
using AuditAppUnit;
using AuditStorageUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateArchiveUnit;
using AuditWpTemplateAttributeUnit;
using AuditWpTemplateFunctionsUnit;
using BaseAppStorageUnit;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using MvAuditStepModelsUnit;
using MvModelUnit;
using TemplateGuideFormDanUnit;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The template guide of a new document (009 TemplateGuideFormDanUnit, run by TAuditApp's new document job) on the
    /// AuditApp the start makes, with a template library the test fills; the guide is answered through its controls.
    /// </summary>
    public class TemplateGuideTests : IDisposable
    {
        /// <summary>
        /// Records the text of every error message in Shown and answers every question with No, so
        /// no dialog waits for a user.
        /// </summary>
        class TAnswers : IMEPMessages
        {
            public readonly List<string> Shown = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return TAskMsgResult.amrNo; }
        }

        /// <summary>
        /// Installed as the message interface in the constructor; the last test looks in its Shown
        /// list for the empty-library message.
        /// </summary>
        readonly TAnswers Answers = new TAnswers();
        /// <summary>
        /// A fresh folder for each test instance, so repeated or parallel runs never share
        /// templates or settings.
        /// </summary>
        readonly string Library = Path.Combine(Path.GetTempPath(), "templateguide_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Saved before the constructor overrides it, so Dispose can put back the caller's value,
        /// null included.
        /// </summary>
        readonly string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly AuditApp App;
        /// <summary>
        /// Every guide form the active-form handler caught, so a test can count how often the guide
        /// appeared.
        /// </summary>
        readonly List<TTemplateGuideFormDan> Shown = new List<TTemplateGuideFormDan>();

        public TemplateGuideTests()
        {
            // the settings file goes to the test's folder, not the user's
            Directory.CreateDirectory(Library);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Library);
            // TemplatesPath points at Library, where FillLibrary writes its files and where the
            // guide then finds its templates.
            TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", Library, false);
            TMEPMessages.SetInterface(Answers);
            // as App.init() registers it: the document's accounts database is set up before its row managers are read
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(true);
            NavigationViewInterface.TNavigationViewServices.NavigationView = new WeltaTix.ViewModel.NavigationViewModel();
            App = new AuditApp();
            // The app is published through the unit's static field; Dispose sets it back to null
            // so no later test sees this instance.
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            // as App.init() registers them (TemplateFunctions is the start's own class)
            TWpTemplateFunctions.Init((IWpTemplateFunctions)Activator.CreateInstance(typeof(WeltaTix.Classes.ReadMvClassFilter).Assembly.GetType("WeltaTix.TemplateFunctions")));
        }

        /// <summary>
        /// Tears down roughly in reverse of the constructor: template functions first, then the app
        /// and the static hooks, then the accounts feature registration and the environment
        /// variable, and the folder last.
        /// </summary>
        public void Dispose()
        {
            TWpTemplateFunctions.Init(null);
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            TMEPMessages.SetInterface(null);
            TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            // The last test empties the folder but leaves it in place, so the recursive delete
            // removes the folder itself and anything left in it.
            if (Directory.Exists(Library))
                Directory.Delete(Library, true);
        }

        /// <summary>The library's templates: a row manager template, an audit step template and a word-processor archive.</summary>
        void FillLibrary()
        {
            // The row manager template is a zip. Its index.xml lists one AccountRowModelManager
            // entry, BalanceSheet, pointing to data/0, which holds one row, Cash, with the
            // interval 1900-1999. The guide offers this template by its file name, Kontoplan.arm.
            using (Ionic.Zip.ZipFile Zip = new Ionic.Zip.ZipFile())
            {
                Zip.AddEntry("index.xml", "<file><metadata></metadata><entry type=\"AccountRowModelManager\"><entry type=\"account\" id=\"BalanceSheet\" data=\"data/0\"/></entry></file>", Encoding.UTF8);
                Zip.AddEntry("data/0", "<DataRowManager caption=\"Balance sheet\"><DataRows><DataRow id=\"{A1}\" caption=\"Cash\"><AccountIntervals><AccountInterval>1900-1999</AccountInterval></AccountIntervals></DataRow></DataRows></DataRowManager>", Encoding.UTF8);
                Zip.Save(Path.Combine(Library, "Kontoplan.arm"));
            }

            // The audit step template is a model tree saved through TModelManager. Its metadata
            // carries the file version 1.0.1 and the name "Audit steps" that the guide shows, and
            // post 10 holds one step, {S1}, headed "Cash count".
            TMd Root = new TMd("audit-template");
            TMd Metadata = Root.AddModel(new TMd("metadata"), false);
            Metadata.AddModel(new TStrMd("file-version", "1.0.1"), false);
            Metadata.AddModel(new TStrMd("name", "Audit steps"), false);
            Root.AddModel(new TMd("audit-programme-list"), false).AddModel(new TPostMd("10"), false).AddModel(new TMd("audit-step-list"), false)
                .AddModel(new TStepMd("{S1}", "", "Cash count", "Count the cash.", true, "d7", "1", "", false, false, false), false);
            using (FileStream F = File.Create(Path.Combine(Library, "Handlinger.dat")))
                new TModelManager(null).SaveModel(Root, "2024.1", new TStream(F));

            // The word-processor archive is built from an in-memory manager with one template
            // whose attribute carries the document id {G1}. It is saved under "Office letters",
            // the name the guide then lists.
            TDocumentGeneratorModelManager Templates = App.OpenDgdTemplates.NewModelManager();
            TDocumentGeneratorModel Template = Templates.InsertModel(1000);
            Template.Title = "Engagement letter template";
            TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Template);
            Attribute.TemplateDocIdGuid = "{G1}";
            Attribute.TemplateDocCaption = "Engagement letter";
            new TWpTemplateArchive().SaveAs(Templates, "Office letters");
        }

        /// <summary>New document, the guide answered by the button Answer gives of the form shown.</summary>
        bool NewDocument(Func<TTemplateGuideFormDan, TButton> Answer)
        {
            // The guide is shown from inside App.NewAppDocument, so the test answers it from the
            // active-form change: the form is recorded and the chosen button is clicked, which
            // lets NewAppDocument go on.
            TNotifyEvent OnShow = delegate
            {
                TTemplateGuideFormDan Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TTemplateGuideFormDan;
                // Other forms becoming active, and a cleared active form, are ignored, so only the
                // guide gets answered.
                if (Form != null)
                {
                    Shown.Add(Form);
                    Answer(Form).Click();
                }
            };
            // The handler is removed in finally, so a failing run leaves no handler on the shared
            // Screen for later tests.
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += OnShow;
            try
            {
                // The tests expect true here even when the guide is cancelled.
                return App.NewAppDocument();
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= OnShow;
            }
        }

        /// <summary>
        /// The three combo boxes already show the library's only template of each kind when the
        /// guide opens. The test records their texts, presses OK, and then checks that each
        /// template reached the document.
        /// </summary>
        [Fact]
        public void ANewDocumentGetsTheRowManagersAuditStepsAndWordProcessorTemplatesChosenInTheGuide()
        {
            FillLibrary();
            string[] Offered = null;
            Assert.True(NewDocument(Form =>
            {
                Offered = new[] { Form.AccountsManagerComboBox.Text, Form.AuditStepComboBox.Text, Form.WpTemplateComboBox.Text };
                return Form.OkButton;
            }));
            // The row manager is listed by its file name, the audit steps by the name in their
            // metadata, and the archive by the name it was saved under.
            Assert.Equal(new[] { "Kontoplan.arm", "Audit steps", "Office letters" }, Offered);
            TAuditStorageUnit Document = App.ActiveStorageUnit;

            // The row from data/0 is found under the manager id that index.xml gives.
            AccountRows.TDataRowManager BalanceSheet = (AccountRows.TDataRowManager)Document.AccountRowModelManager.FindRowManager("BalanceSheet");
            Assert.Equal("Cash", ((AccountRows.TDataRow)BalanceSheet.FindRow("{A1}")).Caption);
            // made over the document's accounts (as yet none)
            Assert.Equal(0, BalanceSheet.AccountList.GetAccounts("", "").Count);
            Assert.Equal("Kontoplan.arm", Document.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName));

            // The step sits in the audit step list under post 10. The metadata records both the
            // step template's file name and its name.
            TStepMd Step = (TStepMd)TAuditStepHandler.FindAuditStepListModelUnderPost(Document, "10", 1).FindModel("{S1}", false);
            Assert.Equal("Cash count", Step.Header);
            Assert.Equal("1.0.1", TAuditStepHandler.FindAuditStepTemplateFileVersionMd(Document).Value);
            Assert.Equal("Handlinger.dat", Document.GetMetadataValue(TReMetaData.mdAuditStepTemplateFileName));
            Assert.Equal("Audit steps", Document.GetMetadataValue(TReMetaData.mdAuditStepTemplateName));

            Assert.NotNull(TWpRoutines.GetTemplateFromTemplateDocIdGuid(Document, "{G1}"));
            // A single word-processor model, made for the one template in the archive.
            Assert.Equal(1, ((TorvaVio.TMEPModelManager)Document.WpModelManager).ModelsCount);
            // Loading the templates marks the document as changed.
            Assert.True(Document.AnythingChanged);
        }

        /// <summary>
        /// The account 1910 falls inside Cash's interval 1900-1999. The guide is cancelled, so the
        /// row manager comes only from the explicit UpdateRowManagerTemplate call, made after the
        /// account exists.
        /// </summary>
        [Fact]
        public void TheRowsOfARowManagerTemplateHoldTheAccountsOfTheDocumentsAccountsDatabaseInTheirIntervals()
        {
            FillLibrary();
            Assert.True(NewDocument(Form => Form.CancelButton));
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            IAccount Account = Document.AccountsManager.NewAccount();
            Account.AccountId = "1910";
            Document.AccountsManager.AddOrModifyAccount(Account);

            Assert.True(Document.UpdateRowManagerTemplate("Kontoplan.arm", false));
            AccountRows.TDataRow Cash = (AccountRows.TDataRow)((AccountRows.TDataRowManager)Document.AccountRowModelManager.FindRowManager("BalanceSheet")).FindRow("{A1}");
            // Interval 0 is Cash's only interval, 1900-1999, and 1910 is its first account.
            Assert.Equal("1910", Cash.AccountIntervals[0].RowAccountList[0].AccountId);
        }

        [Fact]
        public void CancellingTheGuideLeavesTheNewDocumentWithoutTemplatesAndAnEmptyLibraryIsToldWithoutTheGuide()
        {
            FillLibrary();
            Assert.True(NewDocument(Form => Form.CancelButton));
            Assert.Single(Shown);
            TAuditStorageUnit Document = App.ActiveStorageUnit;
            // After a cancel every manager stays empty, and the template-name metadata reads as an
            // empty string.
            Assert.Equal(0, ((TorvaVio.TMEPModelManager)Document.AccountRowModelManager).ModelsCount);
            Assert.Equal("", Document.GetMetadataValue(TReMetaData.mdAccountsManagerTemplateName));
            Assert.Null(TAuditStepHandler.FindAuditStepTemplate(Document));
            Assert.Equal(0, ((TorvaVio.TMEPModelManager)Document.DgdModelManager).ModelsCount);
            Assert.Equal(0, ((TorvaVio.TMEPModelManager)Document.WpModelManager).ModelsCount);

            // Deleting the library's files and every open document makes the next new document
            // find no templates at all.
            foreach (string FileName in Directory.GetFiles(Library))
                File.Delete(FileName);
            App.DeleteAll(false);
            // The button returned does not matter: with an empty library the guide is not shown,
            // so Shown still holds only the first form and the message arrives through TAnswers.
            Assert.True(NewDocument(Form => Form.OkButton));
            Assert.Single(Shown);
            Assert.Contains(AuditAppRes.Properties.Resources.TemplateGuideFormDan_TemplateLibrayIsEmpty, Answers.Shown);
        }
    }
}
