/*
 * Builds a question or message dialog on TBaseMsgDlgForm with a main-message memo, a help memo,
 * Yes, No, Cancel and OK buttons, a help button and a don't-tell-me-again check box. Init stores
 * the button set and default button, then passes the texts and flags to the inherited DoInit. The
 * overrides fill the memos, pick the icon, show and centre the buttons, and resize the form to
 * fit. The check box and the inherited FDontTellMeAgain field are synced in both directions.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using CYVEVIAMessagesUnit;

using UiBaseMsgDlgUnit;
namespace UiQuestionDlgExFormUnit
{
    [TUnitNameAttribute("UiQuestionDlgExFormUnit")]
    public class TQuestionDlgExForm : UiBaseMsgDlgUnit.TBaseMsgDlgForm
    {
        public TMemo MainMessageMemo;
        public TButton YesButton;
        public TButton NoButton;
        public TButton CancelButton;
        public TButton OkButton;
        public TMemo HelpMessageMemo;
        public TButton BtnHelp;
        public TCheckBox DontTellMeAgainCheckBox;
        /// <summary>
        /// Button set stored by Init and read by InitDlgIcon, InitButtons and InitForm.
        /// </summary>
        internal TAskMsgBtn FButtonKind;
        internal TAskMsgDefaultBtn FDefault;
        public void BtnHelpClick(object Sender)
        {
            ShowDlgHelp();
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // Key code 112 with no modifier held acts like a click on the help button.
            if ((Key == 112) && (Shift == 0)) {
                BtnHelpClick(Sender);
            }
        }

        public void DontTellMeAgainCheckBoxClick(object Sender)
        {
            // Copies the check state into the inherited field on each click; InitForm copies the
            // field back when the box is shown.
            FDontTellMeAgain = DontTellMeAgainCheckBox.Checked;
        }

        protected internal override void SetHelpMessage(string Msg)
        {
            base.SetHelpMessage(Msg);
            // InitForm sizes the form from this memo's line count, so the text must be in place
            // before InitForm runs.
            HelpMessageMemo.Text = Msg;
        }

        protected internal override void SetMainMessage(string Msg)
        {
            base.SetMainMessage(Msg);
            MainMessageMemo.Text = Msg;
        }

        protected internal override void InitDlgIcon()
        {
            // An OK-only dialog loads a predefined system icon by a fixed id, passing a null
            // module handle, instead of the base class's choice.
            if (FButtonKind == TAskMsgBtn.abOk) {
                FDlgIcon.Handle = Borland.Vcl.Units.Windows.LoadIcon(IntPtr.Zero, 32516);
            } else {
                base.InitDlgIcon();
            }

        }

        protected internal override void InitForm()
        {
            // Counts the rows the memo holds beyond those its height shows. For example, 7 lines
            // with 4 showing gives 3; at a line height of 13, both the form and the memo grow by
            // 39 pixels.
            int NumLinesToAdd = (MainMessageMemo.Lines.Count - base.MemoLinesShowing(MainMessageMemo));
            int LinesToAdd;
            if (NumLinesToAdd > 0) {
                LinesToAdd = NumLinesToAdd * base.GetMemoLineHeight(MainMessageMemo);
                Height += LinesToAdd;
                MainMessageMemo.Height = MainMessageMemo.Height + LinesToAdd;
            }

            NumLinesToAdd = (HelpMessageMemo.Lines.Count - base.MemoLinesShowing(HelpMessageMemo));
            if (NumLinesToAdd > 0) {
                LinesToAdd = NumLinesToAdd * base.GetMemoLineHeight(HelpMessageMemo);
                Height += LinesToAdd;
                HelpMessageMemo.Height = HelpMessageMemo.Height + LinesToAdd;
                // Moving Top up by the same amount keeps the memo's bottom edge fixed. For
                // example, Top 100 and Height 40 grown by 26 become Top 74 and Height 66, with the
                // bottom still at 140.
                HelpMessageMemo.Top = HelpMessageMemo.Top - LinesToAdd;
            }

            if (FButtonKind == TAskMsgBtn.abOk) {
                // OK-only dialogs take the application title as caption, overriding any caption
                // set earlier.
                Caption = Borland.Vcl.Units.Forms.Application.Title;
            }

            // Depends on button visibility already being decided. With no Cancel button visible,
            // one system-menu entry, given by fixed codes, has its state changed through
            // EnableMenuItem.
            if (!CancelButton.Visible) {
                IntPtr theMenu = Borland.Vcl.Units.Windows.GetSystemMenu(this.Handle, false);
                Borland.Vcl.Units.Windows.EnableMenuItem(theMenu, 61536u, 3u);
            }

            // Hiding the check box removes its height from the form and moves the help memo down
            // by the same amount.
            if (!ShowDontTellMeAgain) {
                DontTellMeAgainCheckBox.Visible = false;
                Height -= DontTellMeAgainCheckBox.Height;
                HelpMessageMemo.Top = HelpMessageMemo.Top + DontTellMeAgainCheckBox.Height;
            } else {
                DontTellMeAgainCheckBox.Checked = FDontTellMeAgain;
            }

        }

        protected internal override void InitButtons()
        {
            // A value with no case shows no button, and an unmatched FDefault below sets no
            // default. Setting Cancel to true makes Escape press that button, so a lone OK also
            // answers Escape.
            switch (FButtonKind) {
                case TAskMsgBtn.ambBtnYesNo: {
                    YesButton.Show();
                    NoButton.Show();
                    break;
                }

                case TAskMsgBtn.abYesNoCancel: {
                    YesButton.Show();
                    NoButton.Show();
                    CancelButton.Show();
                    CancelButton.Cancel = true;
                    break;
                }

                case TAskMsgBtn.abOkCancel: {
                    OkButton.Show();
                    CancelButton.Show();
                    CancelButton.Cancel = true;
                    break;
                }

                case TAskMsgBtn.abOk: {
                    OkButton.Show();
                    OkButton.Cancel = true;
                    break;
                }

            }
            switch (FDefault) {
                case TAskMsgDefaultBtn.db_Yes: {
                    SetDefaultButton(YesButton);
                    break;
                }

                case TAskMsgDefaultBtn.db_No: {
                    SetDefaultButton(NoButton);
                    break;
                }

                case TAskMsgDefaultBtn.db_Ok: {
                    SetDefaultButton(OkButton);
                    break;
                }

                case TAskMsgDefaultBtn.db_Cancel: {
                    SetDefaultButton(CancelButton);
                    break;
                }

            }
            // The help button appears only when the inherited HelpTopic is non-empty.
            // CenterButtons runs after every Show call above.
            if (!string.IsNullOrEmpty(HelpTopic)) {
                BtnHelp.Show();
            }

            CenterButtons();
        }

        /// <summary>
        /// The button fields are stored before DoInit, so they are already set if DoInit leads to
        /// InitButtons, InitDlgIcon or InitForm.
        /// </summary>
        public void Init([In] string Title, TMsgKind AMsgKind, [In] string Msg1, [In] string Msg2, TAskMsgBtn BtnKind, string HelpTopic, TAskMsgDefaultBtn Default, bool ShowDontTellMeAgain, bool CheckedDontTellMeAgain)
        {
            FButtonKind = BtnKind;
            FDefault = Default;
            DoInit(Title, AMsgKind, Msg1, Msg2, HelpTopic, ShowDontTellMeAgain, CheckedDontTellMeAgain);
        }

        public TQuestionDlgExForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifierAttribute("CreateNew")]
        public TQuestionDlgExForm(System.ComponentModel.Component AOwner, int Dummy = 0, [In] TCustomForm.__n0be0df517a220723ab663310 CreateMode = default(TCustomForm.__n0be0df517a220723ab663310)) : base(AOwner, Dummy, CreateMode)
        {
        }

        /// <summary>
        /// Triggers the initializer of Units.UiQuestionDlgExFormUnit before this form type is used.
        /// </summary>
        static TQuestionDlgExForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.UiQuestionDlgExFormUnit).TypeHandle);
        }
    }
}
