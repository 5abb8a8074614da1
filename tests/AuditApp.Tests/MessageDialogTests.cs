/*
 * Drives the message and question dialogs behind IMEPMessages with no user present. WithDialog
 * hooks the screen's active-form change, so a test can inspect and click each modal form as it
 * appears, and unhooks it afterwards. ErrMsg shows the plain dialog when there is no action text
 * and the extended one when there is. AskMsg shows only the requested buttons, marks the default
 * and returns the clicked answer. While the application is terminating, both calls answer without
 * any form becoming active.
 */
using System;
using Borland.Vcl;
using CYVEVIAMessagesUnit;
using UiMsgDlgExFormUnit;
using UiMsgDlgFormUnit;
using UiQuestionDlgFormUnit;
using WelvoDex;
using Xunit;
using Forms = Borland.Vcl.Units.Forms;

namespace AuditApp.Tests
{
    public class MessageDialogTests
    {
        /// <summary>
        /// One message interface is shared by all the tests, and every dialog is reached through
        /// it.
        /// </summary>
        static readonly IMEPMessages Messages = new TCyveviaMessageInterface();

        /// <summary>
        /// OnShown runs as the dialog becomes the active form, which is the test's only chance to
        /// check it and click a button. The click sets ModalResult, which ends the call made inside
        /// Run.
        /// </summary>
        static void WithDialog(Action<TCustomForm> OnShown, Action Run)
        {
            Forms.Screen.OnActiveFormChange = Sender =>
            {
                // ActiveForm can be null during a change, for example as the last form loses
                // focus, so that case is skipped.
                if (Forms.Screen.ActiveForm != null)
                    OnShown(Forms.Screen.ActiveForm);
            };
            try
            {
                Run();
            }
            finally
            {
                // The hook is cleared in finally so that a failed assertion does not leave it on
                // the shared Screen for the next test.
                Forms.Screen.OnActiveFormChange = null;
            }
        }

        [Fact]
        public void AMessageIsShownInTheMessageDialogWithItsCodeAndTheDontTellAgainAnswerComesBack()
        {
            Forms.Application.Title = "Audit";
            TMsgDlgForm Shown = null;
            bool DontTellAgain = false;
            WithDialog(F =>
            {
                Shown = (TMsgDlgForm)F;
                Assert.Equal("The file is locked", Shown.MainMsgMemo.Text);
                Assert.Equal("1234", Shown.ErrorCodeLabel.Caption);
                // ModalResult is 0 while the dialog is open and becomes 1 once Close is clicked.
                Assert.Equal(0, (int)Shown.ModalResult);
                Assert.True(Shown.DontTellMeAgainCheckBox.Visible);
                Assert.False(Shown.BtnHelp.Visible);
                // Ticking the box is what comes back to the caller in DontTellAgain through the
                // ref parameter.
                Shown.DontTellMeAgainCheckBox.Click();
                Shown.BtnClose.Click();
                Assert.Equal(1, (int)Shown.ModalResult);
            }, () => Messages.ErrMsg(TErrMsgKind.emsgWarning, 1234, "The file is locked", "", "", true, ref DontTellAgain));
            Assert.NotNull(Shown);
            Assert.Equal(UiBaseMsgDlgUnit.TMsgKind.mkWarning, Shown.MsgKind);
            Assert.True(DontTellAgain);

            // With an action text the extended dialog shows it too; no code in the title, no code shown; no check box asked for.
            TMsgDlgExForm ShownEx = null;
            WithDialog(F =>
            {
                ShownEx = (TMsgDlgExForm)F;
                Assert.Equal("Close the other program", ShownEx.HelpMsgMemo.Text);
                Assert.Equal("", ShownEx.ErrorCodeLabel.Caption ?? "");
                Assert.False(ShownEx.DontTellMeAgainCheckBox.Visible);
                Assert.True(ShownEx.BtnHelp.Visible);
            }, () => Messages.ErrMsg(TErrMsgKind.emsgError, 0, "The file is locked", "Close the other program", "Topic", false, ref DontTellAgain));
            Assert.Equal(UiBaseMsgDlgUnit.TMsgKind.mkError, ShownEx.MsgKind);
            // No check box was shown, and the ref flag keeps the true from the first call.
            Assert.True(DontTellAgain);
        }

        [Fact]
        public void AQuestionShowsOnlyItsButtonsWithItsDefaultAndAnswersAsTheUserClosesIt()
        {
            bool DontAskAgain = false;
            // Close reads Answer each time it runs, so reassigning Answer below changes which
            // button the next dialog gets.
            Func<TQuestionDlgForm, TButton> Answer = F => F.NoButton;
            TQuestionDlgForm Shown = null;
            Action<TCustomForm> Close = F =>
            {
                Shown = (TQuestionDlgForm)F;
                Answer(Shown).Click();
            };
            TAskMsgResult Result = default(TAskMsgResult);
            WithDialog(Close, () => Result = Messages.AskMsg(0, "Save?", "", TAskMsgBtn.abYesNoCancel, "", TAskMsgDefaultBtn.db_No, false, ref DontAskAgain));
            // Clicking No returns amrNo. The result names mix an amr and an mr prefix, as in mrOK
            // and mrCancel.
            Assert.Equal(TAskMsgResult.amrNo, Result);
            Assert.True(Shown.YesButton.Visible && Shown.NoButton.Visible && Shown.CancelButton.Visible);
            Assert.False(Shown.OkButton.Visible);
            // db_No makes No the default button and the focused control, and Cancel answers to
            // Escape.
            Assert.True(Shown.NoButton.Default);
            Assert.False(Shown.YesButton.Default);
            Assert.True(Shown.CancelButton.Cancel);
            Assert.Same(Shown.NoButton, Shown.ActiveControl);

            Answer = F => F.OkButton;
            WithDialog(Close, () => Result = Messages.AskMsg(0, "Go on?", "", TAskMsgBtn.abOk, "", TAskMsgDefaultBtn.db_Ok, false, ref DontAskAgain));
            Assert.Equal(TAskMsgResult.mrOK, Result);
            // When OK is the only button, it is also the cancel button.
            Assert.True(Shown.OkButton.Cancel);
            Assert.False(Shown.YesButton.Visible);

            // Closed without an answer: the question counts as cancelled.
            Forms.Screen.OnActiveFormChange = null;
            Assert.Equal(TAskMsgResult.mrCancel, Messages.AskMsg(0, "Go on?", "", TAskMsgBtn.ambBtnYesNo, "", TAskMsgDefaultBtn.db_Yes, false, ref DontAskAgain));
        }

        [Fact]
        public void WhenTheProgramIsEndingTheWindowsMessageBoxAnswersInstead()
        {
            bool Flag = false;
            bool DialogShown = false;
            // Terminated is set on the shared Application, so it is reset in finally for the other
            // tests.
            Forms.Application.Terminated = true;
            try
            {
                WithDialog(F => DialogShown = true, () =>
                {
                    // A message box answers here, giving Yes for Yes/No and OK for OK/Cancel, and
                    // no dialog form becomes active.
                    Assert.Equal(TAskMsgResult.amrYes, Messages.AskMsg(0, "Save?", "", TAskMsgBtn.ambBtnYesNo, "", TAskMsgDefaultBtn.db_No, false, ref Flag));
                    Assert.Equal(TAskMsgResult.mrOK, Messages.AskMsg(0, "Go on?", "", TAskMsgBtn.abOkCancel, "", TAskMsgDefaultBtn.db_Ok, false, ref Flag));
                    Messages.ErrMsg(TErrMsgKind.emsgError, 1, "Bye", "", "", false, ref Flag);
                });
            }
            finally
            {
                Forms.Application.Terminated = false;
            }
            Assert.False(DialogShown);
        }
    }
}
