/*
 * Tests the dialog over a storage unit's word-processor models, which lists, creates, removes and
 * renames them and returns the chosen model's identifier. The storage unit gets a model manager
 * holding models 0, 1 and 3, and Execute filters out the one titled Hidden. A handler on the
 * active-form change plays the user on whichever form becomes active, the select dialog or the
 * input box it opens for a title, so each Act branches on the form type. Messages and questions go
 * to a recorder whose answer a test can switch, so a removal can be declined and then confirmed.
 */
using System;
using System.Collections.Generic;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using CYVEVIAMessagesUnit.Interface;
using IMEPMessages = CYVEVIAMessagesUnit.Interface.IMEPMessages;
using PelviZo;
using SelectWordprocessorModelFormUnit;
using WordProcessorModelManagerUnit;
using Xunit;

namespace AuditApp.Tests
{
    /// <summary>
    /// The dialog that picks, makes, renames and removes a storage unit's word-processor documents (063), with the input box
    /// it asks titles in (052's UiInput); the user is played through the forms as they become active.
    /// </summary>
    public class SelectWordprocessorModelFormTests : IDisposable
    {
        /// <summary>
        /// Records errors as kind and text and questions as buttons and text, and answers every
        /// question with Answer.
        /// </summary>
        class TAnswers : IMEPMessages
        {
            public TAskMsgResult Answer = TAskMsgResult.amrYes;
            public readonly List<string> Shown = new List<string>();
            public void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details) { Shown.Add(Kind + " " + Text); }
            public TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action) { Shown.Add(Buttons + " " + Text); return Answer; }
        }

        readonly TAnswers Answers = new TAnswers();
        readonly TMEPStorageUnit StorageUnit = new TMEPStorageUnit();
        readonly TWordProcessorModelManager Manager;

        public SelectWordprocessorModelFormTests()
        {
            TMEPMessages.SetInterface(Answers);
            // The manager is created inside the storage unit, so the dialog reaches the same
            // models through it.
            Manager = (TWordProcessorModelManager)StorageUnit.InsertModelManager(typeof(TWordProcessorModelManager));
            Manager.InsertModel(0).Title = "Letter";
            Manager.InsertModel(1).Title = "Hidden";
            // Identifier 2 stays unused, the gap a new model is expected to fill.
            Manager.InsertModel(3).Title = "Minutes";
        }

        public void Dispose()
        {
            TMEPMessages.SetInterface(null);
        }

        /// <summary>Runs Execute; while a form is shown, Act plays the user on it (the select form, or an input box).</summary>
        bool Execute(Action<TCustomForm> Act, out int Identifier)
        {
            // Runs on every active-form change, including the input box, so Act must tell the
            // forms apart.
            TNotifyEvent Handler = delegate
            {
                TCustomForm Form = Borland.Vcl.Units.Forms.Screen.ActiveForm;
                if (Form != null)
                    Act(Form);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                Identifier = -1;
                // The filter keeps Hidden out of the list; Identifier goes in as -1 and comes back
                // as the chosen model's id.
                return TSelectWordprocessorModelForm.Execute(StorageUnit, ref Identifier, "help", m => m.Title != "Hidden", true);
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        /// <summary>
        /// Simulates typing into an input box: the focused control is taken as its edit, then the
        /// direct child button captioned OK is clicked.
        /// </summary>
        static void Type(TCustomForm InputBox, string Text)
        {
            ((TCustomEdit)InputBox.ActiveControl).Text = Text;
            for (int i = 0; i < InputBox.ControlCount; i++)
                if (InputBox.get_Controls(i) is TButton && InputBox.get_Controls(i).Caption == "OK")
                    InputBox.get_Controls(i).Click();
        }

        [Fact]
        public void TheDocumentPickedInTheListIsReturned()
        {
            List<string> Listed = null;
            bool Ok = Execute(Form =>
            {
                TSelectWordprocessorModelForm Select = (TSelectWordprocessorModelForm)Form;
                Listed = new List<string>();
                for (int i = 0; i < Select.ListBox.Items.Count; i++)
                    Listed.Add(Select.ListBox.Items.get_Strings(i));
                // Index 1 of the filtered list is Minutes, whose identifier is 3, and the double
                // click confirms it.
                Select.ListBox.ItemIndex = 1;
                Select.ListBoxDblClick(Select.ListBox);
            }, out int Identifier);

            Assert.True(Ok);
            Assert.Equal(new[] { "Letter", "Minutes" }, Listed);
            Assert.Equal(3, Identifier);
        }

        [Fact]
        public void ANewDocumentTakesTheLowestFreeIdentifierAndNeedsATitle()
        {
            int Asked = 0;
            bool Ok = Execute(Form =>
            {
                if (Form is TSelectWordprocessorModelForm)
                {
                    TSelectWordprocessorModelForm Select = (TSelectWordprocessorModelForm)Form;
                    // The first New gets an empty title, which is refused with an error and leaves
                    // ModalResult at mrNone, so New is clicked again.
                    Select.NewButtonClick(Select);
                    if (Select.ModalResult == TModalResult.mrNone)
                        Select.NewButtonClick(Select);
                }
                else
                    Type(Form, Asked++ == 0 ? "" : "Notes");
            }, out int Identifier);

            Assert.True(Ok);
            // Identifiers 0, 1 and 3 are taken, so 2 is the lowest free one, and the model count
            // grows from 3 to 4.
            Assert.Equal(2, Identifier);
            Assert.Equal("Notes", Manager.FindModel(2).Title);
            Assert.Equal(4, Manager.ModelsCount);
            // Only the empty-title error was shown; creating the model asked no question.
            Assert.Single(Answers.Shown);
            Assert.StartsWith(TErrMsgKind.emsgError.ToString(), Answers.Shown[0]);
        }

        [Fact]
        public void RemovedDocumentsAreDeletedWhenTheDialogClosesEvenOnCancel()
        {
            bool Ok = Execute(Form =>
            {
                TSelectWordprocessorModelForm Select = (TSelectWordprocessorModelForm)Form;
                Select.ListBox.ItemIndex = 0;
                // Declining the question keeps Letter in the list; confirming it then removes
                // Letter.
                Answers.Answer = TAskMsgResult.amrNo;
                Select.RemoveButtonClick(Select);
                Assert.Equal(2, Select.ListBox.Items.Count);
                Answers.Answer = TAskMsgResult.amrYes;
                Select.RemoveButtonClick(Select);
                Assert.Equal(1, Select.ListBox.Items.Count);
                Select.ModalResult = TModalResult.mrCancel;
            }, out int Identifier);

            // Cancel returns false, yet model 0 is already gone from the manager while Minutes is
            // untouched; both questions were recorded.
            Assert.False(Ok);
            Assert.Null(Manager.FindModel(0));
            Assert.NotNull(Manager.FindModel(3));
            Assert.Equal(2, Answers.Shown.Count);
        }

        [Fact]
        public void ADocumentIsRenamedThroughTheInputBox()
        {
            bool Ok = Execute(Form =>
            {
                if (Form is TSelectWordprocessorModelForm)
                {
                    TSelectWordprocessorModelForm Select = (TSelectWordprocessorModelForm)Form;
                    Select.ListBox.ItemIndex = 1;
                    // With Minutes selected, OkButtonClick opens the input box prefilled with its
                    // title.
                    Select.OkButtonClick(Select);
                    // The list shows the new title as soon as the input box is confirmed.
                    Assert.Equal("Agenda", Select.ListBox.Items.get_Strings(1));
                    Select.ModalResult = TModalResult.mrOk;
                }
                else
                {
                    Assert.Equal("Minutes", ((TCustomEdit)Form.ActiveControl).Text);
                    Type(Form, "Agenda");
                }
            }, out int Identifier);

            Assert.True(Ok);
            Assert.Equal(3, Identifier);
            // The rename reached the model itself, and Execute returned the renamed model's id.
            Assert.Equal("Agenda", Manager.FindModel(3).Title);
        }
    }
}
