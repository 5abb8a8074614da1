/*
 * Provides a typed list over repeated "opt-defflds" child elements. AfterConstruction registers
 * TXMLOptionalDefaultFieldsType for that tag and sets it as the collection's item tag and item
 * interface. After that, Add and Insert create items through AddItem, the indexer fetches them by
 * position from List, and all three cast the result to IXMLOptionalDefaultFieldsType. Add passes
 * -1 as the index and Insert passes the caller's position. Count, delete, remove, clear and every
 * IXMLNode member are pass-throughs to TXMLNodeCollection. They are reached from the interfaces
 * through explicit implementations that call protected internal wrappers.
 */
namespace DelfDefaultFieldsXmlUnit
{
  using System;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Borland.Delphi;
  using Borland.Vcl;
  
  /// <summary>
  /// The constructors set none of the item configuration; the item tag, item interface and child
  /// registration are all assigned in AfterConstruction.
  /// </summary>
  [TUnitName("DelfDefaultFieldsXmlUnit")]
  public class TXMLOptionalDefaultFieldsListType : TXMLNodeCollection, IXMLOptionalDefaultFieldsListType, IXMLNode, IXMLNodeCollection
  {
    /// <summary>
    /// Creates a new item through AddItem with index -1, the same value AddChild uses as its
    /// default index. The result is hard-cast to IXMLOptionalDefaultFieldsType, so a non-null node
    /// that does not support that interface raises InvalidCastException instead of yielding null.
    /// </summary>
    protected internal IXMLOptionalDefaultFieldsType Add()
    {
      return (IXMLOptionalDefaultFieldsType) this.AddItem(-1);
    }
    
    IXMLOptionalDefaultFieldsType IXMLOptionalDefaultFieldsListType.Add()
    {
      return this.Add();
    }
    
    /// <summary>
    /// Boxes Index to object before calling List.GetNode, which takes a name or an index, so the
    /// integer is handed over as a position. The result is hard-cast the same way as in Add.
    /// </summary>
    IXMLOptionalDefaultFieldsType IXMLOptionalDefaultFieldsListType.this[int Index]
    {
      get
      {
        return (IXMLOptionalDefaultFieldsType) base.List.GetNode((object) Index);
      }
    }
    
    /// <summary>
    /// Same as Add, except that the caller's Index goes to AddItem in place of -1, so the caller
    /// chooses where the new item lands.
    /// </summary>
    protected internal IXMLOptionalDefaultFieldsType Insert(int Index)
    {
      return (IXMLOptionalDefaultFieldsType) this.AddItem(Index);
    }
    
    IXMLOptionalDefaultFieldsType IXMLOptionalDefaultFieldsListType.Insert(int Index)
    {
      return this.Insert(Index);
    }
    
    /// <summary>
    /// RegisterChildNode binds the tag "opt-defflds" to the metaclass of
    /// TXMLOptionalDefaultFieldsType. ItemTag names the elements that make up the list, and
    /// ItemInterface records the interface items are expected to support.
    /// </summary>
    public override void AfterConstruction()
    {
      // Add, Insert and the indexer cast the nodes they get to IXMLOptionalDefaultFieldsType, so
      // the class registered here for the item tag needs to support that interface for those casts
      // to succeed.
      base.RegisterChildNode("opt-defflds", (TXMLNode.__n17bedd6b75175d1b5022f6ee) TXMLOptionalDefaultFieldsType.MetaClass.Instance, "");
      base.ItemTag = "opt-defflds";
      base.ItemInterface = typeof (IXMLOptionalDefaultFieldsType);
      // The base AfterConstruction is called last, after the registration, ItemTag and
      // ItemInterface are set, so it runs with the collection already configured.
      base.AfterConstruction();
    }
    
    /// <summary>
    /// Forces the unit class's type initializer to run before this type is first used, as in the
    /// field-type wrapper.
    /// </summary>
    static TXMLOptionalDefaultFieldsListType()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit).TypeHandle);
    }
    
    /// <summary>
    /// Binds the collection to an existing DOM node, its parent wrapper and the owning document;
    /// the item setup happens later in AfterConstruction, not here.
    /// </summary>
    public TXMLOptionalDefaultFieldsListType(IDOMNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc)
        : base(ADOMNode, AParentNode, OwnerDoc)
    {
    }
    
    /// <summary>
    /// Constructor exposed under the identifier CreateHosted; HostNode and l go unchanged to the
    /// matching base constructor.
    /// </summary>
    [TIdentifier("CreateHosted")]
    public TXMLOptionalDefaultFieldsListType(TXMLNode HostNode, [DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] [In] TXMLNode.__n067d0dea821bcc8cf9e4e63a l)
        : base(HostNode, l)
    {
    }
    
    /// <summary>
    /// GetCount, GetNode, Clear, Delete and Remove cover IXMLNodeCollection with the same wrapper
    /// shape as the IXMLNode members below. Each is a protected internal method that hides the base
    /// one with new and is reached from an explicit interface implementation.
    /// </summary>
    protected internal new int GetCount()
    {
      return base.GetCount();
    }
    
    int IXMLNodeCollection.GetCount()
    {
      return this.GetCount();
    }
    
    /// <summary>
    /// Returns the untyped IXMLNode at a position; the typed indexer above reads through List and
    /// casts to IXMLOptionalDefaultFieldsType instead.
    /// </summary>
    protected internal new IXMLNode GetNode(int Index)
    {
      return base.GetNode(Index);
    }
    
    IXMLNode IXMLNodeCollection.GetNode(int Index)
    {
      return this.GetNode(Index);
    }
    
    protected internal new void Clear()
    {
      base.Clear();
    }
    
    void IXMLNodeCollection.Clear()
    {
      this.Clear();
    }
    
    protected internal new void Delete(int Index)
    {
      base.Delete(Index);
    }
    
    void IXMLNodeCollection.Delete(int Index)
    {
      this.Delete(Index);
    }
    
    /// <summary>
    /// Hands back the int returned by base.Remove unchanged.
    /// </summary>
    protected internal new int Remove(IXMLNode AItem)
    {
      return base.Remove(AItem);
    }
    
    int IXMLNodeCollection.Remove(IXMLNode AItem)
    {
      return this.Remove(AItem);
    }
    
    /// <summary>
    /// From here to the end, each IXMLNode member is a one-line forward. An interface call passes
    /// through the explicit implementation, then the protected internal method, then TXMLNode.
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
    /// IndexOrName is passed unchanged, so the base call decides whether it is a position or a
    /// name.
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
    /// Index defaults to -1 for direct callers; interface callers pass it explicitly, and both
    /// reach base.AddChild with the same value.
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
    /// This namespace-aware overload has no local wrapper and calls base directly; GenPrefix
    /// defaults to false and Index to -1.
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
    /// The namespace form of HasAttribute also calls base directly instead of the one-argument
    /// wrapper above.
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
    /// output is passed by ref, so the string written by the base call is what the caller's
    /// variable holds afterwards.
    /// </summary>
    protected internal new void TransformNode(IXMLNode stylesheet, ref string output)
    {
      base.TransformNode(stylesheet, ref output);
    }
    
    /// <summary>
    /// The overload that writes into an IXMLDocument calls base directly instead of the ref-string
    /// method above.
    /// </summary>
    void IXMLNode.TransformNode(IXMLNode stylesheet, IXMLDocument output)
    {
      base.TransformNode(stylesheet, output);
    }
  }
}
