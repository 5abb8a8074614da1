// Stand-in for Borland.Vcl.Units.Dialogs' message boxes: no window opens and no one answers here, so MessageDlg gives mrNone and InputQuery is cancelled.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class Dialogs
    {
        public static void ShowMessage(string Msg) { }

        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx) { return Controls.mrNone; }

        /// <summary>The input box: no one types an answer here, so it is cancelled and Value stays as it was.</summary>
        public static bool InputQuery(string ACaption, string APrompt, ref string Value) { return false; }
    }
}
