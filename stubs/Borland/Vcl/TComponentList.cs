// Stand-in for Borland.Vcl's TComponentList (Contnrs): an object list of components.
namespace Borland.Vcl
{
    public class TComponentList : TObjectList
    {
        public TComponentList(bool AOwnsObjects) : base(AOwnsObjects) { }
    }
}
