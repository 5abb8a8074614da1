/*
 * Extends the base message dialog with a second memo for the help text under an action label, plus
 * print, help and close buttons and a don't-tell-me-again checkbox. The overridden setters copy
 * both messages into their memos during DoInit. InitButtons enables printing and shows help
 * according to the base state. When the form is shown, InitForm grows the memos, the bevels and
 * the form until every text line is visible. Init is the public entry point that runs the base
 * DoInit sequence.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using UiBaseMsgDlgUnit;

namespace UiMsgDlgExFormUnit
{
    namespace Units
    {
        [TUnitName("UiMsgDlgExFormUnit")]
        class UiMsgDlgExFormUnit
        {
        }
    }

    /// <summary>
    /// Specialization of a general message dialog form.
    /// This version has additional fields like Action and Help.
    /// </summary>
    [TUnitName("UiMsgDlgExFormUnit")]
    public class TMsgDlgExForm : UiBaseMsgDlgUnit.TBaseMsgDlgForm {
          public TBevel ErrBevel;
          public TBevel ActionBevel;
          public TLabel ActionLabel;
          public TLabel ErrorCodeLabel;
          public TMemo MainMsgMemo;

          public TMemo HelpMsgMemo;

          public TButton PrintButton;
          public TButton BtnHelp;
          public TButton BtnClose;
          public TCheckBox DontTellMeAgainCheckBox;

    public void PrintButtonClick(Object Sender) {
        PrintMessage();
    }

    public void BtnHelpClick(Object Sender) {
        ShowDlgHelp();
    }

    public void FormKeyDown(Object Sender, ref ushort Key, TShiftState Shift) {
    if (Key == 112 && Shift == 0) {
        BtnHelpClick(Sender);
      }
    }

    public void DontTellMeAgainCheckBoxClick(Object Sender) {
        // Keeps the base flag matched to the checkbox, so DontTellMeAgain reports the user's
        // choice after the dialog closes.
        FDontTellMeAgain = DontTellMeAgainCheckBox.Checked;
    }

      protected internal override void SetMainMessage(string Msg) {
          base.SetMainMessage(Msg);
          MainMsgMemo.Text = Msg;
      }

      protected internal override void SetHelpMessage(string Msg) {
          base.SetHelpMessage(Msg);
          HelpMsgMemo.Text = Msg;
      }

      /// <summary>
      /// Visibility is set before CenterButtons because that method lays out only visible buttons.
      /// </summary>
      protected internal override void InitButtons() {
          PrintButton.Enabled = IsPrinterOk();
          BtnHelp.Visible = !string.IsNullOrEmpty(HelpTopic);
          CenterButtons();
      }

      /// <summary>
      /// Grows each memo by its hidden lines times its line height and pushes the later controls
      /// down. For example, a main memo with 5 lines showing 3 at 16 pixels gives dy 32: the main
      /// memo and ErrBevel grow by 32, and the help memo and ActionBevel move down by 32. If the
      /// help memo then has 4 lines showing 2, it and ActionBevel grow by another 32, and the form
      /// grows by 64 in all.
      /// </summary>
      protected internal override void InitForm() {
          int nrMemoLinesNotVisible = 0;
          int dyHeight = 0;
          nrMemoLinesNotVisible = MainMsgMemo.Lines.Count - MemoLinesShowing(MainMsgMemo);
          if (nrMemoLinesNotVisible > 0) {
              dyHeight = nrMemoLinesNotVisible * GetMemoLineHeight(MainMsgMemo);
              MainMsgMemo.Height = MainMsgMemo.Height + dyHeight;
              ErrBevel.Height = ErrBevel.Height + dyHeight;
          }
          // These moves run even when dy is 0, which leaves the controls in place.
          HelpMsgMemo.Top = HelpMsgMemo.Top + dyHeight;
          ActionBevel.Top = ActionBevel.Top + dyHeight;
          nrMemoLinesNotVisible = HelpMsgMemo.Lines.Count - MemoLinesShowing(HelpMsgMemo);
          if (nrMemoLinesNotVisible > 0) {
              int dyActionBevel = nrMemoLinesNotVisible * GetMemoLineHeight(HelpMsgMemo);
              dyHeight = dyHeight + dyActionBevel;
              HelpMsgMemo.Height = HelpMsgMemo.Height + dyActionBevel;
              ActionBevel.Height = ActionBevel.Height + dyActionBevel;
          }
          this.Height = this.Height + dyHeight;
          // ActionLabel fixeras efter annat pga oren ritning
          ActionLabel.Top = HelpMsgMemo.Top - ActionLabel.Height - 2;

          ErrorCodeLabel.Caption = ErrorCode;
          // Hiding the checkbox takes its height back from the form. Otherwise the checkbox starts
          // in the state passed to DoInit.
          if (!ShowDontTellMeAgain) {
              DontTellMeAgainCheckBox.Visible = false;
              this.Height = this.Height - DontTellMeAgainCheckBox.Height;
          }
          else {
              DontTellMeAgainCheckBox.Checked = FDontTellMeAgain;
          }
      }

      /// <summary>
      /// Public entry point; the base DoInit fixes the order of the steps.
      /// </summary>
      public void Init([In] string Title, TMsgKind AMsgKind, [In] string Msg1, [In] string Msg2, [In] string aHelpTopic, bool aShowDontTellMeAgain, bool aCheckedDontTellMeAgain) {
        DoInit(Title, AMsgKind, Msg1, Msg2, aHelpTopic, aShowDontTellMeAgain, aCheckedDontTellMeAgain);
      }

      static TMsgDlgExForm() {
          global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UiMsgDlgExFormUnit.Units.UiMsgDlgExFormUnit).TypeHandle);
      }

      public TMsgDlgExForm(Component AOwner) : base(AOwner) {
      }

      [TIdentifier("CreateNew")]
      public TMsgDlgExForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In][DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Kind) : base(AOwner, Dummy, Kind) {
      }
    }
}
