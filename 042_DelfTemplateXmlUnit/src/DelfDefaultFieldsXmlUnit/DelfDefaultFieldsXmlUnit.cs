#pragma warning disable 108

namespace DelfDefaultFieldsXmlUnit
{
	using System;
	using System.Runtime.InteropServices;
	using Borland.Delphi;
	using Borland.Vcl;
	
	[Borland.Delphi.TUnitName("DelfDefaultFieldsXmlUnit")]
	public partial class TXMLDefaultFields : TXMLNode, IXMLDefaultFields
	{
		/// <summary>
		/// Looks up the child element "def-list" by name. The cast to IXMLDefaultFieldsListType
		/// works only because AfterConstruction registered that name with TXMLDefaultFieldsListType
		/// before any child was built.
		/// </summary>
		protected internal IXMLDefaultFieldsListType  get_DefaultFieldsList() { return (IXMLDefaultFieldsListType) ChildNodes.GetNode(OleVariantHelper.op_Implicit("def-list")); }
		
		/// <summary>
		/// Works the same way as the "def-list" getter, but for "opt-list", which AfterConstruction
		/// registers with TXMLOptionalDefaultFieldsListType.
		/// </summary>
		protected internal IXMLOptionalDefaultFieldsListType  get_OptionalDefaultFieldsList() { return (IXMLOptionalDefaultFieldsListType) ChildNodes.GetNode(OleVariantHelper.op_Implicit("opt-list")); }
		
		/// <summary>
		/// Registration has to run before base.AfterConstruction, so that child nodes the base step
		/// creates or binds already get the typed classes. The third argument of each registration
		/// is an empty namespace URI.
		/// </summary>
		public override void  AfterConstruction() {
			this.RegisterChildNode("def-list", typeof(DelfDefaultFieldsXmlUnit.TXMLDefaultFieldsListType), "");
			this.RegisterChildNode("opt-list", typeof(DelfDefaultFieldsXmlUnit.TXMLOptionalDefaultFieldsListType), "");
			base.AfterConstruction();
		}

		/// <summary>
		/// Forces the class constructor of Units.DelfDefaultFieldsXmlUnit to run before this type
		/// is first used, so the unit's static setup is in place before any node of this class is
		/// created.
		/// </summary>
		static TXMLDefaultFields() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit).TypeHandle); }

		/// <summary>
		/// Wraps an existing DOM node. AParentNode and OwnerDoc are handed to the base unchanged.
		/// </summary>
		public TXMLDefaultFields([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

		/// <summary>
		/// Builds this node hosted on another node. The TIdentifier attribute exposes it under the
		/// name CreateHosted, and Dummy takes the default of its type when omitted.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public TXMLDefaultFields(TXMLNode HostNode, [In, DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a Dummy) : base(HostNode, Dummy) { }

		[return: OleVariant()]
		protected internal object GetAttribute([In] System.String AttrName) { return base.GetAttribute(AttrName); }

		/// <summary>
		/// The explicit interface members below route each IXMLNode call through the protected
		/// internal wrapper of the same name, which then calls the inherited implementation.
		/// Callers that go through the interface and subclasses that call the wrapper both reach
		/// the base code.
		/// </summary>
		object IXMLNode.GetAttribute(System.String AttrName) { return this.GetAttribute(AttrName); }

		protected internal IXMLNodeList GetAttributeNodes() { return base.GetAttributeNodes(); }

		IXMLNodeList IXMLNode.GetAttributeNodes() { return this.GetAttributeNodes(); }

		protected internal IXMLNodeList GetChildNodes() { return base.GetChildNodes(); }

		IXMLNodeList IXMLNode.GetChildNodes() { return this.GetChildNodes(); }

		[return: OleVariant()]
		protected internal object GetChildValue([In, OleVariant()] object IndexOrName) { return base.GetChildValue(IndexOrName); }

		object IXMLNode.GetChildValue(object IndexOrName) { return this.GetChildValue(IndexOrName); }

		protected internal IXMLNodeCollection GetCollection() { return base.GetCollection(); }

		IXMLNodeCollection IXMLNode.GetCollection() { return this.GetCollection(); }

		protected internal IDOMNode GetDOMNode() { return base.GetDOMNode(); }

		IDOMNode IXMLNode.GetDOMNode() { return this.GetDOMNode(); }

		protected internal bool GetHasChildNodes() { return base.GetHasChildNodes(); }

		bool IXMLNode.GetHasChildNodes() { return this.GetHasChildNodes(); }

		protected internal bool GetIsTextElement() { return base.GetIsTextElement(); }

		bool IXMLNode.GetIsTextElement() { return this.GetIsTextElement(); }

		protected internal System.String GetLocalName() { return base.GetLocalName(); }

		System.String IXMLNode.GetLocalName() { return this.GetLocalName(); }

		protected internal System.String GetNamespaceURI() { return base.GetNamespaceURI(); }

		System.String IXMLNode.GetNamespaceURI() { return this.GetNamespaceURI(); }

		protected internal System.String GetNodeName() { return base.GetNodeName(); }

		System.String IXMLNode.GetNodeName() { return this.GetNodeName(); }

		protected internal TNodeType GetNodeType() { return base.GetNodeType(); }

		TNodeType IXMLNode.GetNodeType() { return this.GetNodeType(); }

		[return: OleVariant()]
		protected internal object GetNodeValue() { return base.GetNodeValue(); }

		object IXMLNode.GetNodeValue() { return this.GetNodeValue(); }

		protected internal IXMLDocument GetOwnerDocument() { return base.GetOwnerDocument(); }

		IXMLDocument IXMLNode.GetOwnerDocument() { return this.GetOwnerDocument(); }

		protected internal IXMLNode GetParentNode() { return base.GetParentNode(); }

		IXMLNode IXMLNode.GetParentNode() { return this.GetParentNode(); }

		protected internal System.String GetPrefix() { return base.GetPrefix(); }

		System.String IXMLNode.GetPrefix() { return this.GetPrefix(); }

		protected internal bool GetReadOnly() { return base.GetReadOnly(); }

		bool IXMLNode.GetReadOnly() { return this.GetReadOnly(); }

		protected internal System.String GetText() { return base.GetText(); }

		System.String IXMLNode.GetText() { return this.GetText(); }

		protected internal System.String GetXML() { return base.GetXML(); }

		System.String IXMLNode.GetXML() { return this.GetXML(); }

		/// <summary>
		/// Value is passed on as an OleVariant-marked object, so callers can hand in any
		/// variant-compatible value and the base decides how to store it as attribute text.
		/// </summary>
		protected internal void SetAttribute([In] System.String AttrName, [In, OleVariant()] object Value) { base.SetAttribute(AttrName, Value); }

		void IXMLNode.SetAttribute(System.String AttrName, object Value) { this.SetAttribute(AttrName, Value); }

		protected internal void SetChildValue([In, OleVariant()] object IndexOrName, [In, OleVariant()] object Value) { base.SetChildValue(IndexOrName, Value); }

		void IXMLNode.SetChildValue(object IndexOrName, object Value) { this.SetChildValue(IndexOrName, Value); }

		protected internal void SetNodeValue([In, OleVariant()] object Value) { base.SetNodeValue(Value); }

		void IXMLNode.SetNodeValue(object Value) { this.SetNodeValue(Value); }

		protected internal void SetReadOnly([In] bool Value) { base.SetReadOnly(Value); }

		void IXMLNode.SetReadOnly(bool Value) { this.SetReadOnly(Value); }

		protected internal void SetText([In] System.String Value) { base.SetText(Value); }

		void IXMLNode.SetText(System.String Value) { this.SetText(Value); }

		/// <summary>
		/// Index defaults to -1, which is the value Add in the collection class also passes to
		/// AddItem when appending.
		/// </summary>
		protected internal IXMLNode AddChild([In] System.String TagName, [In, DefaultParameterValue(-1)] int Index) { return base.AddChild(TagName, Index); }

		IXMLNode IXMLNode.AddChild(System.String TagName, int Index) { return this.AddChild(TagName, Index); }

		/// <summary>
		/// The namespace-aware overload has no protected internal wrapper. It goes straight to the
		/// base, so a subclass cannot reach it through a member of this class.
		/// </summary>
		IXMLNode IXMLNode.AddChild([In] System.String TagName, [In] System.String NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index) { return base.AddChild(TagName, NamespaceURI, GenPrefix, Index); }

		protected internal IXMLNode CloneNode(bool Deep) { return base.CloneNode(Deep); }

		IXMLNode IXMLNode.CloneNode(bool Deep) { return this.CloneNode(Deep); }

		protected internal void DeclareNamespace([In] System.String Prefix, [In] System.String URI) { base.DeclareNamespace(Prefix, URI); }

		void IXMLNode.DeclareNamespace(System.String Prefix, System.String URI) { this.DeclareNamespace(Prefix, URI); }

		protected internal System.String FindNamespaceURI([In] System.String TagOrPrefix) { return base.FindNamespaceURI(TagOrPrefix); }

		System.String IXMLNode.FindNamespaceURI(System.String TagOrPrefix) { return this.FindNamespaceURI(TagOrPrefix); }

		protected internal IXMLNode FindNamespaceDecl([In] System.String NamespaceURI) { return base.FindNamespaceDecl(NamespaceURI); }

		IXMLNode IXMLNode.FindNamespaceDecl(System.String NamespaceURI) { return this.FindNamespaceDecl(NamespaceURI); }

		[return: OleVariant()]
		protected internal object GetAttributeNS([In] System.String AttrName, [In] System.String NamespaceURI) { return base.GetAttributeNS(AttrName, NamespaceURI); }

		object IXMLNode.GetAttributeNS(System.String AttrName, System.String NamespaceURI) { return this.GetAttributeNS(AttrName, NamespaceURI); }

		protected internal bool HasAttribute([In] System.String Name) { return base.HasAttribute(Name); }

		bool IXMLNode.HasAttribute(System.String Name) { return this.HasAttribute(Name); }

		/// <summary>
		/// Like the namespace-aware AddChild, this two-argument overload skips the wrapper layer
		/// and calls the base directly.
		/// </summary>
		bool IXMLNode.HasAttribute([In] System.String Name, [In] System.String NamespaceURI) { return base.HasAttribute(Name, NamespaceURI); }

		protected internal IXMLNode NextSibling() { return base.NextSibling(); }

		IXMLNode IXMLNode.NextSibling() { return this.NextSibling(); }

		protected internal void Normalize() { base.Normalize(); }

		void IXMLNode.Normalize() { this.Normalize(); }

		protected internal IXMLNode PreviousSibling() { return base.PreviousSibling(); }

		IXMLNode IXMLNode.PreviousSibling() { return this.PreviousSibling(); }

		protected internal void Resync() { base.Resync(); }

		void IXMLNode.Resync() { this.Resync(); }

		protected internal void SetAttributeNS([In] System.String AttrName, [In] System.String NamespaceURI, [In, OleVariant()] object Value) { base.SetAttributeNS(AttrName, NamespaceURI, Value); }

		void IXMLNode.SetAttributeNS(System.String AttrName, System.String NamespaceURI, object Value) { this.SetAttributeNS(AttrName, NamespaceURI, Value); }

		/// <summary>
		/// The string-output form of TransformNode receives the transform result through the ref
		/// parameter. Only this form has a protected internal wrapper.
		/// </summary>
		protected internal void TransformNode([In] IXMLNode stylesheet, ref System.String output) { base.TransformNode(stylesheet, ref output); }

		/// <summary>
		/// The form that writes into an IXMLDocument calls the base directly, with no wrapper in
		/// between.
		/// </summary>
		void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output) { base.TransformNode(stylesheet, output); }
	}
	
	[Borland.Delphi.TUnitName("DelfDefaultFieldsXmlUnit")]
	public partial class TXMLDefaultFieldsListType : TXMLNodeCollection, IXMLDefaultFieldsListType
	{
		/// <summary>
		/// Read-only typed indexer that fetches item Index from the underlying List and casts it to
		/// IXMLDefaultFieldType. The cast holds because AfterConstruction sets ItemInterface and
		/// registers "def-flds" with TXMLDefaultFieldType. As an explicit interface member it is
		/// reachable only through the interface.
		/// </summary>
		IXMLDefaultFieldType  IXMLDefaultFieldsListType.this[int Index] { get { return (IXMLDefaultFieldType) List.GetNode(OleVariantHelper.op_Implicit(Index)); } }
		
		/// <summary>
		/// Passing -1 to AddItem appends the new "def-flds" item after the existing ones, so it
		/// becomes the last index.
		/// </summary>
		protected internal IXMLDefaultFieldType  Add() { return (IXMLDefaultFieldType) AddItem(-1); }

		IXMLDefaultFieldType IXMLDefaultFieldsListType.Add() { return this.Add(); }

		/// <summary>
		/// Index is handed to AddItem unchanged. For example, Insert(0) on a collection of 2 items
		/// places the new item first, and the former items move to indexes 1 and 2.
		/// </summary>
		protected internal IXMLDefaultFieldType  Insert([In] int Index) { return (IXMLDefaultFieldType) AddItem(Index); }

		IXMLDefaultFieldType IXMLDefaultFieldsListType.Insert(int Index) { return this.Insert(Index); }

		/// <summary>
		/// Appends to aList without clearing it, so anything already in aList stays ahead of the
		/// new values. Each value is built from the item node cast to IXMLNode, in collection
		/// order.
		/// </summary>
		protected internal void  GetFldList(DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList aList) {
			// The upper bound is computed once, before the loop. With 3 items it is 2, and i runs
			// over 0, 1 and 2. With no items it is -1, the loop body never runs and aList is left
			// unchanged.
			int _loop_to1 = this.GetCount() - 1;
			for (int i = 0; i <= _loop_to1; i++) {
				// The cast of this to IXMLDefaultFieldsListType is needed because the typed
				// indexer exists only as an explicit interface member.
				aList.Add(new DelfDefaultFieldValueUnit.TDelfDefaultFieldValue((IXMLNode) (((IXMLDefaultFieldsListType)this)[i])));
			}
		}

		void IXMLDefaultFieldsListType.GetFldList(DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList aList) { this.GetFldList(aList); }

		/// <summary>
		/// Replaces the whole collection with aList. Clear runs first, so earlier items never mix
		/// with the new ones, and an empty aList leaves the collection empty.
		/// </summary>
		protected internal void  SetFldList(DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList aList) {
			this.Clear();
			// aList.Count is read once before the loop. For 2 values the bound is 1, so two items
			// are added, in the same order as in aList.
			int _loop_to2 = aList.Count - 1;
			for (int i = 0; i <= _loop_to2; i++) {
				// Each pass appends a fresh "def-flds" item through Add, which calls AddItem(-1),
				// and has the value object fill it through Write. Item i of the collection
				// therefore matches aList[i].
				aList[i].Write(this.Add());
			}
		}

		void IXMLDefaultFieldsListType.SetFldList(DelfDefaultFieldValueUnit.TDelfDefaultFieldValueList aList) { this.SetFldList(aList); }

		/// <summary>
		/// Registers "def-flds" as the element tag of each item and binds it to
		/// TXMLDefaultFieldType. ItemTag and ItemInterface tell the collection base which child
		/// elements count as items and which interface they carry; both are set before
		/// base.AfterConstruction runs.
		/// </summary>
		public override void  AfterConstruction() {
			this.RegisterChildNode("def-flds", typeof(DelfDefaultFieldsXmlUnit.TXMLDefaultFieldType), "");
			this.ItemTag = "def-flds";
			this.ItemInterface = typeof(DelfDefaultFieldsXmlUnit.IXMLDefaultFieldType);
			base.AfterConstruction();
		}

		/// <summary>
		/// Same unit initialization trigger as in TXMLDefaultFields, so whichever of the two
		/// classes is touched first runs the shared class constructor.
		/// </summary>
		static TXMLDefaultFieldsListType() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldsXmlUnit.Units.DelfDefaultFieldsXmlUnit).TypeHandle); }

		/// <summary>
		/// Wraps an existing DOM node as the collection. The item settings come from
		/// AfterConstruction, not from this constructor.
		/// </summary>
		public TXMLDefaultFieldsListType([In] IDOMNode ADOMNode, [In] TXMLNode AParentNode, [In] TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc) { }

		/// <summary>
		/// Hosted construction named CreateHosted, matching the one in TXMLDefaultFields.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public TXMLDefaultFieldsListType(TXMLNode HostNode, [In, DefaultParameterValue(default(TXMLNode.__n067d0dea821bcc8cf9e4e63a))] TXMLNode.__n067d0dea821bcc8cf9e4e63a Dummy) : base(HostNode, Dummy) { }

		/// <summary>
		/// Item count from the collection base. GetFldList uses it to fix its loop bound.
		/// </summary>
		protected internal System.Int32 GetCount() { return base.GetCount(); }

		int IXMLNodeCollection.GetCount() { return this.GetCount(); }

		protected internal IXMLNode GetNode(int Index) { return base.GetNode(Index); }

		IXMLNode IXMLNodeCollection.GetNode(int Index) { return this.GetNode(Index); }

		/// <summary>
		/// Removes all items. SetFldList calls it before adding the new items.
		/// </summary>
		protected internal void Clear() { base.Clear(); }

		void IXMLNodeCollection.Clear() { this.Clear(); }

		protected internal void Delete(int Index) { base.Delete(Index); }

		void IXMLNodeCollection.Delete(int Index) { this.Delete(Index); }

		/// <summary>
		/// Returns the base's result for removing AItem. The value is passed through unchanged.
		/// </summary>
		protected internal int Remove([In] IXMLNode AItem) { return base.Remove(AItem); }

		int IXMLNodeCollection.Remove(IXMLNode AItem) { return this.Remove(AItem); }

		/// <summary>
		/// From here to the end, the IXMLNode members repeat the wrapper pattern of
		/// TXMLDefaultFields: a protected internal method calls the base, and an explicit interface
		/// member calls that method.
		/// </summary>
		[return: OleVariant()]
		protected internal object GetAttribute([In] System.String AttrName) { return base.GetAttribute(AttrName); }

		object IXMLNode.GetAttribute(System.String AttrName) { return this.GetAttribute(AttrName); }

		protected internal IXMLNodeList GetAttributeNodes() { return base.GetAttributeNodes(); }

		IXMLNodeList IXMLNode.GetAttributeNodes() { return this.GetAttributeNodes(); }

		protected internal IXMLNodeList GetChildNodes() { return base.GetChildNodes(); }

		IXMLNodeList IXMLNode.GetChildNodes() { return this.GetChildNodes(); }

		[return: OleVariant()]
		protected internal object GetChildValue([In, OleVariant()] object IndexOrName) { return base.GetChildValue(IndexOrName); }

		object IXMLNode.GetChildValue(object IndexOrName) { return this.GetChildValue(IndexOrName); }

		protected internal IXMLNodeCollection GetCollection() { return base.GetCollection(); }

		IXMLNodeCollection IXMLNode.GetCollection() { return this.GetCollection(); }

		protected internal IDOMNode GetDOMNode() { return base.GetDOMNode(); }

		IDOMNode IXMLNode.GetDOMNode() { return this.GetDOMNode(); }

		protected internal bool GetHasChildNodes() { return base.GetHasChildNodes(); }

		bool IXMLNode.GetHasChildNodes() { return this.GetHasChildNodes(); }

		protected internal bool GetIsTextElement() { return base.GetIsTextElement(); }

		bool IXMLNode.GetIsTextElement() { return this.GetIsTextElement(); }

		protected internal System.String GetLocalName() { return base.GetLocalName(); }

		System.String IXMLNode.GetLocalName() { return this.GetLocalName(); }

		protected internal System.String GetNamespaceURI() { return base.GetNamespaceURI(); }

		System.String IXMLNode.GetNamespaceURI() { return this.GetNamespaceURI(); }

		protected internal System.String GetNodeName() { return base.GetNodeName(); }

		System.String IXMLNode.GetNodeName() { return this.GetNodeName(); }

		protected internal TNodeType GetNodeType() { return base.GetNodeType(); }

		TNodeType IXMLNode.GetNodeType() { return this.GetNodeType(); }

		[return: OleVariant()]
		protected internal object GetNodeValue() { return base.GetNodeValue(); }

		object IXMLNode.GetNodeValue() { return this.GetNodeValue(); }

		protected internal IXMLDocument GetOwnerDocument() { return base.GetOwnerDocument(); }

		IXMLDocument IXMLNode.GetOwnerDocument() { return this.GetOwnerDocument(); }

		protected internal IXMLNode GetParentNode() { return base.GetParentNode(); }

		IXMLNode IXMLNode.GetParentNode() { return this.GetParentNode(); }

		protected internal System.String GetPrefix() { return base.GetPrefix(); }

		System.String IXMLNode.GetPrefix() { return this.GetPrefix(); }

		protected internal bool GetReadOnly() { return base.GetReadOnly(); }

		bool IXMLNode.GetReadOnly() { return this.GetReadOnly(); }

		protected internal System.String GetText() { return base.GetText(); }

		System.String IXMLNode.GetText() { return this.GetText(); }

		protected internal System.String GetXML() { return base.GetXML(); }

		System.String IXMLNode.GetXML() { return this.GetXML(); }

		protected internal void SetAttribute([In] System.String AttrName, [In, OleVariant()] object Value) { base.SetAttribute(AttrName, Value); }

		void IXMLNode.SetAttribute(System.String AttrName, object Value) { this.SetAttribute(AttrName, Value); }

		protected internal void SetChildValue([In, OleVariant()] object IndexOrName, [In, OleVariant()] object Value) { base.SetChildValue(IndexOrName, Value); }

		void IXMLNode.SetChildValue(object IndexOrName, object Value) { this.SetChildValue(IndexOrName, Value); }

		protected internal void SetNodeValue([In, OleVariant()] object Value) { base.SetNodeValue(Value); }

		void IXMLNode.SetNodeValue(object Value) { this.SetNodeValue(Value); }

		protected internal void SetReadOnly([In] bool Value) { base.SetReadOnly(Value); }

		void IXMLNode.SetReadOnly(bool Value) { this.SetReadOnly(Value); }

		protected internal void SetText([In] System.String Value) { base.SetText(Value); }

		void IXMLNode.SetText(System.String Value) { this.SetText(Value); }

		protected internal IXMLNode AddChild([In] System.String TagName, [In, DefaultParameterValue(-1)] int Index) { return base.AddChild(TagName, Index); }

		IXMLNode IXMLNode.AddChild(System.String TagName, int Index) { return this.AddChild(TagName, Index); }

		/// <summary>
		/// The namespace-aware AddChild calls the base directly here too, with no wrapper.
		/// </summary>
		IXMLNode IXMLNode.AddChild([In] System.String TagName, [In] System.String NamespaceURI, [In, DefaultParameterValue(false)] bool GenPrefix, [In, DefaultParameterValue(-1)] int Index) { return base.AddChild(TagName, NamespaceURI, GenPrefix, Index); }

		protected internal IXMLNode CloneNode(bool Deep) { return base.CloneNode(Deep); }

		IXMLNode IXMLNode.CloneNode(bool Deep) { return this.CloneNode(Deep); }

		protected internal void DeclareNamespace([In] System.String Prefix, [In] System.String URI) { base.DeclareNamespace(Prefix, URI); }

		void IXMLNode.DeclareNamespace(System.String Prefix, System.String URI) { this.DeclareNamespace(Prefix, URI); }

		protected internal System.String FindNamespaceURI([In] System.String TagOrPrefix) { return base.FindNamespaceURI(TagOrPrefix); }

		System.String IXMLNode.FindNamespaceURI(System.String TagOrPrefix) { return this.FindNamespaceURI(TagOrPrefix); }

		protected internal IXMLNode FindNamespaceDecl([In] System.String NamespaceURI) { return base.FindNamespaceDecl(NamespaceURI); }

		IXMLNode IXMLNode.FindNamespaceDecl(System.String NamespaceURI) { return this.FindNamespaceDecl(NamespaceURI); }

		[return: OleVariant()]
		protected internal object GetAttributeNS([In] System.String AttrName, [In] System.String NamespaceURI) { return base.GetAttributeNS(AttrName, NamespaceURI); }

		object IXMLNode.GetAttributeNS(System.String AttrName, System.String NamespaceURI) { return this.GetAttributeNS(AttrName, NamespaceURI); }

		protected internal bool HasAttribute([In] System.String Name) { return base.HasAttribute(Name); }

		bool IXMLNode.HasAttribute(System.String Name) { return this.HasAttribute(Name); }

		/// <summary>
		/// The two-argument HasAttribute skips the wrapper and goes straight to the base, as in the
		/// other class.
		/// </summary>
		bool IXMLNode.HasAttribute([In] System.String Name, [In] System.String NamespaceURI) { return base.HasAttribute(Name, NamespaceURI); }

		protected internal IXMLNode NextSibling() { return base.NextSibling(); }

		IXMLNode IXMLNode.NextSibling() { return this.NextSibling(); }

		protected internal void Normalize() { base.Normalize(); }

		void IXMLNode.Normalize() { this.Normalize(); }

		protected internal IXMLNode PreviousSibling() { return base.PreviousSibling(); }

		IXMLNode IXMLNode.PreviousSibling() { return this.PreviousSibling(); }

		protected internal void Resync() { base.Resync(); }

		void IXMLNode.Resync() { this.Resync(); }

		protected internal void SetAttributeNS([In] System.String AttrName, [In] System.String NamespaceURI, [In, OleVariant()] object Value) { base.SetAttributeNS(AttrName, NamespaceURI, Value); }

		void IXMLNode.SetAttributeNS(System.String AttrName, System.String NamespaceURI, object Value) { this.SetAttributeNS(AttrName, NamespaceURI, Value); }

		/// <summary>
		/// The result of the string form comes back through the ref output parameter.
		/// </summary>
		protected internal void TransformNode([In] IXMLNode stylesheet, ref System.String output) { base.TransformNode(stylesheet, ref output); }

		/// <summary>
		/// The document-output form of TransformNode calls the base directly, which closes the set
		/// of members that have no protected internal wrapper.
		/// </summary>
		void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output) { base.TransformNode(stylesheet, output); }
	}
}
