/*
 * Builds the same kind of question dialog as TQuestionDlgExForm, but with a single message memo
 * and no help memo. Init records the button set and default button, and the inherited DoInit
 * receives the rest. The overrides fill the memo, pick the icon, show and centre the buttons, and
 * size the form to the message.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

using CYVEVIAMessagesUnit;

using UiBaseMsgDlgUnit;
namespace UiQuestionDlgFormUnit
{
    [TUnitNameAttribute("UiQuestionDlgFormUnit")]
    public class TQuestionDlgForm : UiBaseMsgDlgUnit.TBaseMsgDlgForm
    {
        public TMemo MainMessageMemo;
        public TButton YesButton;
        public TButton NoButton;
        public TButton CancelButton;
        public TButton OkButton;
        public TButton BtnHelp;
        public TCheckBox DontTellMeAgainCheckBox;
        /// <summary>
        /// Set only by Init, and read by the icon, button and form setup overrides.
        /// </summary>
        internal TAskMsgBtn FButtonKind;
        internal TAskMsgDefaultBtn FDefault;
        public void BtnHelpClick(object Sender)
        {
            ShowDlgHelp();
        }

        public void FormKeyDown(object Sender, ref ushort Key, TShiftState Shift)
        {
            // Key code 112 without Shift, Ctrl or Alt runs the same path as the help button.
            if ((Key == 112) && (Shift == 0)) {
                BtnHelpClick(Sender);
            }
        }

        public void DontTellMeAgainCheckBoxClick(object Sender)
        {
            // Keeps the inherited field equal to the box after every click.
            FDontTellMeAgain = DontTellMeAgainCheckBox.Checked;
        }

        protected internal override void SetMainMessage(string Msg)
        {
            base.SetMainMessage(Msg);
            // InitForm measures this memo's line count, so it must hold the text before InitForm
            // runs.
            MainMessageMemo.Text = Msg;
        }

        protected internal override void InitDlgIcon()
        {
            // With only an OK button, a predefined system icon with a fixed id replaces the
            // inherited icon choice.
            if (FButtonKind == TAskMsgBtn.abOk) {
                FDlgIcon.Handle = Borland.Vcl.Units.Windows.LoadIcon(IntPtr.Zero, 32516);
            } else {
                base.InitDlgIcon();
            }

        }

        protected internal override void InitForm()
        {
            // For example, 5 lines with 3 showing and a line height of 16 give 2 extra rows,
            // adding 32 pixels to both the form and the memo. A value of zero or less leaves sizes
            // unchanged.
            int NumLinesToAdd = (MainMessageMemo.Lines.Count - base.MemoLinesShowing(MainMessageMemo));
            if (NumLinesToAdd > 0) {
                int LinesToAdd = NumLinesToAdd * base.GetMemoLineHeight(MainMessageMemo);
                Height += LinesToAdd;
                MainMessageMemo.Height = MainMessageMemo.Height + LinesToAdd;
            }

            // The application title becomes the caption for OK-only dialogs.
            if (FButtonKind == TAskMsgBtn.abOk) {
                Caption = Borland.Vcl.Units.Forms.Application.Title;
            }

            // Uses the visibility already set on the Cancel button to decide whether to change one
            // system-menu entry's state through EnableMenuItem.
            if (!CancelButton.Visible) {
                IntPtr theMenu = Borland.Vcl.Units.Windows.GetSystemMenu(this.Handle, false);
                Borland.Vcl.Units.Windows.EnableMenuItem(theMenu, 61536u, 3u);
            }

            // With nothing laid out below it, hiding the check box only shrinks the form by the
            // box's height, and no control is moved.
            if (!ShowDontTellMeAgain) {
                DontTellMeAgainCheckBox.Visible = false;
                Height -= DontTellMeAgainCheckBox.Height;
            } else {
                DontTellMeAgainCheckBox.Checked = FDontTellMeAgain;
            }

        }

        protected internal override void InitButtons()
        {
            // Shows the buttons for the chosen set. Any other value shows none, and Cancel set to
            // true binds Escape to Cancel, or to OK when OK stands alone.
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
            // Marks one shown button as default; an unmatched value marks none.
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
            // Shown only for a non-empty inherited HelpTopic, before CenterButtons lays out the
            // visible buttons.
            if (!string.IsNullOrEmpty(HelpTopic)) {
                BtnHelp.Show();
            }

            CenterButtons();
        }

        /// <summary>
        /// Stores the button set and default before DoInit, so any setup DoInit triggers finds them
        /// already set.
        /// </summary>
        public void Init([In] string Title, TMsgKind AMsgKind, [In] string Msg1, [In] string Msg2, TAskMsgBtn BtnKind, string HelpTopic, TAskMsgDefaultBtn Default, bool ShowDontTellMeAgain, bool CheckedDontTellMeAgain)
        {
            FButtonKind = BtnKind;
            FDefault = Default;
            DoInit(Title, AMsgKind, Msg1, Msg2, HelpTopic, ShowDontTellMeAgain, CheckedDontTellMeAgain);
        }

        public TQuestionDlgForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        [TIdentifierAttribute("CreateNew")]
        public TQuestionDlgForm(System.ComponentModel.Component AOwner, int Dummy = 0, [In] TCustomForm.__n0be0df517a220723ab663310 CreateMode = default(TCustomForm.__n0be0df517a220723ab663310)) : base(AOwner, Dummy, CreateMode)
        {
        }

        /// <summary>
        /// Forces the initializer of Units.UiQuestionDlgFormUnit before this type is used.
        /// </summary>
        static TQuestionDlgForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.UiQuestionDlgFormUnit).TypeHandle);
        }
    }
}
