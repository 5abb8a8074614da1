// Stand-in for Borland.Vcl's TXMLNode and TXMLNodeList (XmlDoc unit): IXMLNode/IXMLNodeList over System.Xml nodes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Borland.Vcl
{
    public partial class TXMLNode : IXMLNode
    {
        readonly XmlNode FNode;
        readonly TXMLDocument FOwner;

        TXMLNode(XmlNode Node, TXMLDocument Owner) { FNode = Node; FOwner = Owner; }

        internal static IXMLNode Wrap(XmlNode Node, TXMLDocument Owner)
        {
            return Node == null ? null : new TXMLNode(Node, Owner);
        }

        public override bool Equals(object obj)
        {
            TXMLNode O = obj as TXMLNode;
            return O != null && ReferenceEquals(O.FNode, FNode);
        }

        public override int GetHashCode() { return FNode.GetHashCode(); }

        public IDOMNode GetDOMNode() { return FNode; }

        public IXMLNodeList GetChildNodes() { return new TXMLNodeList(FNode, FOwner, false, this); }

        public IXMLNodeList GetAttributeNodes() { return new TXMLNodeList(FNode, FOwner, true); }

        public IXMLNode AddChild(string TagName) { return AddChild(TagName, FNode.NamespaceURI); }

        public IXMLNode AddChild(string TagName, string NamespaceURI)
        {
            XmlDocument D = FNode as XmlDocument ?? FNode.OwnerDocument;
            // A prefixed name without a URI takes the URI its prefix is declared with where it is added.
            int Colon = TagName.IndexOf(':');
            if (string.IsNullOrEmpty(NamespaceURI) && Colon > 0)
                NamespaceURI = FNode.GetNamespaceOfPrefix(TagName.Substring(0, Colon));
            XmlElement E = D.CreateElement(TagName, NamespaceURI ?? "");
            FNode.AppendChild(E);
            return CreateChildNode(E);
        }

        /// <summary>Adds an element at child position Index; -1 appends it.</summary>
        public IXMLNode AddChild(string TagName, int Index)
        {
            IXMLNode N = AddChild(TagName);
            if (Index >= 0 && Index < FNode.ChildNodes.Count - 1)
                FNode.InsertBefore(N.GetDOMNode(), FNode.ChildNodes[Index]);
            return N;
        }

        public string GetNodeName() { return FNode.Name; }

        public string GetLocalName() { return FNode.LocalName; }

        public TNodeType GetNodeType()
        {
            switch (FNode.NodeType)
            {
                case XmlNodeType.Element: return TNodeType.ntElement;
                case XmlNodeType.Attribute: return TNodeType.ntAttribute;
                case XmlNodeType.Text: return TNodeType.ntText;
                case XmlNodeType.CDATA: return TNodeType.ntCData;
                case XmlNodeType.Comment: return TNodeType.ntComment;
                case XmlNodeType.Document: return TNodeType.ntDocument;
                case XmlNodeType.ProcessingInstruction: return TNodeType.ntProcessingInstr;
                // Entity references, entities, document types, fragments and notations all fall to
                // ntReserved here, while VCL gives each of them its own TNodeType value.
                default: return TNodeType.ntReserved;
            }
        }

        public bool GetIsTextElement()
        {
            return FNode.NodeType == XmlNodeType.Element && FNode.ChildNodes.Count == 1
                && (FNode.FirstChild.NodeType == XmlNodeType.Text || FNode.FirstChild.NodeType == XmlNodeType.CDATA);
        }

        /// <summary>The text of a text element, or of a text node; other elements have none.</summary>
        public string GetText()
        {
            if (FNode.NodeType != XmlNodeType.Element)
                return FNode.Value ?? "";
            if (FNode.ChildNodes.Count == 0)
                return "";
            if (!GetIsTextElement())
                throw new EXMLDocError("Element \"" + FNode.Name + "\" does not contain a single text node");
            return FNode.FirstChild.Value;
        }

        public void SetText(string Value)
        {
            if (FNode.NodeType != XmlNodeType.Element)
            {
                FNode.Value = Value;
                return;
            }
            while (FNode.HasChildNodes)
                FNode.RemoveChild(FNode.FirstChild);
            if (!string.IsNullOrEmpty(Value))
                FNode.AppendChild(FNode.OwnerDocument.CreateTextNode(Value));
        }

        public object GetNodeValue()
        {
            string S = FNode.NodeType == XmlNodeType.Element ? (FNode.ChildNodes.Count == 0 ? null : GetText()) : FNode.Value;
            return S;
        }

        public void SetNodeValue(object Value) { SetText(VarToStr(Value)); }

        internal static string VarToStr(object Value)
        {
            if (Value == null || Value is DBNull)
                return "";
            if (Value is bool)
                return (bool)Value ? "true" : "false";
            IFormattable F = Value as IFormattable;
            return F != null ? F.ToString(null, CultureInfo.CurrentCulture) : Value.ToString();
        }

        /// <summary>The attribute's value, or null when the element has no such attribute.</summary>
        public object GetAttribute(string AttrName)
        {
            XmlElement E = FNode as XmlElement;
            if (E == null || !E.HasAttribute(AttrName))
                return null;
            return E.GetAttribute(AttrName);
        }

        public void SetAttribute(string AttrName, object Value)
        {
            XmlElement E = (XmlElement)FNode;
            if (Value == null)
                E.RemoveAttribute(AttrName);
            else
                E.SetAttribute(AttrName, VarToStr(Value));
        }

        public bool HasAttribute(string Name)
        {
            XmlElement E = FNode as XmlElement;
            return E != null && E.HasAttribute(Name);
        }

        public bool GetHasChildNodes() { return FNode.HasChildNodes; }

        public IXMLNode GetParentNode() { return Wrap(FNode.ParentNode, FOwner); }

        public IXMLNode NextSibling() { return Wrap(FNode.NextSibling, FOwner); }

        public IXMLNode PreviousSibling() { return Wrap(FNode.PreviousSibling, FOwner); }

        public IXMLDocument GetOwnerDocument() { return FOwner; }

        public string GetXML() { return FNode.OuterXml; }
    }

    public class TXMLNodeList : IXMLNodeList
    {
        readonly XmlNode FParent;
        readonly TXMLDocument FOwner;
        readonly bool FAttributes;
        readonly TXMLNode FParentNode;
        readonly string FItemTag;

        /// <summary>ParentNode (when given) makes the children, as the node classes it registered; ItemTag keeps only those elements.</summary>
        internal TXMLNodeList(XmlNode Parent, TXMLDocument Owner, bool Attributes = false, TXMLNode ParentNode = null, string ItemTag = null)
        {
            FParent = Parent;
            FOwner = Owner;
            FAttributes = Attributes;
            FParentNode = ParentNode;
            FItemTag = ItemTag;
        }

        IXMLNode Child(XmlNode N)
        {
            return FParentNode != null ? FParentNode.CreateChildNode(N) : TXMLNode.Wrap(N, FOwner);
        }

        IList<XmlNode> Items()
        {
            List<XmlNode> L = new List<XmlNode>();
            if (FAttributes)
            {
                if (FParent.Attributes != null)
                    foreach (XmlNode N in FParent.Attributes)
                        L.Add(N);
            }
            else
                foreach (XmlNode N in FParent.ChildNodes)
                    if (FItemTag == null || (N.NodeType == XmlNodeType.Element && N.Name == FItemTag))
                        L.Add(N);
            return L;
        }

        public int GetCount() { return Items().Count; }

        public IXMLNode Get(int Index)
        {
            IList<XmlNode> L = Items();
            if (Index < 0 || Index >= L.Count)
                throw new EXMLDocError("List index out of bounds (" + Index + ")");
            return Child(L[Index]);
        }

        public IXMLNode get_Nodes(int Index) { return Get(Index); }

        public IXMLNode GetNode(int Index) { return Get(Index); }

        // An index may come as text (OleVariantHelper.op_Implicit gives a string); no XML name starts with a digit.
        public IXMLNode GetNode(object IndexOrName)
        {
            int Index;
            if (IndexOrName is int)
                return Get((int)IndexOrName);
            if (IndexOrName is string && int.TryParse((string)IndexOrName, out Index))
                return Get(Index);
            return get_Nodes(TXMLNode.VarToStr(IndexOrName));
        }

        /// <summary>The named node; a missing one is made when the document auto-creates nodes.</summary>
        public IXMLNode get_Nodes(string Name)
        {
            IXMLNode N = FindNode(Name);
            if (N == null)
            {
                if (FOwner == null || !FOwner.AutoCreate || FAttributes)
                    throw new EXMLDocError("Node \"" + Name + "\" not found");
                N = FParentNode != null ? FParentNode.AddChild(Name) : TXMLNode.Wrap(FParent, FOwner).AddChild(Name);
            }
            return N;
        }

        public IXMLNode GetNode(string Name) { return GetNode((object)Name); }

        public IXMLNode First() { IList<XmlNode> L = Items(); return L.Count == 0 ? null : Child(L[0]); }

        public IXMLNode Last() { IList<XmlNode> L = Items(); return L.Count == 0 ? null : Child(L[L.Count - 1]); }

        public IXMLNode FindNode(string NodeName)
        {
            foreach (XmlNode N in Items())
                if (N.Name == NodeName || (N.LocalName == NodeName && N.Prefix.Length == 0))
                    return Child(N);
            return null;
        }

        public IXMLNode FindNode(string NodeName, string NamespaceURI)
        {
            foreach (XmlNode N in Items())
                if (N.LocalName == NodeName && N.NamespaceURI == (NamespaceURI ?? ""))
                    return Child(N);
            return null;
        }

        public int Add(IXMLNode Node)
        {
            XmlNode N = Node.GetDOMNode();
            if (N.OwnerDocument != (FParent as XmlDocument ?? FParent.OwnerDocument))
                N = (FParent as XmlDocument ?? FParent.OwnerDocument).ImportNode(N, true);
            FParent.AppendChild(N);
            return GetCount() - 1;
        }

        public int IndexOf(IXMLNode Node)
        {
            IList<XmlNode> L = Items();
            XmlNode N = Node == null ? null : Node.GetDOMNode();
            for (int I = 0; I < L.Count; I++)
                if (ReferenceEquals(L[I], N))
                    return I;
            return -1;
        }

        public int IndexOf(string Name)
        {
            IXMLNode N = FindNode(Name);
            return N == null ? -1 : IndexOf(N);
        }

        public int Remove(IXMLNode Node)
        {
            int I = IndexOf(Node);
            if (I >= 0)
                Delete(I);
            return I;
        }

        public int Delete(int Index)
        {
            XmlNode N = Items()[Index];
            if (FAttributes)
                FParent.Attributes.Remove((XmlAttribute)N);
            else
                FParent.RemoveChild(N);
            return Index;
        }

        public int Delete(string Name)
        {
            int I = IndexOf(Name);
            if (I >= 0)
                Delete(I);
            return I;
        }

        public void Clear()
        {
            for (int I = GetCount() - 1; I >= 0; I--)
                Delete(I);
        }
    }

    public class EXMLDocError : Exception { public EXMLDocError(string Msg) : base(Msg) { } }
}
