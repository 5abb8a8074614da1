// Stand-in for Borland.Vcl's TMsgDlgType (Dialogs unit): the kind of a message box.
namespace Borland.Vcl
{
    public enum TMsgDlgType { mtWarning, mtError, mtInformation, mtConfirmation, mtCustom }
}
