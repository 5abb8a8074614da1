// Stand-in for Borland.Vcl's TXMLNodeCollection (XmlDoc unit): a bound node whose ItemTag children are its items.
using System;
using System.Xml;

namespace Borland.Vcl
{
    public class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
    {
        public string ItemTag = "";
        public Type ItemInterface;

        public TXMLNodeCollection(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

        public TXMLNodeCollection(TXMLNode HostNode, TCreateHostedTag HostedTag) : base(HostNode, HostedTag) { }

        public TXMLNodeCollection(TXMLNode HostNode, __n067d0dea821bcc8cf9e4e63a HostedTag) : base(HostNode, HostedTag) { }

        /// <summary>The items: the child elements named ItemTag, as their registered class.</summary>
        public IXMLNodeList List { get { return new TXMLNodeList(GetDOMNode(), (TXMLDocument)GetOwnerDocument(), false, this, ItemTag); } }

        public int GetCount() { return List.GetCount(); }

        public IXMLNode GetNode(int Index) { return List.Get(Index); }

        /// <summary>A new item element at item position Index (-1: after the last item).</summary>
        public IXMLNode AddItem(int Index)
        {
            XmlNode Parent = GetDOMNode();
            XmlElement E = (Parent.OwnerDocument ?? (XmlDocument)Parent).CreateElement(ItemTag, Parent.NamespaceURI);
            int Count = GetCount();
            if (Index >= 0 && Index < Count)
                Parent.InsertBefore(E, List.Get(Index).GetDOMNode());
            else
                Parent.AppendChild(E);
            return CreateChildNode(E);
        }

        public void Clear() { List.Clear(); }

        public void Delete(int Index) { List.Delete(Index); }

        public int Remove(IXMLNode AItem) { return List.Remove(AItem); }
    }
}
