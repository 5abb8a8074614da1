// Stand-in for Borland.Vcl's TListView (ComCtrls): the list view control forms place.
using System.ComponentModel;

namespace Borland.Vcl
{
    public class TListView : TCustomListView
    {
        public TListView(Component AOwner) : base(AOwner) { }
    }
}
