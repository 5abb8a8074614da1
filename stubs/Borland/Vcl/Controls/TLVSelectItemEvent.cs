// Stand-in for Borland.Vcl's TLVSelectItemEvent (ComCtrls): a list view row was selected or unselected.
namespace Borland.Vcl
{
    public delegate void TLVSelectItemEvent(object Sender, TListItem Item, bool Selected);
}
