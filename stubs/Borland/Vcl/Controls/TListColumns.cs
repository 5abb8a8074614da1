// Stand-in for Borland.Vcl's TListColumns (ComCtrls): the columns of a list view, in their shown order.
namespace Borland.Vcl
{
    public class TListColumns : TCollection
    {
        public TListColumn Add()
        {
            return (TListColumn)AddItem(new TListColumn());
        }

        public TListColumn get_Items(int Index)
        {
            return (TListColumn)FItems[Index];
        }
    }
}
