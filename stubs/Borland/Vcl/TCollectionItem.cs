// Stand-in for Borland.Vcl's TCollectionItem (Classes): an item with a fixed ID and a position (Index) that can be moved.
namespace Borland.Vcl
{
    public class TCollectionItem
    {
        internal TCollection FCollection;
        internal int FID;

        public TCollectionItem() { }

        /// <summary>An item made for a collection joins it at the end, as in the VCL.</summary>
        public TCollectionItem(TCollection Collection)
        {
            if (Collection != null)
                Collection.AddItem(this);
        }

        public TCollection Collection { get { return FCollection; } }

        public int ID { get { return FID; } }

        public int Index
        {
            get { return FCollection == null ? -1 : FCollection.FItems.IndexOf(this); }
            set
            {
                int Old = Index;
                if (Old < 0 || value == Old)
                    return;
                if (value < 0 || value >= FCollection.FItems.Count)
                    value = FCollection.FItems.Count - 1;
                FCollection.FItems.RemoveAt(Old);
                FCollection.FItems.Insert(value, this);
            }
        }
    }
}
