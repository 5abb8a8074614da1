// Stand-in for Borland.Vcl's TLVOwnerDataEvent (ComCtrls): a virtual list view asks for a row's texts.
namespace Borland.Vcl
{
    public delegate void TLVOwnerDataEvent(object Sender, TListItem Item);
}
