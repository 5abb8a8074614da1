/*
 * Checks how word-processor template archives are saved into the template library folder, read
 * back from it, and loaded into a new document. The constructor redirects the settings file and
 * TemplatesPath to a fresh temp folder, silences messages, and registers the accounts
 * worker-thread feature and the template functions around App.Init(). EditedTemplates builds a
 * manager holding one template, which TWpTemplateArchive.SaveAs writes as an RWMASTER.n file.
 * PickArchive confirms the open form to obtain the chosen archive's path, which
 * LoadTemplatesFromArchive then reads into a document.
 */
using System;
using System.IO;
using AuditAppUnit;
using AuditWpRoutinesUnit;
using AuditWpTemplateArchiveUnit;
using AuditWpTemplateAttributeUnit;
using AuditWpTemplateFunctionsUnit;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using CYVEVIASettingsUnit;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using OpenWpTemplateFormUnit;
using TreeNodeDataUnit;
using TreeNodeWpToolDataUnit;
using WordProcessorModelUnit;
using Xunit;

namespace WeltaTix.Tests
{
    /// <summary>
    /// The word-processor template archives with the template functions as the start registers them (062
    /// TemplateFunctions): templates saved into the user's archive in the template library, the archive picked in the
    /// open form and its templates loaded into a new document.
    /// </summary>
    public class WpTemplateArchiveTests : IDisposable
    {
        /// <summary>
        /// Swallows every message and answers every question with No, so no dialog blocks a test.
        /// </summary>
        class TAnswers : IMEPMessages
        {
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { return TAskMsgResult.amrNo; }
        }

        /// <summary>
        /// A fresh folder for each test instance; each archive number a test checks is counted from
        /// zero in it.
        /// </summary>
        readonly string Library = Path.Combine(Path.GetTempPath(), "templates_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Kept so that Dispose can restore the caller's value, null included.
        /// </summary>
        readonly string OldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        readonly AuditApp App;

        public WpTemplateArchiveTests()
        {
            // the settings file goes to the test's folder, not the user's
            Directory.CreateDirectory(Library);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Library);
            // The archives are written to and listed from this folder, which is why the tests
            // expect RWMASTER files directly inside Library.
            TMEPSettings.GetInstance().WriteString("Paths", "TemplatesPath", Library, false);
            TMEPMessages.SetInterface(new TAnswers());
            // the accounts database a saved document holds needs the worker-thread feature, which the start registers
            AccountsManagerWorkerThreadUnit.TAccountsManagerWorkerThreadFeatureMock.RegisterInUnity(false);
            NavigationViewInterface.TNavigationViewServices.NavigationView = new WeltaTix.ViewModel.NavigationViewModel();
            App = new AuditApp();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = App;
            App.Init();
            // as App.init() registers them (TemplateFunctions is the start's own class)
            TWpTemplateFunctions.Init((IWpTemplateFunctions)Activator.CreateInstance(typeof(WeltaTix.Classes.ReadMvClassFilter).Assembly.GetType("WeltaTix.TemplateFunctions")));
        }

        /// <summary>
        /// Clears the template functions before freeing the app, then the static hooks and the
        /// environment variable, and deletes the folder with every archive in it.
        /// </summary>
        public void Dispose()
        {
            TWpTemplateFunctions.Init(null);
            App.Free();
            AuditAppUnit.Units.AuditAppUnit.AuditApp = null;
            AuditAppUnit.Units.AuditAppUnit.NewMainForm = null;
            NavigationViewInterface.TNavigationViewServices.NavigationView = null;
            TMEPMessages.SetInterface(null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", OldConfig);
            if (Directory.Exists(Library))
                Directory.Delete(Library, true);
        }

        /// <summary>Templates open for editing (the manager the open-templates command makes), one with a text node.</summary>
        TDocumentGeneratorModelManager EditedTemplates(string Guid, string Caption, string Text)
        {
            // Each call makes a separate manager with one template, so a single SaveAs call saves
            // exactly one template.
            TDocumentGeneratorModelManager Manager = App.OpenDgdTemplates.NewModelManager();
            TDocumentGeneratorModel Template = Manager.InsertModel(1000);
            Template.Title = Caption + " template";
            // The attribute fields set here (id, caption, type and category) are the ones the
            // first test expects back after loading.
            TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Template);
            Attribute.TemplateDocIdGuid = Guid;
            Attribute.TemplateDocCaption = Caption;
            Attribute.TemplateType = "ISA";
            Attribute.Category = "Letters";
            // Text is placed in the single text:p of an office:body. That first child becomes the
            // element of node {N1}, so a test can find the node by id and read the text back.
            TXMLDocument Doc = new TXMLDocument((System.ComponentModel.Component)null);
            Doc.LoadFromXML("<office:body xmlns:office=\"http://openoffice.org/2000/office\" xmlns:text=\"http://openoffice.org/2000/text\"><text:p>" + Text + "</text:p></office:body>");
            TTreeNodeWpToolData Node = new TTreeNodeWpToolData("{N1}");
            Node.NodeElement = Doc.GetDocumentElement().GetChildNodes().First();
            ((TTreeNodeData)Template.DGDStream.RootTreeNodeData).AddChild(Node);
            return Manager;
        }

        /// <summary>The open form's Execute, the user confirming the archive chosen first.</summary>
        static bool PickArchive(ref string Name, ref string FileName)
        {
            // Execute shows the open form itself, so the form is confirmed from the active-form
            // change by clicking OK as soon as it appears. FileName comes back with the path of
            // the archive selected.
            TNotifyEvent Confirm = delegate
            {
                TCustomForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
                if (Form is TOpenWordProcessorTemplateForm)
                    ((TOpenWordProcessorTemplateForm)Form).OkButton.Click();
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Confirm;
            try
            {
                // The result is false when the form lists no archive, as in the last test.
                return TOpenWordProcessorTemplateForm.Execute("", ReSimpleTypesUnit.Units.ReSimpleTypesUnit.AllTemplateTypes, "AL11", ref Name, ref FileName);
            }
            finally
            {
                // Removed in finally, so no handler stays on the shared Screen after a failing
                // call.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Confirm;
            }
        }

        /// <summary>
        /// The first save creates RWMASTER.0, and the picked path points at it. Loading every file
        /// of that archive into a new document brings back the template, its attributes and its
        /// text node, together with a word-processor document made from it.
        /// </summary>
        [Fact]
        public void TemplatesSavedIntoTheUsersArchiveArePickedAndLoadedIntoANewDocumentWithTheDocumentsMadeFromThem()
        {
            new TWpTemplateArchive().SaveAs(EditedTemplates("{G1}", "Engagement letter", "Dear client"), "Office letters");
            Assert.True(File.Exists(Path.Combine(Library, "RWMASTER.0")));

            string Name = "Office letters", FileName = "";
            Assert.True(PickArchive(ref Name, ref FileName));
            Assert.Equal(Path.Combine(Library, "RWMASTER.0"), FileName);

            Assert.True(App.NewAppDocument());
            AuditStorageUnit.TAuditStorageUnit Document = App.ActiveStorageUnit;
            WpSelectionListUnit.TWpSelectionList All = new WpSelectionListUnit.TWpSelectionList();
            All.AllFiles = true;
            TWpTemplateFunctions.Instance.LoadTemplatesFromArchive(Document, FileName, All);

            TDocumentGeneratorModel Template = TWpRoutines.GetTemplateFromTemplateDocIdGuid(Document, "{G1}");
            Assert.NotNull(Template);
            Assert.Equal("Engagement letter template", Template.Title);
            TAuditWpTemplateAttribute Attribute = TWpRoutines.GetWpTemplateAttribute(Template);
            // The archive name was never set in EditedTemplates; loading writes it into the
            // template's attribute.
            Assert.Equal("Office letters", Attribute.TemplateArchiveName);
            Assert.Equal("ISA", Attribute.TemplateType);
            Assert.Equal("Engagement letter", Attribute.TemplateDocCaption);
            Assert.Equal("Letters", Attribute.Category);
            TTreeNodeData Node = ((TTreeNodeData)Template.DGDStream.RootTreeNodeData).FindNodeById("{N1}");
            Assert.IsType<TTreeNodeWpToolData>(Node);
            Assert.Equal("Dear client", Node.NodeElement.GetText());
            // the document made from the template: the one of its identifier, to be compiled from it
            TWordProcessorModel Made = TWpRoutines.FindWpConnectedToTemplate(Document, Template);
            Assert.NotNull(Made);
            Assert.Equal("Engagement letter", Made.Title);
            Assert.Equal("{G1}", TWpRoutines.GetWpAttribute(Made).TemplateDocIdGuid);
            // The made document is not marked do-not-compile, so it will be compiled from the
            // template.
            Assert.False(Made.DoNotCompile);
            Assert.True(Document.AnythingChanged);
        }

        /// <summary>
        /// Both saves under "Office letters" land in RWMASTER.0, whose list then holds {G1} and
        /// {G2}. The save under "Closing" goes to RWMASTER.1, the next number.
        /// </summary>
        [Fact]
        public void SavingUnderTheSameNameWritesIntoThatArchiveKeepingItsOtherTemplatesAndAnotherNameTakesTheNextNumber()
        {
            new TWpTemplateArchive().SaveAs(EditedTemplates("{G1}", "Engagement letter", "Dear client"), "Office letters");
            new TWpTemplateArchive().SaveAs(EditedTemplates("{G2}", "Management letter", "To the board"), "Office letters");
            new TWpTemplateArchive().SaveAs(EditedTemplates("{G3}", "Closing letter", "Thank you"), "Closing");

            TWpTemplateArchive Archive = new TWpTemplateArchive();
            // The same archive object is reloaded from each file in turn.
            Archive.LoadMetadata(Path.Combine(Library, "RWMASTER.0"));
            Assert.Equal("Office letters", Archive.Metadata.Name);
            Assert.Equal(2, Archive.Metadata.FileList.Count);
            Assert.NotNull(Archive.Metadata.FileList.FindGuid("{G1}"));
            Assert.Equal("Management letter", Archive.Metadata.FileList.FindGuid("{G2}").Caption);
            Archive.LoadMetadata(Path.Combine(Library, "RWMASTER.1"));
            Assert.Equal("Closing", Archive.Metadata.Name);
        }

        /// <summary>
        /// A RWMASTER.0 that is not an archive is left out of the open form, so PickArchive returns
        /// false. The next save still skips number 0, leaves that file untouched, and writes
        /// RWMASTER.1.
        /// </summary>
        [Fact]
        public void AFileThatIsNoArchiveIsNotListedButItsNumberStaysTaken()
        {
            // The constructor already made the folder; CreateDirectory does nothing on an existing
            // one.
            Directory.CreateDirectory(Library);
            File.WriteAllText(Path.Combine(Library, "RWMASTER.0"), "not an archive");
            string Name = "", FileName = "";
            Assert.False(PickArchive(ref Name, ref FileName));

            new TWpTemplateArchive().SaveAs(EditedTemplates("{G1}", "Engagement letter", "Dear client"), "Office letters");
            Assert.Equal("not an archive", File.ReadAllText(Path.Combine(Library, "RWMASTER.0")));
            // Name and FileName still hold the empty strings from the first call.
            Assert.True(PickArchive(ref Name, ref FileName));
            Assert.Equal(Path.Combine(Library, "RWMASTER.1"), FileName);
        }
    }
}
