// Stand-in for Borland.Vcl.Units.Dialogs' message boxes: no window opens and no one answers here, so MessageDlg gives mrNone.
using Borland.Vcl;

namespace Borland.Vcl.Units
{
    public sealed partial class Dialogs
    {
        public static void ShowMessage(string Msg) { }

        public static int MessageDlg(string Msg, TMsgDlgType DlgType, TMsgDlgButtons Buttons, int HelpCtx) { return Controls.mrNone; }
    }
}
