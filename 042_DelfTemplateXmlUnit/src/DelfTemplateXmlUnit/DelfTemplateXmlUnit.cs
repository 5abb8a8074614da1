/*
 * Maps a template XML document onto typed node classes built on the Borland VCL XML framework. The
 * root node exposes a form-list child and an app-version text child. The form-list node treats its
 * form children as an indexed, growable collection. When the root is constructed it registers
 * form-list against the list class, and the list in turn registers form against the form class, so
 * the framework builds typed nodes, which the casts in FormList, Get_Form, Add and Insert depend
 * on. Most of each class pairs a protected internal method that calls the base implementation with
 * an explicit IXMLNode or IXMLNodeCollection member that forwards to it.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
namespace DelfTemplateXmlUnit
{
	[Borland.Delphi.TUnitName("DelfTemplateXmlUnit")]
	public partial class TXMLDelfTemplateType : TXMLNode, IXMLDelfTemplateType, IXMLNode
	{
		/// <summary>
		/// Returns the form-list child as its typed interface. The cast succeeds only because
		/// AfterConstruction registered form-list with TXMLDelfTemplateFormListType, so a node
		/// obtained for that tag is of that class; without the registration a plain node would come
		/// back and the cast would throw. Each call looks the child up again by name rather than
		/// caching it.
		/// </summary>
		IXMLDelfTemplateFormListType IXMLDelfTemplateType.FormList
		{
			get
			{
				return (IXMLDelfTemplateFormListType)ChildNodes.GetNode("form-list");
			}
		}

		/// <summary>
		/// Reads and writes the text of the app-version child. That tag is never registered, so it
		/// is handled as an ordinary node, and the setter replaces its whole text content.
		/// </summary>
		string IXMLDelfTemplateType.AppVersion
		{
			get
			{
				return ChildNodes.GetNode("app-version").GetText();
			}
			set
			{
				ChildNodes.GetNode("app-version").SetText(value);
			}
		}

		public override void AfterConstruction()
		{
			// The tag-to-class mapping is set up before the base AfterConstruction runs, so it is
			// in place before any child of this node is looked up. The empty third argument is the
			// namespace URI, so form-list is matched without a namespace.
			RegisterChildNode(
				"form-list",
				TXMLDelfTemplateFormListType.MetaClass.Instance,
				"");
			base.AfterConstruction();
		}

		static TXMLDelfTemplateType()
		{
			// Forces the static constructor of the DelfTemplateXmlUnit unit class to run before
			// this type is first used. RunClassConstructor does nothing if that constructor has
			// already run, so repeating it from both classes is harmless.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
		}

		/// <summary>
		/// Wraps an existing DOM node as this typed node; the DOM node, parent node and owning
		/// document are passed unchanged to TXMLNode.
		/// </summary>
		public TXMLDelfTemplateType(
			[In] IDOMNode ADOMNode,
			[In] TXMLNode AParentNode,
			[In] TXMLDocument OwnerDoc) :
			base(ADOMNode, AParentNode, OwnerDoc)
		{
		}

		/// <summary>
		/// Carries the Delphi name CreateHosted. When the caller omits HostedTag it defaults to
		/// FAsChild, and both arguments go straight to the base constructor.
		/// </summary>
		[Borland.Delphi.TIdentifier("CreateHosted")]
		public TXMLDelfTemplateType(TXMLNode HostNode, [In, DefaultParameterValue(TCreateHostedTag.FAsChild)] TCreateHostedTag HostedTag) :
			base(HostNode, HostedTag)
		{
		}

		/// <summary>
		/// The value comes back as an OLE variant, so callers receive an object holding whatever
		/// the base attribute lookup yields. The explicit IXMLNode member below forwards here, and
		/// the same protected-wrapper and explicit-member pairing repeats for the members that
		/// follow.
		/// </summary>
		[return: OleVariant]
		protected internal object GetAttribute([In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}

		object IXMLNode.GetAttribute(string AttrName)
		{
			return GetAttribute(AttrName);
		}

		protected internal IXMLNodeList GetAttributeNodes()
		{
			return base.GetAttributeNodes();
		}

		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return GetAttributeNodes();
		}

		protected internal IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}

		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return GetChildNodes();
		}

		[return: OleVariant]
		protected internal object GetChildValue([In, OleVariant] object IndexOrName)
		{
			return base.GetChildValue(IndexOrName);
		}

		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return GetChildValue(IndexOrName);
		}

		protected internal IXMLNodeCollection GetCollection()
		{
			return base.GetCollection();
		}

		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return GetCollection();
		}

		protected internal IDOMNode GetDOMNode()
		{
			return base.GetDOMNode();
		}

		IDOMNode IXMLNode.GetDOMNode()
		{
			return GetDOMNode();
		}

		protected internal bool GetHasChildNodes()
		{
			return base.GetHasChildNodes();
		}

		bool IXMLNode.GetHasChildNodes()
		{
			return GetHasChildNodes();
		}

		protected internal bool GetIsTextElement()
		{
			return base.GetIsTextElement();
		}

		bool IXMLNode.GetIsTextElement()
		{
			return GetIsTextElement();
		}

		protected internal string GetLocalName()
		{
			return base.GetLocalName();
		}

		string IXMLNode.GetLocalName()
		{
			return GetLocalName();
		}

		protected internal string GetNamespaceURI()
		{
			return base.GetNamespaceURI();
		}

		string IXMLNode.GetNamespaceURI()
		{
			return GetNamespaceURI();
		}

		protected internal string GetNodeName()
		{
			return base.GetNodeName();
		}

		string IXMLNode.GetNodeName()
		{
			return GetNodeName();
		}

		protected internal TNodeType GetNodeType()
		{
			return base.GetNodeType();
		}

		TNodeType IXMLNode.GetNodeType()
		{
			return GetNodeType();
		}

		[return: OleVariant]
		protected internal object GetNodeValue()
		{
			return base.GetNodeValue();
		}

		object IXMLNode.GetNodeValue()
		{
			return GetNodeValue();
		}

		protected internal IXMLDocument GetOwnerDocument()
		{
			return base.GetOwnerDocument();
		}

		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return GetOwnerDocument();
		}

		protected internal IXMLNode GetParentNode()
		{
			return base.GetParentNode();
		}

		IXMLNode IXMLNode.GetParentNode()
		{
			return GetParentNode();
		}

		protected internal string GetPrefix()
		{
			return base.GetPrefix();
		}

		string IXMLNode.GetPrefix()
		{
			return GetPrefix();
		}

		protected internal bool GetReadOnly()
		{
			return base.GetReadOnly();
		}

		bool IXMLNode.GetReadOnly()
		{
			return GetReadOnly();
		}

		protected internal string GetText()
		{
			return base.GetText();
		}

		string IXMLNode.GetText()
		{
			return GetText();
		}

		protected internal string GetXML()
		{
			return base.GetXML();
		}

		string IXMLNode.GetXML()
		{
			return GetXML();
		}

		protected internal void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}

		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			SetAttribute(AttrName, Value);
		}

		protected internal void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}

		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			SetChildValue(IndexOrName, Value);
		}

		protected internal void SetNodeValue([In, OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}

		void IXMLNode.SetNodeValue(object Value)
		{
			SetNodeValue(Value);
		}

		protected internal void SetReadOnly([In] bool Value)
		{
			base.SetReadOnly(Value);
		}

		void IXMLNode.SetReadOnly(bool Value)
		{
			SetReadOnly(Value);
		}

		protected internal void SetText([In] string Value)
		{
			base.SetText(Value);
		}

		void IXMLNode.SetText(string Value)
		{
			SetText(Value);
		}

		/// <summary>
		/// Index defaults to -1 when omitted and is passed unchanged to the base AddChild, so a
		/// caller using the default gets the base class's append behaviour.
		/// </summary>
		protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, Index);
		}

		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return AddChild(TagName, Index);
		}

		/// <summary>
		/// Unlike most explicit members here, this namespace-aware overload calls the base class
		/// directly instead of going through a protected internal wrapper. GenPrefix defaults to
		/// false and Index to -1.
		/// </summary>
		IXMLNode IXMLNode.AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}

		protected internal IXMLNode CloneNode(bool Deep)
		{
			return base.CloneNode(Deep);
		}

		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return CloneNode(Deep);
		}

		protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}

		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			DeclareNamespace(Prefix, URI);
		}

		protected internal string FindNamespaceURI([In] string TagOrPrefix)
		{
			return base.FindNamespaceURI(TagOrPrefix);
		}

		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return FindNamespaceURI(TagOrPrefix);
		}

		protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			return base.FindNamespaceDecl(NamespaceURI);
		}

		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return FindNamespaceDecl(NamespaceURI);
		}

		[return: OleVariant]
		protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			return base.GetAttributeNS(AttrName, NamespaceURI);
		}

		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return GetAttributeNS(AttrName, NamespaceURI);
		}

		protected internal bool HasAttribute([In] string Name)
		{
			return base.HasAttribute(Name);
		}

		bool IXMLNode.HasAttribute(string Name)
		{
			return HasAttribute(Name);
		}

		/// <summary>
		/// The namespace-aware check also goes straight to the base class, whereas the single-name
		/// HasAttribute above goes through its wrapper.
		/// </summary>
		bool IXMLNode.HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			return base.HasAttribute(Name, NamespaceURI);
		}

		protected internal IXMLNode NextSibling()
		{
			return base.NextSibling();
		}

		IXMLNode IXMLNode.NextSibling()
		{
			return NextSibling();
		}

		protected internal void Normalize()
		{
			base.Normalize();
		}

		void IXMLNode.Normalize()
		{
			Normalize();
		}

		/// <summary>
		/// Declared new, so on this class it hides an inherited member named PreviousSibling.
		/// Callers using IXMLNode still reach it through the explicit implementation below.
		/// </summary>
		protected internal new IXMLNode PreviousSibling()
		{
			return base.PreviousSibling();
		}

		IXMLNode IXMLNode.PreviousSibling()
		{
			return PreviousSibling();
		}

		protected internal void Resync()
		{
			base.Resync();
		}

		void IXMLNode.Resync()
		{
			Resync();
		}

		protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		/// <summary>
		/// Applies the stylesheet to this node and hands the result back through the ref string.
		/// The other overload, reachable only through IXMLNode, takes an IXMLDocument as the output
		/// target instead.
		/// </summary>
		protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}

		/// <summary>
		/// Calls the base overload directly, with no protected internal wrapper, and passes the
		/// output document through unchanged.
		/// </summary>
		void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
	}

	[Borland.Delphi.TUnitName("DelfTemplateXmlUnit")]
	public partial class TXMLDelfTemplateFormListType : TXMLNodeCollection, IXMLDelfTemplateFormListType, IXMLNode, IXMLNodeCollection
	{
		/// <summary>
		/// Fetches the item at Index from the collection's item list and casts it to the form
		/// interface. The cast relies on form being registered with TXMLDelfTemplateFormType in
		/// AfterConstruction. The method is virtual, so a subclass can change how items are
		/// fetched, and the indexer below routes through it.
		/// </summary>
		protected internal virtual IXMLDelfTemplateFormType Get_Form(int Index)
		{
			return (IXMLDelfTemplateFormType)List.GetNode(Index);
		}

		/// <summary>
		/// This is a read-only indexer reachable only through IXMLDelfTemplateFormListType. It has
		/// no setter, so forms are created with Add or Insert rather than assigned.
		/// </summary>
		IXMLDelfTemplateFormType IXMLDelfTemplateFormListType.this[int Index]
		{
			get { return Get_Form(Index); }
		}

		public override void AfterConstruction()
		{
			// Registers form with its node class first. ItemTag and ItemInterface are then set
			// before the base AfterConstruction runs, because the collection uses ItemTag to
			// decide which children count as items and what tag new items receive.
			RegisterChildNode(
				"form",
				TXMLDelfTemplateFormType.MetaClass.Instance,
				"");
			ItemTag = "form";
			// ItemInterface names the interface each item must support, matching the casts in
			// Get_Form, Add and Insert.
			ItemInterface = typeof(IXMLDelfTemplateFormType);
			base.AfterConstruction();
		}

		/// <summary>
		/// Appends a new form element: -1 tells AddItem to add at the end. With three forms already
		/// present, the new one becomes index 3.
		/// </summary>
		public IXMLDelfTemplateFormType Add()
		{
			return (IXMLDelfTemplateFormType)AddItem(-1);
		}

		/// <summary>
		/// Inserts a new form at Index, moving later items up by one. With forms at 0, 1 and 2,
		/// Insert(1) places the new form at 1 and the former second form moves to 2.
		/// </summary>
		public IXMLDelfTemplateFormType Insert([In] int Index)
		{
			return (IXMLDelfTemplateFormType)AddItem(Index);
		}

		/// <summary>
		/// Runs the same unit class constructor as the root type, so whichever class is used first
		/// triggers it.
		/// </summary>
		static TXMLDelfTemplateFormListType()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
		}

		/// <summary>
		/// Both constructors mirror those of TXMLDelfTemplateType and pass their arguments to
		/// TXMLNodeCollection unchanged.
		/// </summary>
		public TXMLDelfTemplateFormListType(
			[In] IDOMNode ADOMNode,
			[In] TXMLNode AParentNode,
			[In] TXMLDocument OwnerDoc) :
			base(ADOMNode, AParentNode, OwnerDoc)
		{
		}

		[Borland.Delphi.TIdentifier("CreateHosted")]
		public TXMLDelfTemplateFormListType(TXMLNode HostNode, [In, DefaultParameterValue(TCreateHostedTag.FAsChild)] TCreateHostedTag HostedTag) :
			base(HostNode, HostedTag)
		{
		}

		/// <summary>
		/// GetCount, GetNode, Clear, Delete and Remove each forward to TXMLNodeCollection and are
		/// paired with an explicit IXMLNodeCollection member.
		/// </summary>
		protected internal int GetCount()
		{
			return base.GetCount();
		}

		int IXMLNodeCollection.GetCount()
		{
			return GetCount();
		}

		/// <summary>
		/// Declared new, hiding an inherited member named GetNode on this class. Get_Form does not
		/// use it; it reads items through List.GetNode instead.
		/// </summary>
		protected internal new IXMLNode GetNode(int Index)
		{
			return base.GetNode(Index);
		}

		IXMLNode IXMLNodeCollection.GetNode(int Index)
		{
			return GetNode(Index);
		}

		protected internal void Clear()
		{
			base.Clear();
		}

		void IXMLNodeCollection.Clear()
		{
			Clear();
		}

		protected internal void Delete(int Index)
		{
			base.Delete(Index);
		}

		void IXMLNodeCollection.Delete(int Index)
		{
			Delete(Index);
		}

		/// <summary>
		/// Declared new as well. It returns whatever index the base Remove reports for the item it
		/// removes.
		/// </summary>
		protected internal new int Remove([In] IXMLNode AItem)
		{
			return base.Remove(AItem);
		}

		int IXMLNodeCollection.Remove(IXMLNode AItem)
		{
			return Remove(AItem);
		}

		/// <summary>
		/// From here the class repeats the IXMLNode forwarding members of TXMLDelfTemplateType,
		/// because each class implements the interface explicitly on its own.
		/// </summary>
		[return: OleVariant]
		protected internal object GetAttribute([In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}

		object IXMLNode.GetAttribute(string AttrName)
		{
			return GetAttribute(AttrName);
		}

		protected internal IXMLNodeList GetAttributeNodes()
		{
			return base.GetAttributeNodes();
		}

		IXMLNodeList IXMLNode.GetAttributeNodes()
		{
			return GetAttributeNodes();
		}

		protected internal IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}

		IXMLNodeList IXMLNode.GetChildNodes()
		{
			return GetChildNodes();
		}

		[return: OleVariant]
		protected internal object GetChildValue([In, OleVariant] object IndexOrName)
		{
			return base.GetChildValue(IndexOrName);
		}

		object IXMLNode.GetChildValue(object IndexOrName)
		{
			return GetChildValue(IndexOrName);
		}

		protected internal IXMLNodeCollection GetCollection()
		{
			return base.GetCollection();
		}

		IXMLNodeCollection IXMLNode.GetCollection()
		{
			return GetCollection();
		}

		protected internal IDOMNode GetDOMNode()
		{
			return base.GetDOMNode();
		}

		IDOMNode IXMLNode.GetDOMNode()
		{
			return GetDOMNode();
		}

		protected internal bool GetHasChildNodes()
		{
			return base.GetHasChildNodes();
		}

		bool IXMLNode.GetHasChildNodes()
		{
			return GetHasChildNodes();
		}

		protected internal bool GetIsTextElement()
		{
			return base.GetIsTextElement();
		}

		bool IXMLNode.GetIsTextElement()
		{
			return GetIsTextElement();
		}

		protected internal string GetLocalName()
		{
			return base.GetLocalName();
		}

		string IXMLNode.GetLocalName()
		{
			return GetLocalName();
		}

		protected internal string GetNamespaceURI()
		{
			return base.GetNamespaceURI();
		}

		string IXMLNode.GetNamespaceURI()
		{
			return GetNamespaceURI();
		}

		protected internal string GetNodeName()
		{
			return base.GetNodeName();
		}

		string IXMLNode.GetNodeName()
		{
			return GetNodeName();
		}

		protected internal TNodeType GetNodeType()
		{
			return base.GetNodeType();
		}

		TNodeType IXMLNode.GetNodeType()
		{
			return GetNodeType();
		}

		[return: OleVariant]
		protected internal object GetNodeValue()
		{
			return base.GetNodeValue();
		}

		object IXMLNode.GetNodeValue()
		{
			return GetNodeValue();
		}

		protected internal IXMLDocument GetOwnerDocument()
		{
			return base.GetOwnerDocument();
		}

		IXMLDocument IXMLNode.GetOwnerDocument()
		{
			return GetOwnerDocument();
		}

		protected internal IXMLNode GetParentNode()
		{
			return base.GetParentNode();
		}

		IXMLNode IXMLNode.GetParentNode()
		{
			return GetParentNode();
		}

		protected internal string GetPrefix()
		{
			return base.GetPrefix();
		}

		string IXMLNode.GetPrefix()
		{
			return GetPrefix();
		}

		protected internal bool GetReadOnly()
		{
			return base.GetReadOnly();
		}

		bool IXMLNode.GetReadOnly()
		{
			return GetReadOnly();
		}

		protected internal string GetText()
		{
			return base.GetText();
		}

		string IXMLNode.GetText()
		{
			return GetText();
		}

		protected internal string GetXML()
		{
			return base.GetXML();
		}

		string IXMLNode.GetXML()
		{
			return GetXML();
		}

		protected internal void SetAttribute([In] string AttrName, [In, OleVariant] object Value)
		{
			base.SetAttribute(AttrName, Value);
		}

		void IXMLNode.SetAttribute(string AttrName, object Value)
		{
			SetAttribute(AttrName, Value);
		}

		protected internal void SetChildValue([In, OleVariant] object IndexOrName, [In, OleVariant] object Value)
		{
			base.SetChildValue(IndexOrName, Value);
		}

		void IXMLNode.SetChildValue(object IndexOrName, object Value)
		{
			SetChildValue(IndexOrName, Value);
		}

		protected internal void SetNodeValue([In, OleVariant] object Value)
		{
			base.SetNodeValue(Value);
		}

		void IXMLNode.SetNodeValue(object Value)
		{
			SetNodeValue(Value);
		}

		protected internal void SetReadOnly([In] bool Value)
		{
			base.SetReadOnly(Value);
		}

		void IXMLNode.SetReadOnly(bool Value)
		{
			SetReadOnly(Value);
		}

		protected internal void SetText([In] string Value)
		{
			base.SetText(Value);
		}

		void IXMLNode.SetText(string Value)
		{
			SetText(Value);
		}

		protected internal IXMLNode AddChild([In] string TagName, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, Index);
		}

		IXMLNode IXMLNode.AddChild(string TagName, int Index)
		{
			return AddChild(TagName, Index);
		}

		/// <summary>
		/// As on the root type, this namespace-aware overload skips the wrapper and calls the base
		/// class directly, with the same defaults.
		/// </summary>
		IXMLNode IXMLNode.AddChild([In] string TagName, [In] string NamespaceURI, [DefaultParameterValue(false)] bool GenPrefix, [DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}

		protected internal IXMLNode CloneNode(bool Deep)
		{
			return base.CloneNode(Deep);
		}

		IXMLNode IXMLNode.CloneNode(bool Deep)
		{
			return CloneNode(Deep);
		}

		protected internal void DeclareNamespace([In] string Prefix, [In] string URI)
		{
			base.DeclareNamespace(Prefix, URI);
		}

		void IXMLNode.DeclareNamespace(string Prefix, string URI)
		{
			DeclareNamespace(Prefix, URI);
		}

		protected internal string FindNamespaceURI([In] string TagOrPrefix)
		{
			return base.FindNamespaceURI(TagOrPrefix);
		}

		string IXMLNode.FindNamespaceURI(string TagOrPrefix)
		{
			return FindNamespaceURI(TagOrPrefix);
		}

		protected internal IXMLNode FindNamespaceDecl([In] string NamespaceURI)
		{
			return base.FindNamespaceDecl(NamespaceURI);
		}

		IXMLNode IXMLNode.FindNamespaceDecl(string NamespaceURI)
		{
			return FindNamespaceDecl(NamespaceURI);
		}

		[return: OleVariant]
		protected internal object GetAttributeNS([In] string AttrName, [In] string NamespaceURI)
		{
			return base.GetAttributeNS(AttrName, NamespaceURI);
		}

		object IXMLNode.GetAttributeNS(string AttrName, string NamespaceURI)
		{
			return GetAttributeNS(AttrName, NamespaceURI);
		}

		protected internal bool HasAttribute([In] string Name)
		{
			return base.HasAttribute(Name);
		}

		bool IXMLNode.HasAttribute(string Name)
		{
			return HasAttribute(Name);
		}

		/// <summary>
		/// This overload also goes straight to the base class, while the single-name version above
		/// uses its wrapper.
		/// </summary>
		bool IXMLNode.HasAttribute([In] string Name, [In] string NamespaceURI)
		{
			return base.HasAttribute(Name, NamespaceURI);
		}

		protected internal IXMLNode NextSibling()
		{
			return base.NextSibling();
		}

		IXMLNode IXMLNode.NextSibling()
		{
			return NextSibling();
		}

		protected internal void Normalize()
		{
			base.Normalize();
		}

		void IXMLNode.Normalize()
		{
			Normalize();
		}

		/// <summary>
		/// Hides an inherited PreviousSibling just as the root type does, with the explicit
		/// IXMLNode member forwarding here.
		/// </summary>
		protected internal new IXMLNode PreviousSibling()
		{
			return base.PreviousSibling();
		}

		IXMLNode IXMLNode.PreviousSibling()
		{
			return PreviousSibling();
		}

		protected internal void Resync()
		{
			base.Resync();
		}

		void IXMLNode.Resync()
		{
			Resync();
		}

		protected internal void SetAttributeNS([In] string AttrName, [In] string NamespaceURI, [In, OleVariant] object Value)
		{
			base.SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		void IXMLNode.SetAttributeNS(string AttrName, string NamespaceURI, object Value)
		{
			SetAttributeNS(AttrName, NamespaceURI, Value);
		}

		/// <summary>
		/// Returns the transformed result through the ref string. The explicit IXMLNode overload
		/// below takes a target document instead.
		/// </summary>
		protected internal void TransformNode([In] IXMLNode stylesheet, ref string output)
		{
			base.TransformNode(stylesheet, ref output);
		}

		/// <summary>
		/// Calls the base overload directly, like the matching member on the root type.
		/// </summary>
		void IXMLNode.TransformNode([In] IXMLNode stylesheet, [In] IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
	}
}
