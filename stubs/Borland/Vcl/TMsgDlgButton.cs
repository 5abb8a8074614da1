// Stand-in for Borland.Vcl's TMsgDlgButton (Dialogs unit): one button of a message box.
namespace Borland.Vcl
{
    public enum TMsgDlgButton { mbYes, mbNo, mbOK, mbCancel, mbAbort, mbRetry, mbIgnore, mbAll, mbNoToAll, mbYesToAll, mbHelp }
}
