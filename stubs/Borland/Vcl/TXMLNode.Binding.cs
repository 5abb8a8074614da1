// Stand-in for Borland.Vcl's XML data binding on TXMLNode (XmlDoc unit): node classes registered per child tag, the rest of IXMLNode.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using Borland.Delphi;

namespace Borland.Vcl
{
    public partial class TXMLNode
    {
        /// <summary>The kind of hosting a hosted node is made with (the binding's own name for TCreateHostedTag).</summary>
        public enum __n067d0dea821bcc8cf9e4e63a : byte { Default = 0 }

        readonly TXMLNode FParentNode;
        Dictionary<string, Type> FChildNodeClasses;
        bool FReadOnly;

        /// <summary>A node of a bound class for ADOMNode, child of AParentNode in OwnerDoc.</summary>
        public TXMLNode(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
        {
            FNode = ADOMNode;
            FParentNode = AParentNode;
            FOwner = OwnerDoc;
        }

        /// <summary>A node hosted on HostNode's element.</summary>
        public TXMLNode(TXMLNode HostNode, TCreateHostedTag HostedTag) : this(HostNode.FNode, HostNode, HostNode.FOwner) { }

        public TXMLNode(TXMLNode HostNode, __n067d0dea821bcc8cf9e4e63a HostedTag) : this(HostNode.FNode, HostNode, HostNode.FOwner) { }

        /// <summary>Runs once the node is made; bound classes register their child node classes here.</summary>
        public virtual void AfterConstruction() { }

        public void RegisterChildNode(string TagName, TClass ChildNodeClass, string NamespaceURI)
        {
            RegisterChildNode(TagName, ChildNodeClass.FInstanceTypeHandle, NamespaceURI);
        }

        public void RegisterChildNode(string TagName, RuntimeTypeHandle ChildNodeClass, string NamespaceURI)
        {
            if (FChildNodeClasses == null)
                FChildNodeClasses = new Dictionary<string, Type>();
            // The class is keyed by tag name alone, so NamespaceURI is ignored here, unlike VCL,
            // which keeps the namespace with each registration.
            FChildNodeClasses[TagName] = Type.GetTypeFromHandle(ChildNodeClass);
        }

        public IXMLNodeList ChildNodes { get { return GetChildNodes(); } }

        public IXMLNodeList AttributeNodes { get { return GetAttributeNodes(); } }

        /// <summary>Makes the node of the class registered for the element's tag, else a plain node.</summary>
        internal static TXMLNode Create(Type NodeClass, XmlNode N, TXMLNode Parent, TXMLDocument Owner)
        {
            // The node classes take the DOM node as IDOMNode or as XmlNode.
            foreach (System.Reflection.ConstructorInfo C in NodeClass.GetConstructors())
            {
                System.Reflection.ParameterInfo[] P = C.GetParameters();
                if (P.Length == 3 && P[1].ParameterType == typeof(TXMLNode) && P[2].ParameterType == typeof(TXMLDocument))
                {
                    TXMLNode Node = (TXMLNode)C.Invoke(new object[] { P[0].ParameterType == typeof(IDOMNode) ? (object)(IDOMNode)N : N, Parent, Owner });
                    Node.AfterConstruction();
                    return Node;
                }
            }
            TXMLNode Result = (TXMLNode)Activator.CreateInstance(NodeClass, N, Parent, Owner);
            Result.AfterConstruction();
            return Result;
        }

        internal IXMLNode CreateChildNode(XmlNode N)
        {
            Type T;
            if (N != null && N.NodeType == XmlNodeType.Element && FChildNodeClasses != null && FChildNodeClasses.TryGetValue(N.Name, out T))
                return Create(T, N, this, FOwner);
            return Wrap(N, FOwner);
        }

        /// <summary>
        /// GenPrefix is ignored here; in VCL it makes a prefix for NamespaceURI when the new
        /// element needs one.
        /// </summary>
        public IXMLNode AddChild(string TagName, string NamespaceURI, bool GenPrefix, int Index)
        {
            IXMLNode N = AddChild(TagName, NamespaceURI);
            if (Index >= 0 && Index < FNode.ChildNodes.Count - 1)
                FNode.InsertBefore(N.GetDOMNode(), FNode.ChildNodes[Index]);
            return N;
        }

        public IXMLNode CloneNode(bool Deep) { return Wrap(FNode.CloneNode(Deep), FOwner); }

        public void DeclareNamespace(string Prefix, string URI)
        {
            ((XmlElement)FNode).SetAttribute(string.IsNullOrEmpty(Prefix) ? "xmlns" : "xmlns:" + Prefix, URI);
        }

        /// <summary>The nearest element (this one or an ancestor) that declares NamespaceURI.</summary>
        public IXMLNode FindNamespaceDecl(string NamespaceURI)
        {
            for (XmlNode N = FNode; N is XmlElement; N = N.ParentNode)
                foreach (XmlAttribute A in N.Attributes)
                    if ((A.Name == "xmlns" || A.Prefix == "xmlns") && A.Value == NamespaceURI)
                        return Wrap(N, FOwner);
            return null;
        }

        public string FindNamespaceURI(string TagOrPrefix)
        {
            string Prefix = TagOrPrefix ?? "";
            int I = Prefix.IndexOf(':');
            if (I >= 0)
                Prefix = Prefix.Substring(0, I);
            return FNode.GetNamespaceOfPrefix(Prefix);
        }

        public object GetAttributeNS(string AttrName, string NamespaceURI)
        {
            XmlElement E = FNode as XmlElement;
            if (E == null || !E.HasAttribute(LocalPart(AttrName), NamespaceURI ?? ""))
                return null;
            return E.GetAttribute(LocalPart(AttrName), NamespaceURI ?? "");
        }

        public void SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            XmlElement E = (XmlElement)FNode;
            if (Value == null)
                E.RemoveAttribute(LocalPart(AttrName), NamespaceURI ?? "");
            else
                E.SetAttribute(LocalPart(AttrName), NamespaceURI ?? "", VarToStr(Value));
        }

        public bool HasAttribute(string Name, string NamespaceURI)
        {
            XmlElement E = FNode as XmlElement;
            return E != null && E.HasAttribute(LocalPart(Name), NamespaceURI ?? "");
        }

        static string LocalPart(string Name)
        {
            int I = (Name ?? "").IndexOf(':');
            return I < 0 ? Name : Name.Substring(I + 1);
        }

        /// <summary>The value of the child node at an index or with a name.</summary>
        public object GetChildValue(object IndexOrName)
        {
            return ChildByIndexOrName(IndexOrName).GetNodeValue();
        }

        public void SetChildValue(object IndexOrName, object Value)
        {
            ChildByIndexOrName(IndexOrName).SetNodeValue(Value);
        }

        IXMLNode ChildByIndexOrName(object IndexOrName)
        {
            if (IndexOrName is int)
                return GetChildNodes().Get((int)IndexOrName);
            return GetChildNodes().GetNode(VarToStr(IndexOrName));
        }

        public IXMLNodeCollection GetCollection() { return this as IXMLNodeCollection; }

        public string GetNamespaceURI() { return FNode.NamespaceURI; }

        public string GetPrefix() { return FNode.Prefix; }

        public bool GetReadOnly() { return FReadOnly; }

        /// <summary>
        /// The flag is only stored: no method here checks it, whereas VCL raises an error when a
        /// read-only node is changed.
        /// </summary>
        public void SetReadOnly(bool Value) { FReadOnly = Value; }

        public void Normalize() { FNode.Normalize(); }

        /// <summary>The wrapper reads the DOM each time, so there is nothing to bring up to date.</summary>
        public void Resync() { }

        public void TransformNode(IXMLNode stylesheet, ref string output)
        {
            using (StringWriter W = new StringWriter())
            {
                Transform(stylesheet, XmlWriter.Create(W, new XslCompiledTransform().OutputSettings));
                output = W.ToString();
            }
        }

        public void TransformNode(IXMLNode stylesheet, IXMLDocument output)
        {
            string S = "";
            TransformNode(stylesheet, ref S);
            output.LoadFromXML(S);
        }

        void Transform(IXMLNode stylesheet, XmlWriter W)
        {
            XslCompiledTransform T = new XslCompiledTransform();
            T.Load((XmlNode)stylesheet.GetDOMNode());
            T.Transform(FNode, W);
            W.Flush();
        }
    }

    /// <summary>How a hosted node is made.</summary>
    public enum TCreateHostedTag : byte { FAsChild = 0 }
}
