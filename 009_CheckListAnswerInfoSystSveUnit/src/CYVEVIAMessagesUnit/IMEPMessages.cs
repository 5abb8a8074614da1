namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// The Delphi program's message interface (051's TCyveviaMessageInterface shows its messages and questions in the
    /// program's dialogs); CYVEVIAMessagesUnit.Interface.IMEPMessages is the later program's shorter form of it.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public interface IMEPMessages
    {
        void ErrMsg(TErrMsgKind Kind, int ErrorCode, [System.Runtime.InteropServices.In] string Msg, string Action, string HelpTopic, bool ShowDontTellAgain, ref bool DontTellAgain);

        TAskMsgResult AskMsg(int ErrorCode, [System.Runtime.InteropServices.In] string Msg, string Action, TAskMsgBtn Buttons, string HelpTopic, TAskMsgDefaultBtn Default, bool ShowDontAskAgain, ref bool DontAskAgain);
    }
}
