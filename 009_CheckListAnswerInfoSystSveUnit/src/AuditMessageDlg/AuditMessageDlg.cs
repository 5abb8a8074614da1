using System;
using Borland.Vcl;
using CYVEVIAMessagesUnit;

namespace AuditMessageDlg.Units
{
    /// <summary>
    /// Unit class of AuditMessageDlg: the audit program's message dialog, asked through the program's message interface.
    /// </summary>
    [Borland.Delphi.TUnitName("AuditMessageDlg")]
    public sealed class AuditMessageDlg
    {
        /// <summary>
        /// Asks Msg with the buttons (Yes/No/Cancel, Yes/No, OK/Cancel or OK) and gives the button chosen as a modal result
        /// (mrYes, mrNo, mrOk, mrCancel); HelpCtx is the message's help id.
        /// </summary>
        public static int AuMessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButton[] Buttons, int HelpCtx)
        {
            bool Yes = Array.IndexOf(Buttons, TMsgDlgButton.mbYes) >= 0;
            bool Cancel = Array.IndexOf(Buttons, TMsgDlgButton.mbCancel) >= 0;
            TAskMsgBtn AskButtons = Yes ? (Cancel ? TAskMsgBtn.abYesNoCancel : TAskMsgBtn.ambBtnYesNo) : (Cancel ? TAskMsgBtn.abOkCancel : TAskMsgBtn.abOk);
            switch (TMEPMessages.AskMsg(HelpCtx, Msg, AskButtons))
            {
                case TAskMsgResult.amrYes:
                    return Borland.Vcl.Units.Controls.mrYes;
                case TAskMsgResult.amrNo:
                    return Borland.Vcl.Units.Controls.mrNo;
                case TAskMsgResult.mrOK:
                    return Borland.Vcl.Units.Controls.mrOk;
                default:
                    return Borland.Vcl.Units.Controls.mrCancel;
            }
        }
    }
}
