// Stand-in for Borland.Vcl's IInterfaceList (Classes unit): a list of interface references.
namespace Borland.Vcl
{
    public interface IInterfaceList
    {
        object Get(int Index);
        int GetCount();
        int Add(object Item);
        int Remove(object Item);
        void Clear();
    }
}
