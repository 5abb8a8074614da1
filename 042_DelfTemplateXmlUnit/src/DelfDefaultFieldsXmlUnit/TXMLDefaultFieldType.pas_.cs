/*
 * Wraps one XML element of the default-fields data as a typed node. get_Address hands back the
 * child element named "adr" as a plain node. get_Value and set_Value read and write the text of
 * the child "val", running it through DecodeStr on the way out and EncodeStr on the way in. Every
 * other member is a pass-through: each IXMLNode method is implemented explicitly and forwards to a
 * protected internal method that hides the TXMLNode one with new and calls base, so behavior
 * through the interface equals the inherited behavior. A static constructor forces the unit
 * class's type initializer to run before this type is used.
 */
namespace DelfDefaultFieldsXmlUnit
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  
  [TUnitName("DelfDefaultFieldsXmlUnit")]
  public partial class TXMLDefaultFieldType : TXMLNode, IXMLDefaultFieldType, IXMLNode
  {
    /// <summary>
    /// Returns whatever node ChildNodes yields for the name "adr", with no wrapping or conversion.
    /// </summary>
    protected internal IXMLNode get_Address()
    {
      return base.ChildNodes.GetNode((object) "adr");
    }
    
    /// <summary>
    /// Read side of set_Value: takes the text of the "val" child and passes it through DecodeStr.
    /// Text written through set_Value is stored in EncodeStr form, so it comes back as DecodeStr
    /// applied to EncodeStr's output. Text put into "val" by any other route is decoded the same
    /// way.
    /// </summary>
    protected internal string get_Value()
    {
      return DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.DecodeStr(base.ChildNodes.GetNode((object) "val").GetText());
    }
    
    /// <summary>
    /// Encodes aValue with EncodeStr and stores the result as the node value of the "val" child, so
    /// the document holds the encoded form while callers of get_Value see the decoded one.
    /// </summary>
    protected internal void set_Value([In] string aValue)
    {
      base.ChildNodes.GetNode((object) "val").SetNodeValue((object) DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit.EncodeStr(aValue));
    }
    
    /// <summary>
    /// RunClassConstructor runs the type initializer of
    /// DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit if it has not run yet. Whatever that
    /// initializer sets up is then in place before any member of this class is used.
    /// </summary>
    static TXMLDefaultFieldType()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit).TypeHandle);
    }
    
    /// <summary>
    /// Binds the wrapper to an existing DOM node, its parent wrapper and the owning document; it
    /// does no work beyond the base constructor.
    /// </summary>
    public TXMLDefaultFieldType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
        : base(ADOMNode, AParentNode, OwnerDoc)
    {
    }
    
    /// <summary>
    /// Constructor exposed under the identifier CreateHosted; it passes HostNode and l straight to
    /// the matching base constructor.
    /// </summary>
    [TIdentifier("CreateHosted")]
    public TXMLDefaultFieldType(TXMLNode HostNode, [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] [In] TXMLNode.__n067d0dea821bcc8cf9e4e63a l)
        : base(HostNode, l)
    {
    }
    
    /// <summary>
    /// Every pair of members from here on has the same shape. A protected internal method hides the
    /// inherited one with new and calls base, and an explicit IXMLNode implementation calls that
    /// method. A direct call and an interface call therefore both end in the TXMLNode
    /// implementation.
    /// </summary>
    [return: OleVariant]
    protected internal new object GetAttribute(string AttrName)
    {
      return base.GetAttribute(AttrName);
    }
    
    object IXMLNode.GetAttribute(string AttrName)
    {
      return this.GetAttribute(AttrName);
    }
    
    protected internal new IXMLNodeList GetAttributeNodes()
    {
      return base.GetAttributeNodes();
    }
    
    IXMLNodeList IXMLNode.GetAttributeNodes()
    {
      return this.GetAttributeNodes();
    }
    
    protected internal new IXMLNodeList GetChildNodes()
    {
      return base.GetChildNodes();
    }
    
    IXMLNodeList IXMLNode.GetChildNodes()
    {
      return this.GetChildNodes();
    }
    
    /// <summary>
    /// IndexOrName is passed through unchanged, so whether it selects a child by position or by
    /// name is decided in the base call.
    /// </summary>
    [return: OleVariant]
    protected internal new object GetChildValue([OleVariant] object IndexOrName)
    {
      return base.GetChildValue(IndexOrName);
    }
    
    object IXMLNode.GetChildValue(object IndexOrName)
    {
      return this.GetChildValue(IndexOrName);
    }
    
    protected internal new IXMLNodeCollection GetCollection()
    {
      return base.GetCollection();
    }
    
    IXMLNodeCollection IXMLNode.GetCollection()
    {
      return this.GetCollection();
    }
    
    protected internal new IDOMNode GetDOMNode()
    {
      return base.GetDOMNode();
    }
    
    IDOMNode IXMLNode.GetDOMNode()
    {
      return this.GetDOMNode();
    }
    
    protected internal new bool GetHasChildNodes()
    {
      return base.GetHasChildNodes();
    }
    
    bool IXMLNode.GetHasChildNodes()
    {
      return this.GetHasChildNodes();
    }
    
    protected internal new bool GetIsTextElement()
    {
      return base.GetIsTextElement();
    }
    
    bool IXMLNode.GetIsTextElement()
    {
      return this.GetIsTextElement();
    }
    
    protected internal new string GetLocalName()
    {
      return base.GetLocalName();
    }
    
    string IXMLNode.GetLocalName()
    {
      return this.GetLocalName();
    }
    
    protected internal new string GetNamespaceURI()
    {
      return base.GetNamespaceURI();
    }
    
    string IXMLNode.GetNamespaceURI()
    {
      return this.GetNamespaceURI();
    }
    
    protected internal new string GetNodeName()
    {
      return base.GetNodeName();
    }
    
    string IXMLNode.GetNodeName()
    {
      return this.GetNodeName();
    }
    
    protected internal new TNodeType GetNodeType()
    {
      return base.GetNodeType();
    }
    
    TNodeType IXMLNode.GetNodeType()
    {
      return this.GetNodeType();
    }
    
    [return: OleVariant]
    protected internal new object GetNodeValue()
    {
      return base.GetNodeValue();
    }
    
    object IXMLNode.GetNodeValue()
    {
      return this.GetNodeValue();
    }
    
    protected internal new IXMLDocument GetOwnerDocument()
    {
      return base.GetOwnerDocument();
    }
    
    IXMLDocument IXMLNode.GetOwnerDocument()
    {
      return this.GetOwnerDocument();
    }
    
    protected internal new IXMLNode GetParentNode()
    {
      return base.GetParentNode();
    }
    
    IXMLNode IXMLNode.GetParentNode()
    {
      return this.GetParentNode();
    }
    
    protected internal new string GetPrefix()
    {
      return base.GetPrefix();
    }
    
    string IXMLNode.GetPrefix()
    {
      return this.GetPrefix();
    }
    
    protected internal new bool GetReadOnly()
    {
      return base.GetReadOnly();
    }
    
    bool IXMLNode.GetReadOnly()
    {
      return this.GetReadOnly();
    }
    
    protected internal new string GetText()
    {
      return base.GetText();
    }
    
    string IXMLNode.GetText()
    {
      return this.GetText();
    }
    
    protected internal new string GetXML()
    {
      return base.GetXML();
    }
    
    string IXMLNode.GetXML()
    {
      return this.GetXML();
    }
    
    /// <summary>
    /// Value reaches base.SetAttribute as the same object, with no conversion here.
    /// </summary>
    protected internal new void SetAttribute(string AttrName, [OleVariant] object Value)
    {
      base.SetAttribute(AttrName, Value);
    }
    
    void IXMLNode.SetAttribute(string AttrName, object Value)
    {
      this.SetAttribute(AttrName, Value);
    }
    
    protected internal new void SetChildValue([OleVariant] object IndexOrName, [OleVariant] object Value)
    {
      base.SetChildValue(IndexOrName, Value);
    }
    
    void IXMLNode.SetChildValue(object IndexOrName, object Value)
    {
      this.SetChildValue(IndexOrName, Value);
    }
    
    protected internal new void SetNodeValue([OleVariant] object Value)
    {
      base.SetNodeValue(Value);
    }
    
    void IXMLNode.SetNodeValue(object Value)
    {
      this.SetNodeValue(Value);
    }
    
    protected internal new void SetReadOnly(bool Value)
    {
      base.SetReadOnly(Value);
    }
    
    void IXMLNode.SetReadOnly(bool Value)
    {
      this.SetReadOnly(Value);
    }
    
    protected internal new void SetText(string Value)
    {
      base.SetText(Value);
    }
    
    void IXMLNode.SetText(string Value)
    {
      this.SetText(Value);
    }
    
    /// <summary>
    /// Index defaults to -1 for direct callers, while interface callers must supply it; both paths
    /// reach base.AddChild with the value given.
    /// </summary>
    protected internal new IXMLNode AddChild(string TagName, [DefaultParameterValue(-1)] int Index)
    {
      return base.AddChild(TagName, Index);
    }
    
    IXMLNode IXMLNode.AddChild(string TagName, int Index)
    {
      return this.AddChild(TagName, Index);
    }
    
    /// <summary>
    /// Unlike most interface members here, the namespace-aware AddChild has no local wrapper and
    /// calls base directly, with GenPrefix defaulting to false and Index to -1.
    /// </summary>
    IXMLNode IXMLNode.AddChild(string TagName, string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
    {
      return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
    }
    
    protected internal new IXMLNode CloneNode(bool Deep)
    {
      return base.CloneNode(Deep);
    }
    
    IXMLNode IXMLNode.CloneNode(bool Deep)
    {
      return this.CloneNode(Deep);
    }
    
    protected internal new void DeclareNamespace(string Prefix, string URI)
    {
      base.DeclareNamespace(Prefix, URI);
    }
    
    void IXMLNode.DeclareNamespace(string Prefix, string URI)
    {
      this.DeclareNamespace(Prefix, URI);
    }
    
    protected internal new string FindNamespaceURI(string TagOrPrefix)
    {
      return base.FindNamespaceURI(TagOrPrefix);
    }
    
    string IXMLNode.FindNamespaceURI(string TagOrPrefix)
    {
      return this.FindNamespaceURI(TagOrPrefix);
    }
    
    protected internal new IXMLNode FindNamespaceDecl(string NamespaceURI)
    {
      return base.FindNamespaceDecl(NamespaceURI);
    }
    
    IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
    {
      return this.FindNamespaceDecl(NamespaceURI);
    }
    
    [return: OleVariant]
    protected internal new object GetAttributeNS(string AttrName, string NamespaceURI)
    {
      return base.GetAttributeNS(AttrName, NamespaceURI);
    }
    
    object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
    {
      return this.GetAttributeNS(AttrName, NamespaceURI);
    }
    
    protected internal new bool HasAttribute(string Name)
    {
      return base.HasAttribute(Name);
    }
    
    bool IXMLNode.HasAttribute(string Name)
    {
      return this.HasAttribute(Name);
    }
    
    /// <summary>
    /// The two-argument HasAttribute also skips a local wrapper and calls base, while the
    /// one-argument form goes through the HasAttribute method above.
    /// </summary>
    bool IXMLNode.HasAttribute(string Name, string NamespaceURI)
    {
      return base.HasAttribute(Name, NamespaceURI);
    }
    
    protected internal new IXMLNode NextSibling()
    {
      return base.NextSibling();
    }
    
    IXMLNode IXMLNode.NextSibling()
    {
      return this.NextSibling();
    }
    
    protected internal new void Normalize()
    {
      base.Normalize();
    }
    
    void IXMLNode.Normalize()
    {
      this.Normalize();
    }
    
    protected internal new IXMLNode PreviousSibling()
    {
      return base.PreviousSibling();
    }
    
    IXMLNode IXMLNode.PreviousSibling()
    {
      return this.PreviousSibling();
    }
    
    protected internal new void Resync()
    {
      base.Resync();
    }
    
    void IXMLNode.Resync()
    {
      this.Resync();
    }
    
    protected internal new void SetAttributeNS(string AttrName, string NamespaceURI, [OleVariant] object Value)
    {
      base.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
    {
      this.SetAttributeNS(AttrName, NamespaceURI, Value);
    }
    
    /// <summary>
    /// output is passed by ref, so the string set by the base call is what the caller's variable
    /// holds afterwards.
    /// </summary>
    protected internal new void TransformNode(IXMLNode stylesheet, ref string output)
    {
      base.TransformNode(stylesheet, ref output);
    }
    
    /// <summary>
    /// The overload that writes into an IXMLDocument calls base directly rather than going through
    /// the ref-string method above.
    /// </summary>
    void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
    {
      base.TransformNode(stylesheet, output);
    }
  }
}
