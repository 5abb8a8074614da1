/*
 * Gives a list of "field" elements a typed collection API within the Borland VCL XML data-binding
 * model. At construction the node registers TXMLDelfTemplateFieldType as the class for "field"
 * children and sets the item tag and item interface. That lets AddItem build new elements of that
 * kind, and lets the indexer cast what it reads back to IXMLDelfTemplateFieldType. Add and Insert
 * both go through AddItem and differ only in the index they pass. The remaining members come in
 * pairs: a protected internal method calls the base implementation, and an explicit interface
 * member calls that method, so IXMLNode and IXMLNodeCollection calls reach the inherited
 * TXMLNodeCollection behavior.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
namespace DelfTemplateXmlUnit 
{
	/// <summary>
	/// Collection node whose items are "field" elements. Callers reach the items through
	/// IXMLDelfTemplateFieldListType and the generic node operations through IXMLNode and
	/// IXMLNodeCollection.
	/// </summary>
	[Borland.Delphi.TUnitName("DelfTemplateXmlUnit")]
	public class TXMLDelfTemplateFieldListType : Borland.Vcl.TXMLNodeCollection, DelfTemplateXmlUnit.IXMLDelfTemplateFieldListType, Borland.Vcl.IXMLNode, Borland.Vcl.IXMLNodeCollection
	{
		/// <summary>
		/// Takes the item at Index from the inherited node list and casts it to the field
		/// interface. The cast holds for items built under the "field" registration made in
		/// AfterConstruction; checking Index against the item count is left to List.GetNode.
		/// </summary>
		protected internal virtual DelfTemplateXmlUnit.IXMLDelfTemplateFieldType Get_Field(int Index)
		{
			return ((DelfTemplateXmlUnit.IXMLDelfTemplateFieldType) this.List.GetNode(Index));
		}

		/// <summary>
		/// Read-only indexer of the field-list interface. It has no setter, so an item is changed
		/// through the node it returns, or replaced with Delete followed by Insert.
		/// </summary>
		DelfTemplateXmlUnit.IXMLDelfTemplateFieldType DelfTemplateXmlUnit.IXMLDelfTemplateFieldListType.this[int Index]
		{
			get { return this.Get_Field(Index); }
		}
		/// <summary>
		/// These settings must be in place before any item is added or read. AddItem uses ItemTag
		/// and ItemInterface to build each new element, and the registration decides which class
		/// wraps each "field" child.
		/// </summary>
		public override void AfterConstruction()
		{
			// Maps the "field" tag, with an empty namespace URI, to TXMLDelfTemplateFieldType, so
			// child nodes with that tag are built as that class.
			base.RegisterChildNode("field", typeof(DelfTemplateXmlUnit.TXMLDelfTemplateFieldType).TypeHandle, "");
			// Tag name that AddItem gives to each element it creates.
			base.ItemTag = "field";
			// Interface that each item of the collection is expected to provide.
			base.ItemInterface = typeof(DelfTemplateXmlUnit.IXMLDelfTemplateFieldType);
			// The base call comes after the three settings, so the inherited setup already sees
			// the item tag, item interface and child registration.
			base.AfterConstruction();
		}
		/// <summary>
		/// Passes -1 to AddItem, the library's convention for adding at the end; with three items,
		/// Add creates a fourth at index 3.
		/// </summary>
		public DelfTemplateXmlUnit.IXMLDelfTemplateFieldType Add()
		{
			return ((DelfTemplateXmlUnit.IXMLDelfTemplateFieldType) this.AddItem(-1));
		}
		/// <summary>
		/// Creates a new "field" element at position Index. For example, Insert(0) on a list of
		/// three puts the new item first.
		/// </summary>
		public DelfTemplateXmlUnit.IXMLDelfTemplateFieldType Insert([System.Runtime.InteropServices.In] int Index)
		{
			return ((DelfTemplateXmlUnit.IXMLDelfTemplateFieldType) this.AddItem(Index));
		}
		/// <summary>
		/// Forces the class constructor of DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit to run
		/// before this type is first used, so that unit's load-time setup is already done.
		/// </summary>
		static TXMLDelfTemplateFieldListType()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
		}
		/// <summary>
		/// Binds the wrapper to an existing DOM node with its parent node and owning document; all
		/// three go unchanged to the base constructor.
		/// </summary>
		public TXMLDelfTemplateFieldListType([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		/// <summary>
		/// Constructor exposed under the identifier CreateHosted. It passes HostNode and l straight
		/// to the base, and l defaults to its type's default value.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public TXMLDelfTemplateFieldListType(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a))] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a l) : base(HostNode, l)
		{
		}
		/// <summary>
		/// Item count as kept by the base collection.
		/// </summary>
		protected internal int GetCount()
		{
			return base.GetCount();
		}

		/// <summary>
		/// Explicit interface member. Like the others in this class, it calls the protected
		/// internal method of the same name, so interface calls and in-class calls share one path
		/// to the base.
		/// </summary>
		int Borland.Vcl.IXMLNodeCollection.GetCount()
		{
			return this.GetCount();
		}

		/// <summary>
		/// Returns the item at Index as a plain IXMLNode, without the cast to the field interface
		/// that Get_Field adds.
		/// </summary>
		protected internal Borland.Vcl.IXMLNode GetNode(int Index)
		{
			return base.GetNode(Index);
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNodeCollection.GetNode(int Index)
		{
			return this.GetNode(Index);
		}

		/// <summary>
		/// Removes the items through the base collection.
		/// </summary>
		protected internal void Clear()
		{
			base.Clear();
		}

		void Borland.Vcl.IXMLNodeCollection.Clear()
		{
			this.Clear();
		}

		/// <summary>
		/// Removes the item at Index through the base collection.
		/// </summary>
		protected internal void Delete(int Index)
		{
			base.Delete(Index);
		}

		void Borland.Vcl.IXMLNodeCollection.Delete(int Index)
		{
			this.Delete(Index);
		}

		/// <summary>
		/// Removes the given item node and passes back the integer the base Remove returns.
		/// </summary>
		protected internal int Remove([System.Runtime.InteropServices.In] Borland.Vcl.IXMLNode AItem)
		{
			return base.Remove(AItem);
		}

		int Borland.Vcl.IXMLNodeCollection.Remove(Borland.Vcl.IXMLNode AItem)
		{
			return this.Remove(AItem);
		}

		/// <summary>
		/// Reads an attribute of the list element itself, not of its items, as an OLE variant.
		/// </summary>
		[return: Borland.Vcl.OleVariant()]
		protected internal object GetAttribute([System.Runtime.InteropServices.In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}

		object Borland.Vcl.IXMLNode.GetAttribute(string AttrName)
		{
			return this.GetAttribute(AttrName);
		}

		protected internal Borland.Vcl.IXMLNodeList GetAttributeNodes()
		{
			return base.GetAttributeNodes();
		}

		Borland.Vcl.IXMLNodeList Borland.Vcl.IXMLNode.GetAttributeNodes()
		{
			return this.GetAttributeNodes();
		}

		/// <summary>
		/// Child list of this element, as kept by the base node.
		/// </summary>
		protected internal Borland.Vcl.IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}

		Borland.Vcl.IXMLNodeList Borland.Vcl.IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}

		/// <summary>
		/// The OLE variant parameter is passed through untouched, so how a child is selected is
		/// decided entirely by the base GetChildValue.
		/// </summary>
		[return: Borland.Vcl.OleVariant()]
		protected internal object GetChildValue([System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object IndexOrName)
		{
			return base.GetChildValue(IndexOrName);
		}

		object Borland.Vcl.IXMLNode.GetChildValue(object IndexOrName)
		{
			return this.GetChildValue(IndexOrName);
		}

		protected internal Borland.Vcl.IXMLNodeCollection GetCollection()
		{
			return base.GetCollection();
		}

		Borland.Vcl.IXMLNodeCollection Borland.Vcl.IXMLNode.GetCollection()
		{
			return this.GetCollection();
		}

		protected internal Borland.Vcl.IDOMNode GetDOMNode()
		{
			return base.GetDOMNode();
		}

		Borland.Vcl.IDOMNode Borland.Vcl.IXMLNode.GetDOMNode()
		{
			return this.GetDOMNode();
		}

		protected internal bool GetHasChildNodes()
		{
			return base.GetHasChildNodes();
		}

		bool Borland.Vcl.IXMLNode.GetHasChildNodes()
		{
			return this.GetHasChildNodes();
		}

		protected internal bool GetIsTextElement()
		{
			return base.GetIsTextElement();
		}

		bool Borland.Vcl.IXMLNode.GetIsTextElement()
		{
			return this.GetIsTextElement();
		}

		protected internal string GetLocalName()
		{
			return base.GetLocalName();
		}

		string Borland.Vcl.IXMLNode.GetLocalName()
		{
			return this.GetLocalName();
		}

		protected internal string GetNamespaceURI()
		{
			return base.GetNamespaceURI();
		}

		string Borland.Vcl.IXMLNode.GetNamespaceURI()
		{
			return this.GetNamespaceURI();
		}

		protected internal string GetNodeName()
		{
			return base.GetNodeName();
		}

		string Borland.Vcl.IXMLNode.GetNodeName()
		{
			return this.GetNodeName();
		}

		protected internal Borland.Vcl.TNodeType GetNodeType()
		{
			return base.GetNodeType();
		}

		Borland.Vcl.TNodeType Borland.Vcl.IXMLNode.GetNodeType()
		{
			return this.GetNodeType();
		}

		[return: Borland.Vcl.OleVariant()]
		protected internal object GetNodeValue()
		{
			return base.GetNodeValue();
		}

		object Borland.Vcl.IXMLNode.GetNodeValue()
		{
			return this.GetNodeValue();
		}

		protected internal Borland.Vcl.IXMLDocument GetOwnerDocument()
		{
			return base.GetOwnerDocument();
		}

		Borland.Vcl.IXMLDocument Borland.Vcl.IXMLNode.GetOwnerDocument()
		{
			return this.GetOwnerDocument();
		}

		protected internal Borland.Vcl.IXMLNode GetParentNode()
		{
			return base.GetParentNode();
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.GetParentNode()
		{
			return this.GetParentNode();
		}

		protected internal string GetPrefix()
		{
			return base.GetPrefix();
		}

		string Borland.Vcl.IXMLNode.GetPrefix()
		{
			return this.GetPrefix();
		}

		/// <summary>
		/// Read-only state comes from the base node; SetReadOnly below writes the same state.
		/// </summary>
		protected internal bool GetReadOnly()
		{
			return base.GetReadOnly();
		}

		bool Borland.Vcl.IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}

		protected internal string GetText()
		{
			return base.GetText();
		}

		string Borland.Vcl.IXMLNode.GetText()
		{
			return this.GetText();
		}

		protected internal string GetXML()
		{
			return base.GetXML();
		}

		string Borland.Vcl.IXMLNode.GetXML()
		{
			return this.GetXML();
		}

		protected internal void SetAttribute([System.Runtime.InteropServices.In] string AttrName, [System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}

		void Borland.Vcl.IXMLNode.SetAttribute(string AttrName, object Value)
		{
			this.SetAttribute(AttrName, Value);
		}

		protected internal void SetChildValue([System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object IndexOrName, [System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}

		void Borland.Vcl.IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			this.SetChildValue(IndexOrName, Value);
		}

		protected internal void SetNodeValue([System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object Value)
		{
			base.SetNodeValue(Value);
		}

		void Borland.Vcl.IXMLNode.SetNodeValue(object Value)
		{
			this.SetNodeValue(Value);
		}

		protected internal void SetReadOnly([System.Runtime.InteropServices.In] bool Value)
		{
			base.SetReadOnly(Value);
		}

		void Borland.Vcl.IXMLNode.SetReadOnly(bool Value)
		{
			this.SetReadOnly(Value);
		}

		protected internal void SetText([System.Runtime.InteropServices.In] string Value)
		{
			base.SetText(Value);
		}

		void Borland.Vcl.IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}

		/// <summary>
		/// Two-argument AddChild, with Index defaulting to -1.
		/// </summary>
		protected internal Borland.Vcl.IXMLNode AddChild([System.Runtime.InteropServices.In] string TagName, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, Index);
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.AddChild([System.Runtime.InteropServices.In] string TagName, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			return this.AddChild(TagName, Index);
		}

		/// <summary>
		/// The namespace-aware overload has no protected internal counterpart and calls the base
		/// directly.
		/// </summary>
		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.AddChild([System.Runtime.InteropServices.In] string TagName, [System.Runtime.InteropServices.In] string NamespaceURI, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool GenPrefix, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}

		protected internal Borland.Vcl.IXMLNode CloneNode([System.Runtime.InteropServices.In] bool Deep)
		{
			return base.CloneNode(Deep);
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.CloneNode([System.Runtime.InteropServices.In] bool Deep)
		{
			return this.CloneNode(Deep);
		}

		protected internal void DeclareNamespace([System.Runtime.InteropServices.In] string Prefix, [System.Runtime.InteropServices.In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}

		void Borland.Vcl.IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			this.DeclareNamespace(Prefix, URI);
		}

		protected internal string FindNamespaceURI([System.Runtime.InteropServices.In] string TagOrPrefix)
		{
			return base.FindNamespaceURI(TagOrPrefix);
		}

		string Borland.Vcl.IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return this.FindNamespaceURI(TagOrPrefix);
		}

		protected internal Borland.Vcl.IXMLNode FindNamespaceDecl([System.Runtime.InteropServices.In] string NamespaceURI)
		{
			return base.FindNamespaceDecl(NamespaceURI);
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return this.FindNamespaceDecl(NamespaceURI);
		}

		[return: Borland.Vcl.OleVariant()]
		protected internal object GetAttributeNS([System.Runtime.InteropServices.In] string AttrName, [System.Runtime.InteropServices.In] string NamespaceURI)
		{
			return base.GetAttributeNS(AttrName, NamespaceURI);
		}

		object Borland.Vcl.IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return this.GetAttributeNS(AttrName, NamespaceURI);
		}

		protected internal bool HasAttribute([System.Runtime.InteropServices.In] string Name)
		{
			return base.HasAttribute(Name);
		}

		bool Borland.Vcl.IXMLNode.HasAttribute(string Name)
		{
			return this.HasAttribute(Name);
		}

		/// <summary>
		/// Namespace-aware HasAttribute. Like the overload above, it skips the wrapper and calls
		/// the base directly.
		/// </summary>
		bool Borland.Vcl.IXMLNode.HasAttribute([System.Runtime.InteropServices.In] string Name, [System.Runtime.InteropServices.In] string NamespaceURI)
		{
			return base.HasAttribute(Name, NamespaceURI);
		}

		protected internal Borland.Vcl.IXMLNode NextSibling()
		{
			return base.NextSibling();
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.NextSibling()
		{
			return this.NextSibling();
		}

		protected internal void Normalize()
		{
			base.Normalize();
		}

		void Borland.Vcl.IXMLNode.Normalize()
		{
			this.Normalize();
		}

		protected internal Borland.Vcl.IXMLNode PreviousSibling()
		{
			return base.PreviousSibling();
		}

		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.PreviousSibling()
		{
			return this.PreviousSibling();
		}

		/// <summary>
		/// Brings this wrapper back in line with the underlying DOM through the base Resync.
		/// </summary>
		protected internal void Resync()
		{
			base.Resync();
		}

		void Borland.Vcl.IXMLNode.Resync()
		{
			this.Resync();
		}

		protected internal void SetAttributeNS([System.Runtime.InteropServices.In] string AttrName, [System.Runtime.InteropServices.In] string NamespaceURI, [System.Runtime.InteropServices.In, Borland.Vcl.OleVariant()] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		void Borland.Vcl.IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			this.SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		/// <summary>
		/// Transform whose result comes back through the ref string output.
		/// </summary>
		protected internal void TransformNode([System.Runtime.InteropServices.In] Borland.Vcl.IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}

		/// <summary>
		/// Interface overload that writes the transform result into an IXMLDocument rather than a
		/// string; it calls the base directly.
		/// </summary>
		void Borland.Vcl.IXMLNode.TransformNode([System.Runtime.InteropServices.In] Borland.Vcl.IXMLNode stylesheet, [System.Runtime.InteropServices.In] Borland.Vcl.IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
	}
}
