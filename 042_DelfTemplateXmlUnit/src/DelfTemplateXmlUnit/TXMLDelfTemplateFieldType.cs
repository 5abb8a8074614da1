/*
 * Wraps one XML element of a template field as a typed node. The Value property reads and writes
 * the text of its "value" child element, and the Nothing property maps a boolean onto a "nothing"
 * attribute. The rest of the class is forwarding: IXMLNode members are implemented explicitly and
 * routed through protected internal methods that hide the TXMLNode member of the same name and
 * call the base one. Instances are built either around an existing DOM node with its parent and
 * owner document, or hosted on another node. The static constructor runs the DelfTemplateXmlUnit
 * unit class's type initializer before this class is used.
 */
using System.Runtime.InteropServices;
using Borland.Vcl;
using System;
using Borland.Delphi;
namespace DelfTemplateXmlUnit
{
    [TUnitName("DelfTemplateXmlUnit")]
    public class TXMLDelfTemplateFieldType : TXMLNode, IXMLDelfTemplateFieldType, IXMLNode
    {
        /// <summary>
        /// Field text lives in a child element named "value", not in this element's own text, so
        /// both accessors go through ChildNodes.
        /// </summary>
        string IXMLDelfTemplateFieldType.Value
        {
            get
            {
                // The child is looked up by name. The string is wrapped as an OleVariant because
                // GetNode takes a variant index. The text read from it is passed through the
                // unit's DecodeStr before it is returned.
                string result = DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.DecodeStr(ChildNodes.GetNode((object)OleVariantHelper.op_Implicit("value")).GetText());
                return result;
            }

            set
            {
                // The setter stores the given string directly as the child's text, with no call
                // into the unit class.
                ChildNodes.GetNode((object)OleVariantHelper.op_Implicit("value")).SetText(value);
            }

        }

        /// <summary>
        /// The flag is kept as an attribute whose presence and exact text decide the value, so
        /// reading never changes the element.
        /// </summary>
        bool IXMLDelfTemplateFieldType.Nothing
        {
            get
            {
                IXMLNode node = AttributeNodes.FindNode("nothing");
                bool result;
                // Only the exact text "1" reads as true. A missing attribute, an empty value, "0",
                // or "true" all read as false.
                if ((node == null) || node.GetText() != "1")
                    result = false;
                else
                    result = true;
                return result;
            }

            set
            {
                if (value)
                {
                    // Stores the char '1', converted to a variant, which gives the only text the
                    // getter treats as true.
                    SetAttribute("nothing", (object)OleVariantHelper.op_Implicit('1'));
                }
                else
                {
                    // Clearing the flag removes the attribute instead of writing "0", so the
                    // element carries no trace of it. If the attribute is already absent, the null
                    // check skips the removal.
                    IXMLNode node = AttributeNodes.FindNode("nothing");
                    if (node != null)
                    {
                        AttributeNodes.Remove(node);
                    }
                }
            }

        }

        /// <summary>
        /// Forces the static constructor of the DelfTemplateXmlUnit unit class to run first, so
        /// whatever that class initializes is in place before Value calls DecodeStr.
        /// </summary>
        static TXMLDelfTemplateFieldType()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
        }

        /// <summary>
        /// Binds this wrapper to an existing DOM node. The parent node and owner document are
        /// handed unchanged to TXMLNode.
        /// </summary>
        public TXMLDelfTemplateFieldType([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        /// <summary>
        /// Hosted form. It is built on an existing node, with l passed through to the base
        /// constructor and defaulting to the enum value 0.
        /// </summary>
        [TIdentifier("CreateHosted")]
        public TXMLDelfTemplateFieldType(TXMLNode HostNode, [In][DefaultParameterValue((TXMLNode.__n067d0dea821bcc8cf9e4e63a)0)] TXMLNode.__n067d0dea821bcc8cf9e4e63a l) : base(HostNode, l)
        {
        }

        /// <summary>
        /// Each member from here on has the same shape: a protected internal method that hides the
        /// TXMLNode member via new and calls base, followed by an explicit IXMLNode implementation
        /// that calls that method. Calls through the interface therefore reach the base class
        /// behavior without touching the template-specific properties.
        /// </summary>
        [return: OleVariant]
        protected internal new object GetAttribute([In] string AttrName)
        {
            return base.GetAttribute(AttrName);
        }

        /// <summary>
        /// Calls through IXMLNode land here and then go to the hiding method above. A change to the
        /// protected method therefore affects interface callers too.
        /// </summary>
        object IXMLNode.GetAttribute(string AttrName)
        {
            return GetAttribute(AttrName);
        }

        protected internal new IXMLNodeList GetAttributeNodes()
        {
            return base.GetAttributeNodes();
        }

        IXMLNodeList IXMLNode.GetAttributeNodes()
        {
            return GetAttributeNodes();
        }

        protected internal new IXMLNodeList GetChildNodes()
        {
            return base.GetChildNodes();
        }

        IXMLNodeList IXMLNode.GetChildNodes()
        {
            return GetChildNodes();
        }

        [return: OleVariant]
        protected internal new object GetChildValue([In][OleVariant] object IndexOrName)
        {
            return base.GetChildValue(IndexOrName);
        }

        object IXMLNode.GetChildValue(object IndexOrName)
        {
            return GetChildValue(IndexOrName);
        }

        protected internal new IXMLNodeCollection GetCollection()
        {
            return base.GetCollection();
        }

        IXMLNodeCollection IXMLNode.GetCollection()
        {
            return GetCollection();
        }

        protected internal new IDOMNode GetDOMNode()
        {
            return base.GetDOMNode();
        }

        IDOMNode IXMLNode.GetDOMNode()
        {
            return GetDOMNode();
        }

        protected internal new bool GetHasChildNodes()
        {
            return base.GetHasChildNodes();
        }

        bool IXMLNode.GetHasChildNodes()
        {
            return GetHasChildNodes();
        }

        protected internal new bool GetIsTextElement()
        {
            return base.GetIsTextElement();
        }

        bool IXMLNode.GetIsTextElement()
        {
            return GetIsTextElement();
        }

        protected internal new string GetLocalName()
        {
            return base.GetLocalName();
        }

        string IXMLNode.GetLocalName()
        {
            return GetLocalName();
        }

        protected internal new string GetNamespaceURI()
        {
            return base.GetNamespaceURI();
        }

        string IXMLNode.GetNamespaceURI()
        {
            return GetNamespaceURI();
        }

        protected internal new string GetNodeName()
        {
            return base.GetNodeName();
        }

        string IXMLNode.GetNodeName()
        {
            return GetNodeName();
        }

        protected internal new TNodeType GetNodeType()
        {
            return base.GetNodeType();
        }

        TNodeType IXMLNode.GetNodeType()
        {
            return GetNodeType();
        }

        [return: OleVariant]
        protected internal new object GetNodeValue()
        {
            return base.GetNodeValue();
        }

        object IXMLNode.GetNodeValue()
        {
            return GetNodeValue();
        }

        protected internal new IXMLDocument GetOwnerDocument()
        {
            return base.GetOwnerDocument();
        }

        IXMLDocument IXMLNode.GetOwnerDocument()
        {
            return GetOwnerDocument();
        }

        protected internal new IXMLNode GetParentNode()
        {
            return base.GetParentNode();
        }

        IXMLNode IXMLNode.GetParentNode()
        {
            return GetParentNode();
        }

        protected internal new string GetPrefix()
        {
            return base.GetPrefix();
        }

        string IXMLNode.GetPrefix()
        {
            return GetPrefix();
        }

        protected internal new bool GetReadOnly()
        {
            return base.GetReadOnly();
        }

        bool IXMLNode.GetReadOnly()
        {
            return GetReadOnly();
        }

        /// <summary>
        /// This is the element's own text. It is separate from Value, which reads the "value"
        /// child.
        /// </summary>
        protected internal new string GetText()
        {
            return base.GetText();
        }

        string IXMLNode.GetText()
        {
            return GetText();
        }

        protected internal new string GetXML()
        {
            return base.GetXML();
        }

        string IXMLNode.GetXML()
        {
            return GetXML();
        }

        /// <summary>
        /// The Nothing setter uses this path to write the "nothing" attribute, so a change here
        /// alters how the flag is stored.
        /// </summary>
        protected internal new void SetAttribute([In] string AttrName, [In][OleVariant] object Value)
        {
            base.SetAttribute(AttrName, Value);
        }

        void IXMLNode.SetAttribute(string AttrName, object Value)
        {
            SetAttribute(AttrName, Value);
        }

        protected internal new void SetChildValue([In][OleVariant] object IndexOrName, [In][OleVariant] object Value)
        {
            base.SetChildValue(IndexOrName, Value);
        }

        void IXMLNode.SetChildValue(object IndexOrName, object Value)
        {
            SetChildValue(IndexOrName, Value);
        }

        protected internal new void SetNodeValue([In][OleVariant] object Value)
        {
            base.SetNodeValue(Value);
        }

        void IXMLNode.SetNodeValue(object Value)
        {
            SetNodeValue(Value);
        }

        protected internal new void SetReadOnly([In] bool Value)
        {
            base.SetReadOnly(Value);
        }

        void IXMLNode.SetReadOnly(bool Value)
        {
            SetReadOnly(Value);
        }

        protected internal new void SetText([In] string Value)
        {
            base.SetText(Value);
        }

        void IXMLNode.SetText(string Value)
        {
            SetText(Value);
        }

        /// <summary>
        /// Index defaults to -1 when callers omit it. Both arguments go to the base class
        /// unchanged.
        /// </summary>
        protected internal new IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
        {
            return base.AddChild(TagName, Index);
        }

        IXMLNode IXMLNode.AddChild(string TagName, int Index)
        {
            return AddChild(TagName, Index);
        }

        /// <summary>
        /// This namespace-aware overload has no protected companion and calls the base AddChild
        /// directly. Callers holding the class type, rather than the interface, cannot reach it
        /// without a cast to IXMLNode.
        /// </summary>
        IXMLNode IXMLNode.AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
        {
            return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
        }

        protected internal new IXMLNode CloneNode(bool Deep)
        {
            return base.CloneNode(Deep);
        }

        IXMLNode IXMLNode.CloneNode(bool Deep)
        {
            return CloneNode(Deep);
        }

        protected internal new void DeclareNamespace([In] string Prefix, [In] string URI)
        {
            base.DeclareNamespace(Prefix, URI);
        }

        void IXMLNode.DeclareNamespace(string Prefix, string URI)
        {
            DeclareNamespace(Prefix, URI);
        }

        protected internal new string FindNamespaceURI([In] string TagOrPrefix)
        {
            return base.FindNamespaceURI(TagOrPrefix);
        }

        string IXMLNode.FindNamespaceURI(string TagOrPrefix)
        {
            return FindNamespaceURI(TagOrPrefix);
        }

        protected internal new IXMLNode FindNamespaceDecl([In] string NamespaceURI)
        {
            return base.FindNamespaceDecl(NamespaceURI);
        }

        IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
        {
            return FindNamespaceDecl(NamespaceURI);
        }

        [return: OleVariant]
        protected internal new object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
        {
            return base.GetAttributeNS(AttrName, NamespaceURI);
        }

        object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
        {
            return GetAttributeNS(AttrName, NamespaceURI);
        }

        protected internal new bool HasAttribute([In] string Name)
        {
            return base.HasAttribute(Name);
        }

        bool IXMLNode.HasAttribute(string Name)
        {
            return HasAttribute(Name);
        }

        /// <summary>
        /// The two-argument HasAttribute likewise skips the hiding layer and goes straight to the
        /// base class. Only the single-name form is exposed as protected internal.
        /// </summary>
        bool IXMLNode.HasAttribute([In] string Name, [In] string NamespaceURI)
        {
            return base.HasAttribute(Name, NamespaceURI);
        }

        protected internal new IXMLNode NextSibling()
        {
            return base.NextSibling();
        }

        IXMLNode IXMLNode.NextSibling()
        {
            return NextSibling();
        }

        protected internal new void Normalize()
        {
            base.Normalize();
        }

        void IXMLNode.Normalize()
        {
            Normalize();
        }

        protected internal new IXMLNode PreviousSibling()
        {
            return base.PreviousSibling();
        }

        IXMLNode IXMLNode.PreviousSibling()
        {
            return PreviousSibling();
        }

        protected internal new void Resync()
        {
            base.Resync();
        }

        void IXMLNode.Resync()
        {
            Resync();
        }

        protected internal new void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In][OleVariant] object Value)
        {
            base.SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
        {
            SetAttributeNS(AttrName, NamespaceURI, Value);
        }

        /// <summary>
        /// The transformed result is written back through the ref string, so the caller's variable
        /// is replaced by the output of applying the stylesheet to this node.
        /// </summary>
        protected internal new void TransformNode([In] IXMLNode stylesheet, ref string output)
        {
            base.TransformNode(stylesheet, ref output);
        }

        /// <summary>
        /// The document overload has no protected companion. It calls the base TransformNode
        /// directly and sends the result into the supplied IXMLDocument instead of a string.
        /// </summary>
        void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
        {
            base.TransformNode(stylesheet, output);
        }

    }

}
