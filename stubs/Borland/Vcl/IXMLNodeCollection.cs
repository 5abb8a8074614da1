// Stand-in for Borland.Vcl's IXMLNodeCollection (XmlIntf unit): the items of a bound collection node.
namespace Borland.Vcl
{
    public interface IXMLNodeCollection
    {
        int GetCount();
        IXMLNode GetNode(int Index);
        void Clear();
        void Delete(int Index);
        int Remove(IXMLNode AItem);
    }
}
