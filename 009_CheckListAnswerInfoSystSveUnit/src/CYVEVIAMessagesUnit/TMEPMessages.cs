using CYVEVIAMessagesUnit.Interface;

namespace CYVEVIAMessagesUnit
{
    /// <summary>
    /// The Delphi units' way to show a message or ask a question: forwards to the implementation
    /// the program sets at start.
    /// </summary>
    [Borland.Delphi.TUnitName("CYVEVIAMessagesUnit")]
    public class TMEPMessages
    {
        static Interface.IMEPMessages FInterface;

        public static void SetInterface(Interface.IMEPMessages AInterface)
        {
            FInterface = AInterface;
        }

        public static void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, string Caption, string Details)
        {
            FInterface.ErrMsg(Kind, HelpId, Text, Caption, Details);
        }

        /// <summary>ErrMsg without a caption or details (the 062 commands' form).</summary>
        public static void ErrMsg(TErrMsgKind Kind, int HelpId, string Text)
        {
            ErrMsg(Kind, HelpId, Text, "", "");
        }

        /// <summary>ErrMsg as 003's account selection calls it, with a flag after the text; the flag is handed on by nothing here (what it switches stands nowhere).</summary>
        public static void ErrMsg(TErrMsgKind Kind, int HelpId, string Text, bool Flag, string Caption, string Details)
        {
            ErrMsg(Kind, HelpId, Text, Caption, Details);
        }

        /// <summary>Asks the user; without buttons named, a yes/no question (062's form).</summary>
        public static TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons = TAskMsgBtn.ambBtnYesNo, string Action = "")
        {
            return FInterface.AskMsg(HelpId, Text, Buttons, Action);
        }

        /// <summary>A yes/no question under a message-box id (the 062 commands' form; "" at every call, so no id is handed on).</summary>
        public static TAskMsgResult AskMsg(int HelpId, string Text, string messageBoxID)
        {
            return AskMsg(HelpId, Text, TAskMsgBtn.ambBtnYesNo);
        }

        /// <summary>AskMsg as the model manager's Ask function calls it, with a caption and a default button, which the interface does not carry.</summary>
        public static TAskMsgResult AskMsg(int HelpId, string Text, TAskMsgBtn Buttons, string Caption, string Action, TAskMsgDefaultBtn Default)
        {
            return FInterface.AskMsg(HelpId, Text, Buttons, Action);
        }
    }
}
