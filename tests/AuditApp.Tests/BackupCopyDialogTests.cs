/*
 * Runs the backup copy dialog modally through DlgCopyAll and plays the user from a
 * Screen.OnActiveFormChange handler while it is shown. Messages go to a recorder, so error texts
 * can be asserted without a blocking box. Each test gets a temporary folder with data/doc.txt,
 * which Dispose deletes. The single test checks several things in turn. OK starts disabled, a
 * relative target is refused with a message while the dialog stays open, and an absolute target is
 * accepted. A second run then lists the accepted folders first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Borland.Vcl;
using UiCopAll;
using Xunit;
using Path = System.IO.Path;

namespace AuditApp.Tests
{
    /// <summary>The backup copy dialog (UiCopAll.DlgCopyAll): a source and a target folder, checked, and kept in the dialog's history.</summary>
    public class BackupCopyDialogTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps each test instance's folders apart.
        /// </summary>
        readonly string FDir = Path.Combine(Path.GetTempPath(), "copyall" + Guid.NewGuid().ToString("N"));

        class MessageRecorder : CYVEVIAMessagesUnit.Interface.IMEPMessages
        {
            public readonly List<string> Shown = new List<string>();

            public void ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
            {
                // Only the text is kept, which is what the test compares. AskMsg throws, so any
                // question from the dialog fails the test.
                Shown.Add(Text);
            }

            public CYVEVIAMessagesUnit.TAskMsgResult AskMsg(int HelpId, string Text, CYVEVIAMessagesUnit.TAskMsgBtn Buttons, string Action)
            {
                throw new NotSupportedException();
            }
        }

        readonly MessageRecorder Messages = new MessageRecorder();

        public BackupCopyDialogTests()
        {
            Directory.CreateDirectory(Path.Combine(FDir, "data"));
            File.WriteAllText(Path.Combine(FDir, "data", "doc.txt"), "x");
            // Dispose resets the interface to null, so later tests don't report into this
            // recorder.
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(Messages);
        }

        public void Dispose()
        {
            CYVEVIAMessagesUnit.TMEPMessages.SetInterface(null);
            Directory.Delete(FDir, true);
        }

        /// <summary>Runs DlgCopyAll; while the dialog is shown, Act plays the user on it.</summary>
        static bool Run(ref string FromDir, ref string ToDir, Action<TCopyAllDlg> Act)
        {
            TNotifyEvent Handler = delegate
            {
                // The handler fires on every change of active form, and the cast ignores forms
                // other than the copy dialog.
                TCopyAllDlg Dlg = Borland.Vcl.Units.Forms.Screen.ActiveForm as TCopyAllDlg;
                if (Dlg != null)
                    Act(Dlg);
            };
            Borland.Vcl.Units.Forms.Screen.OnActiveFormChange += Handler;
            try
            {
                // The handler is removed in finally so that it can't act on dialogs of later
                // tests, even when DlgCopyAll throws.
                return UiCopAll.Units.UiCopAll.DlgCopyAll(ref FromDir, ref ToDir, 201, 202);
            }
            finally
            {
                Borland.Vcl.Units.Forms.Screen.OnActiveFormChange -= Handler;
            }
        }

        [Fact]
        public void The_folders_chosen_come_back_only_when_both_paths_are_good_and_are_offered_again_next_time()
        {
            string From = Path.Combine(FDir, "data");
            string To = "";
            bool OkEnabledAtFirst = true;
            int ModalAfterBadTarget = -1;
            bool Ok = Run(ref From, ref To, Dlg =>
            {
                OkEnabledAtFirst = Dlg.OKButton.Enabled;
                Dlg.ToComboBox.Text = "relative" + Path.DirectorySeparatorChar + "backup";
                // The change handler is called directly after setting Text. Then OK is clicked
                // with a relative path.
                Dlg.ToComboBoxChange(Dlg.ToComboBox);
                Dlg.OKButtonClick(Dlg.OKButton);
                // mrNone after OK means the dialog stayed open after refusing the relative target.
                ModalAfterBadTarget = (int)Dlg.ModalResult;
                Dlg.ToComboBox.Text = Path.Combine(FDir, "backup");
                Dlg.OKButtonClick(Dlg.OKButton);
            });

            Assert.True(Ok);
            Assert.False(OkEnabledAtFirst);
            Assert.Equal((int)TModalResult.mrNone, ModalAfterBadTarget);
            // Exactly one message was shown, the one for the bad target path.
            Assert.Equal(new[] { "UiCopAll:BadToPathStr" }, Messages.Shown.ToArray());
            Assert.Equal(Path.Combine(FDir, "data"), From);
            Assert.Equal(Path.Combine(FDir, "backup"), To);

            string[] Offered = null;
            string From2 = "", To2 = "";
            // The second run starts with empty paths and cancels. It returns false, leaves the
            // target empty, and the first item of each combo shows the previous run's choice.
            Assert.False(Run(ref From2, ref To2, Dlg =>
            {
                Offered = new[] { Dlg.FromComboBox.Items[0], Dlg.ToComboBox.Items[0] };
                Dlg.ModalResult = TModalResult.mrCancel;
            }));
            Assert.Equal(new[] { Path.Combine(FDir, "data"), Path.Combine(FDir, "backup") }, Offered);
            Assert.Equal("", To2);
        }
    }
}
