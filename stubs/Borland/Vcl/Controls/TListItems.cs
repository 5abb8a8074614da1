// Stand-in for Borland.Vcl's TListItems (ComCtrls): the rows of a list view.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TListItems
    {
        internal readonly TCustomListView FOwner;
        internal readonly List<TListItem> FItems = new List<TListItem>();
        int FUpdateCount;

        public TListItems(TCustomListView AOwner) { FOwner = AOwner; }

        /// <summary>Setting the count (of a virtual list) makes that many rows, empty until read.</summary>
        public int Count
        {
            get { return FItems.Count; }
            set
            {
                while (FItems.Count > value)
                    Delete(FItems.Count - 1);
                while (FItems.Count < value)
                    Add();
            }
        }

        /// <summary>A row of a virtual list is filled by the list view's OnData each time it is read.</summary>
        public TListItem this[int Index]
        {
            get
            {
                TListItem Item = FItems[Index];
                if (FOwner.OwnerData && FOwner.OnData != null)
                {
                    Item.Caption = "";
                    Item.SubItems.Clear();
                    FOwner.OnData(FOwner, Item);
                }
                return Item;
            }
        }

        public TListItem Add()
        {
            TListItem Item = new TListItem();
            Item.FOwner = this;
            FItems.Add(Item);
            return Item;
        }

        public void Delete(int Index)
        {
            TListItem Item = FItems[Index];
            if (FOwner.FSelected == Item)
                FOwner.FSelected = null;
            if (FOwner.FItemFocused == Item)
                FOwner.FItemFocused = null;
            FItems.RemoveAt(Index);
            Item.FOwner = null;
        }

        public void Clear()
        {
            while (FItems.Count > 0)
                Delete(FItems.Count - 1);
        }

        public void BeginUpdate() { FUpdateCount++; }
        public void EndUpdate() { FUpdateCount--; }
        public bool Updating { get { return FUpdateCount > 0; } }
    }
}
