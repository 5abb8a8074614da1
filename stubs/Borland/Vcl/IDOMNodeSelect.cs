// Stand-in for Borland.Vcl's IDOMNodeSelect and IDOMNodeList (XmlDom unit): a DOM node's XPath selection and the nodes it finds.
using System.Xml;

namespace Borland.Vcl
{
    public interface IDOMNodeSelect
    {
        IDOMNodeList selectNodes(string nodePath);
    }

    public sealed class IDOMNodeList
    {
        readonly XmlNodeList FList;

        internal IDOMNodeList(XmlNodeList List) { FList = List; }

        public int length { get { return FList.Count; } }

        public IDOMNode get_item(int Index) { return FList[Index]; }
    }

    public sealed partial class IDOMNode : IDOMNodeSelect
    {
        public IDOMNodeList selectNodes(string nodePath) { return new IDOMNodeList(FNode.SelectNodes(nodePath)); }
    }
}
