// Stand-in for Borland.Vcl's TLVColumnClickEvent (ComCtrls): a click on a list view's column header.
namespace Borland.Vcl
{
    public delegate void TLVColumnClickEvent(object Sender, TListColumn Column);
}
