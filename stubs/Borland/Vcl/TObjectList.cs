// Stand-in for Borland.Vcl's TObjectList (Contnrs): a TList that frees its items when it owns them.
namespace Borland.Vcl
{
    public partial class TObjectList : TList
    {
        public bool OwnsObjects;

        public TObjectList() : this(true) { }

        public TObjectList(bool AOwnsObjects) { OwnsObjects = AOwnsObjects; }

        public override void set_Items(int Index, object Value)
        {
            object Old = get_Items(Index);
            base.set_Items(Index, Value);
            if (OwnsObjects && Old != null && !ReferenceEquals(Old, Value))
                Borland.Delphi.TObjectHelper.Free(Old);
        }

        public override void Delete(int Index)
        {
            object Old = get_Items(Index);
            base.Delete(Index);
            if (OwnsObjects && Old != null)
                Borland.Delphi.TObjectHelper.Free(Old);
        }

        public override void Clear()
        {
            while (Count > 0)
                Delete(Count - 1);
        }
    }
}
