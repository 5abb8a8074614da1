/*
 * Shows messages and asks the user questions through dialogs. The longer overloads add an action
 * text, a help topic and a "don't ask again" option.
 */
namespace Core
{
    public interface IMsgDlgService
    {
        void ShowMessage(string msg);

        void ShowMessage(MsgKind kind, int errorCode, string msg);

        /// <summary>
        /// Because dontTellAgain is passed by ref, an implementation can write the user's choice
        /// back to the caller's variable.
        /// </summary>
        void ShowMessage(MsgKind kind, int errorCode, string msg,
            string action, string helpTopic, bool showDontTellAgain, ref bool dontTellAgain);

        AskMsgResult AskMsg(string msg, AskMsgBtn buttons);

        AskMsgResult AskMsg(int errorCode, string msg, AskMsgBtn buttons);

        AskMsgResult AskMsg(int errorCode, string msg,
            string action, AskMsgBtn buttons, string helpTopic,
            AskMsgDefaultBtn defaultBtn, bool showDontAskAgain, ref bool dontAskAgain);
    }

    public enum MsgKind
    {
        None,
        Error,
        Information,
        Warning,
    }

    public enum AskMsgBtn
    {
        Ok,
        OkCancel,
        YesNo,
        YesNoCancel,
    }

    public enum AskMsgDefaultBtn
    {
        None,
        Cancel,
        No,
        Ok,
        Yes,
    }

    /// <summary>
    /// There is no value for a closed dialog, so the implementation has to map that case to one of
    /// these four answers.
    /// </summary>
    public enum AskMsgResult
    {
        Cancel,
        No,
        Ok,
        Yes,
    }
}
