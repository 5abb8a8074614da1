// Stand-in for Borland.Vcl's IDOMNode (XmlDom unit): the DOM node under an IXMLNode, here a System.Xml.XmlNode (the two convert into each other).
using System.Xml;

namespace Borland.Vcl
{
    public sealed partial class IDOMNode
    {
        readonly XmlNode FNode;

        IDOMNode(XmlNode Node) { FNode = Node; }

        public static implicit operator IDOMNode(XmlNode Node) { return Node == null ? null : new IDOMNode(Node); }

        public static implicit operator XmlNode(IDOMNode Node) { return Node == null ? null : Node.FNode; }

        public XmlDocument OwnerDocument { get { return FNode.OwnerDocument; } }

        public XmlNode AppendChild(XmlNode NewChild) { return FNode.AppendChild(NewChild); }

        public IDOMNode appendChild(IDOMNode NewChild) { return FNode.AppendChild(NewChild); }
    }
}
