/*
 * Simplest dialog built on the base form: one memo for the main message, an error code label,
 * print, help and close buttons, and a don't-tell-me-again checkbox. DoInit fills the memo through
 * the overridden setter. The help message is kept only in the base field, where printing still
 * reads it. When the form is shown, InitForm grows the memo and the form to fit the text and hides
 * the checkbox when it is not wanted.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using UiBaseMsgDlgUnit;

namespace UiMsgDlgFormUnit
{
    namespace Units
    {
        [TUnitName("UiMsgDlgFormUnit")]
        class UiMsgDlgFormUnit
        {
        }
    }

    /// <summary>
    /// Specialization of a general message dialog form.
    /// </summary>
    [TUnitName("UiMsgDlgFormUnit")]
    public class TMsgDlgForm : UiBaseMsgDlgUnit.TBaseMsgDlgForm {
      public TLabel ErrorCodeLabel;

      public TMemo MainMsgMemo;

      public TButton PrintButton;
      public TButton BtnHelp;
      public TButton BtnClose;
      public TCheckBox DontTellMeAgainCheckBox;

    public void PrintButtonClick(object Sender) {
        PrintMessage();
      }

    public void BtnHelpClick(object Sender) {
        ShowDlgHelp();
      }

    public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift) {
    if (Key == 112 && Shift == 0) {
        BtnHelpClick(Sender);
      }
    }

    /// <summary>
    /// Updates the base flag that DontTellMeAgain reads.
    /// </summary>
    public void DontTellMeAgainCheckBoxClick(object Sender) {
        FDontTellMeAgain = DontTellMeAgainCheckBox.Checked;
      }

      protected internal override void SetMainMessage(string Msg) {
          base.SetMainMessage(Msg);
          MainMsgMemo.Text = Msg;
      }

      /// <summary>
      /// Help visibility is settled before centering, because CenterButtons skips hidden buttons.
      /// </summary>
      protected internal override void InitButtons() {
          PrintButton.Enabled = IsPrinterOk();
          BtnHelp.Visible = !string.IsNullOrEmpty(HelpTopic);
          CenterButtons();
      }

      protected internal override void InitForm() {
          // For example, 6 lines with 4 showing at 13 pixels gives dy 26, which is added to both
          // the memo and the form. A memo that already fits changes nothing.
          int nrMemoLinesNotVisible = MainMsgMemo.Lines.Count - MemoLinesShowing(MainMsgMemo);
          if (nrMemoLinesNotVisible > 0) {
              int dyHeight = nrMemoLinesNotVisible * GetMemoLineHeight(MainMsgMemo);
              this.Height = this.Height + dyHeight;
              MainMsgMemo.Height = MainMsgMemo.Height + dyHeight;
          }
          ErrorCodeLabel.Caption = ErrorCode;
          // Hiding the checkbox shrinks the form by its height. Otherwise the checkbox starts in
          // the state passed to DoInit.
          if (!ShowDontTellMeAgain) {
              DontTellMeAgainCheckBox.Visible = false;
              this.Height = this.Height - DontTellMeAgainCheckBox.Height;
          }
          else {
              DontTellMeAgainCheckBox.Checked = FDontTellMeAgain;
          }
      }

      public void Init([In] string Title, TMsgKind AMsgKind, [In] string Msg1, [In] string Msg2, [In] string aHelpTopic, bool aShowDontTellMeAgain, bool aCheckedDontTellMeAgain) {
        DoInit(Title, AMsgKind, Msg1, Msg2, aHelpTopic, aShowDontTellMeAgain, aCheckedDontTellMeAgain);
      }

      static TMsgDlgForm() {
          global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiMsgDlgFormUnit.Units.UiMsgDlgFormUnit).TypeHandle);
      }

      public TMsgDlgForm(Component AOwner) : base(AOwner) {
      }

      [TIdentifier("CreateNew")]
      public TMsgDlgForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Kind) : base(AOwner, Dummy, Kind) {
      }
    }
}
