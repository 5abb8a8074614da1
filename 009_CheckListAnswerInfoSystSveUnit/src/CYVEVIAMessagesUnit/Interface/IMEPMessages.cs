namespace CYVEVIAMessagesUnit.Interface
{
    /// <summary>
    /// Shows the Delphi units' messages and questions; the program hands its implementation in
    /// through TMEPMessages.SetInterface at start.
    /// </summary>
    public interface IMEPMessages
    {
        void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details);
        TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Action);
    }
}
