// Stand-in for Borland.Vcl's TListColumns (ComCtrls): the columns of a list view, in their shown order.
namespace Borland.Vcl
{
    public class TListColumns : TCollection
    {
        internal TCustomListView FOwner;

        public TListColumn Add()
        {
            return (TListColumn)AddItem(new TListColumn());
        }

        public TListColumn get_Items(int Index)
        {
            return (TListColumn)FItems[Index];
        }

        /// <summary>The list view the columns belong to.</summary>
        public TCustomListView Owner() { return FOwner; }
    }
}
