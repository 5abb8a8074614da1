// Stand-in for Borland.Vcl's TCollection (Classes): an ordered list of items, each with its own ID.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TCollection
    {
        internal readonly List<TCollectionItem> FItems = new List<TCollectionItem>();
        internal int FNextID;
        int FUpdateCount;

        public int Count { get { return FItems.Count; } }

        protected internal TCollectionItem AddItem(TCollectionItem Item)
        {
            Item.FCollection = this;
            Item.FID = FNextID++;
            FItems.Add(Item);
            return Item;
        }

        /// <summary>The item whose ID is ID (the ID stays when the item moves); null when there is none.</summary>
        public TCollectionItem FindItemID(int ID)
        {
            foreach (TCollectionItem Item in FItems)
                if (Item.FID == ID)
                    return Item;
            return null;
        }

        public virtual void BeginUpdate() { FUpdateCount++; }

        public virtual void EndUpdate() { FUpdateCount--; }

        public int UpdateCount { get { return FUpdateCount; } }

        public virtual void Clear()
        {
            FItems.Clear();
        }
    }
}
