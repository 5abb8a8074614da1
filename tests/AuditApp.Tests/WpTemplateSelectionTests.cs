/*
 * Tests TSelectWpModelsForm.Execute, which decides whether to ask, show the dialog or take every
 * file of a template archive. Run drives the modal dialog through Screen.OnActiveFormChange, so
 * the test acts as the user while Execute waits. The messages interface is replaced by Answers,
 * which records the help id of each question and returns a set answer. Each test gets its own
 * Answers because xUnit creates a new instance of the class per test, and Dispose clears the
 * interface again.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using DocumentGeneratorModelManagerUnit;
using SelectWpModelsFormUnit;
using WpFileUnit;
using WpMetadataUnit;
using WpSelectionListUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>A word-processor template archive's files and the ones chosen from it in the dialog, with its HTML hint text.</summary>
    public class WpTemplateSelectionTests : IDisposable
    {
        class Answers : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<int> Asked = new List<int>();
            /// <summary>
            /// Questions are answered yes unless a test changes it.
            /// </summary>
            public CYVEVIAMessagesUnit.TAskMsgResult Answer = CYVEVIAMessagesUnit.TAskMsgResult.amrYes;

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                Asked.Add(HelpId);
                return Answer;
            }
        }

        readonly Answers FAnswers = new Answers();

        public WpTemplateSelectionTests()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(FAnswers);
        }

        public void Dispose()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
        }

        /// <summary>
        /// An archive of the given version holding two files, with guids {A} and {B} in that order.
        /// </summary>
        static TWpMetadata Archive(string Version)
        {
            TWpMetadata Metadata = new TWpMetadata();
            Metadata.Version = new Core.BuildVersion(Version);
            Metadata.FileList.Add(File("Engagement letter", "{A}"));
            Metadata.FileList.Add(File("Management letter", "{B}"));
            return Metadata;
        }

        /// <summary>The document set's templates: one, made from the archive of version 3.2.5.7.</summary>
        static TDocumentGeneratorModelManager Templates()
        {
            TDocumentGeneratorModelManager Manager = new TDocumentGeneratorModelManager();
            // Compared with this template version, an archive of version 3.2 raises no question,
            // while 3.3 and 3.1 do, as the tests below show.
            AuditWpRoutinesUnit.TWpRoutines.GetWpTemplateAttribute(Manager.InsertModel(1)).TemplateArchiveVersion = new Core.BuildVersion("3.2.5.7");
            return Manager;
        }

        /// <summary>Runs Execute; while the dialog is shown, Act plays the user on it.</summary>
        static bool Run(TDocumentGeneratorModelManager Manager, bool SameType, bool Template, TWpMetadata Metadata, TWpSelectionList Selection, Action<TSelectWpModelsForm> Act)
        {
            // Fires on every change of the active form and acts only when the dialog is the active
            // form.
            TNotifyEvent Handler = delegate
            {
                TSelectWpModelsForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm as TSelectWpModelsForm;
                if (Form != null)
                    Act(Form);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                return TSelectWpModelsForm.Execute(Manager, SameType, Template, Metadata, Selection);
            }
            finally
            {
                // Unhooked in finally, so the handler cannot act on forms of later tests, even if
                // Execute throws.
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void The_dialog_chooses_the_files_ticked_or_all_of_them_and_cancel_stops()
        {
            List<string> Shown = new List<string>();
            TWpSelectionList Selection = new TWpSelectionList();
            // Same type, documents rather than templates, and the same version: the dialog is
            // shown without a question.
            Assert.True(Run(Templates(), true, false, Archive("3.2"), Selection, Form =>
            {
                for (int I = 0; I < Form.CheckListBox.Count; I++)
                    Shown.Add(Form.CheckListBox.Items.get_Strings(I));
                Assert.Equal("GL02", Form.HelpKeyword);
                Assert.StartsWith("Anvend mellemstasten", Form.RichEdit.Text);
                // Ticks index 1, the second file, whose guid is {B}.
                Form.CheckListBox.set_Checked(1, true);
                Form.ModalResult = TModalResult.mrOk;
            }));
            Assert.Equal(new[] { "Engagement letter", "Management letter" }, Shown);
            Assert.False(Selection.AllFiles);
            Assert.Equal(1, Selection.Count());
            Assert.Equal("{B}", Selection.get_Selections(0).Guid);

            TWpSelectionList All = new TWpSelectionList();
            // mrYes takes every file. AllFiles is set and the list of chosen files stays empty.
            Assert.True(Run(Templates(), true, true, Archive("3.2"), All, Form => Form.ModalResult = TModalResult.mrYes));
            Assert.True(All.AllFiles);
            Assert.Equal(0, All.Count());

            Assert.False(Run(Templates(), true, false, Archive("3.2"), new TWpSelectionList(), Form => Form.ModalResult = TModalResult.mrCancel));
            // Same version and same type on all three runs, so nothing was asked.
            Assert.Empty(FAnswers.Asked);
        }

        [Fact]
        public void An_archive_of_another_version_or_kind_is_made_whole_when_the_user_agrees()
        {
            TWpSelectionList Selection = new TWpSelectionList();
            bool Shown = false;
            // another version: the documents (867) or the template (868) are all made again
            Assert.True(Run(Templates(), true, false, Archive("3.3"), Selection, Form => Shown = true));
            FAnswers.Answer = CYVEVIAMessagesUnit.TAskMsgResult.amrNo;
            // From here on the answer is no, so each question ends Execute with false.
            Assert.False(Run(Templates(), true, true, Archive("3.1"), Selection, Form => Shown = true));
            // templates of another kind (869); documents of another kind are simply made
            Assert.False(Run(Templates(), false, true, Archive("3.2"), Selection, Form => Shown = true));
            // Documents of another type are taken without a question.
            Assert.True(Run(Templates(), false, false, Archive("3.2"), Selection, Form => Shown = true));
            // no templates yet: nothing is asked
            Assert.True(Run(new TDocumentGeneratorModelManager(), true, true, Archive("3.2"), Selection, Form => Shown = true));
            // No path in this test shows the dialog.
            Assert.False(Shown);
            Assert.Equal(new[] { 867, 868, 869 }, FAnswers.Asked);
            // Selection is shared across the runs. The runs that returned true left it with every
            // file chosen.
            Assert.True(Selection.AllFiles);
        }

        static TWpFile File(string Caption, string Guid)
        {
            // The file name is the caption plus ".wp". The other arguments are the same for every
            // file.
            return new TWpFile(Caption + ".wp", "Template", Caption, "SVE", "Svenska", Guid, "Letters", "tree", true, "AuditApp", "2024-01-31", "12:00");
        }
    }
}
