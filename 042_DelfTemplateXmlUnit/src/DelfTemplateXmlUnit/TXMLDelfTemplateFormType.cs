/*
 * Gives an XML element a typed form-node API with a "form" text child and a "field-list" child,
 * within the Borland VCL XML data-binding model. At construction the node registers
 * TXMLDelfTemplateFieldListType for "field-list", so looking up that child by name yields a node
 * the FieldList property can cast to the field-list interface. The Form property reads and writes
 * the text of the "form" child, finding that child by name through ChildNodes on every access. The
 * other members pair protected internal wrappers over the base TXMLNode with explicit IXMLNode
 * members that call them.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
namespace DelfTemplateXmlUnit 
{
	[Borland.Delphi.TUnitName("DelfTemplateXmlUnit")]
	public partial class TXMLDelfTemplateFormType : Borland.Vcl.TXMLNode, DelfTemplateXmlUnit.IXMLDelfTemplateFormType, Borland.Vcl.IXMLNode
	{
		/// <summary>
		/// Finds the "field-list" child by name on each access and keeps no reference to it. The
		/// cast relies on the registration in AfterConstruction, which makes that child a
		/// TXMLDelfTemplateFieldListType and therefore an IXMLDelfTemplateFieldListType.
		/// </summary>
		DelfTemplateXmlUnit.IXMLDelfTemplateFieldListType DelfTemplateXmlUnit.IXMLDelfTemplateFormType.FieldList
		{
			get
			{
				// The tag string becomes an OLE variant because ChildNodes.GetNode takes a
				// variant, and here that variant selects the child by name.
				return (DelfTemplateXmlUnit.IXMLDelfTemplateFieldListType) this.ChildNodes.GetNode(OleVariantHelper.op_Implicit("field-list"));
			}
		}
		/// <summary>
		/// Stored as the text of a "form" child element rather than as an attribute. For example,
		/// setting it to "Invoice" yields a "form" element with text Invoice under this node.
		/// </summary>
		string DelfTemplateXmlUnit.IXMLDelfTemplateFormType.Form
		{
			get
			{
				// Whether a missing "form" child is created or reported is decided by
				// ChildNodes.GetNode, not by this getter.
				return ((this.ChildNodes.GetNode(OleVariantHelper.op_Implicit("form")).GetText()));
			}
			set
			{
				// Overwrites the whole text of the "form" child with value.
				this.ChildNodes.GetNode(OleVariantHelper.op_Implicit("form")).SetText(value);
			}

		}
		/// <summary>
		/// Registers the class for "field-list" children before the base setup runs. Without this,
		/// that child would not be built as TXMLDelfTemplateFieldListType, and the cast in
		/// FieldList would not hold.
		/// </summary>
		public override void AfterConstruction()
		{
			// The empty string is the namespace URI, so the mapping covers "field-list" elements
			// with no namespace.
			base.RegisterChildNode("field-list", typeof(DelfTemplateXmlUnit.TXMLDelfTemplateFieldListType).TypeHandle, "");
			base.AfterConstruction();
		}
		/// <summary>
		/// Runs the class constructor of the DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit type
		/// before this node type is first used.
		/// </summary>
		static TXMLDelfTemplateFormType()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfTemplateXmlUnit.Units.DelfTemplateXmlUnit).TypeHandle);
		}
		/// <summary>
		/// Wraps an existing DOM node; the node, its parent and the owning document go unchanged to
		/// TXMLNode.
		/// </summary>
		public TXMLDelfTemplateFormType([System.Runtime.InteropServices.In] Borland.Vcl.IDOMNode ADOMNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLNode AParentNode, [System.Runtime.InteropServices.In] Borland.Vcl.TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
		{
		}
		/// <summary>
		/// Constructor exposed under the identifier CreateHosted; HostNode and l go straight to the
		/// base constructor.
		/// </summary>
		[TIdentifier("CreateHosted")]
		public TXMLDelfTemplateFormType(Borland.Vcl.TXMLNode HostNode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(default(Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a))] Borland.Vcl.TXMLNode.__n067d0dea821bcc8cf9e4e63a l) : base(HostNode, l)
		{
		}
		/// <summary>
		/// Attribute of the form element itself, returned as an OLE variant; the "form" text lives
		/// in a child element, not in an attribute.
		/// </summary>
		[return: Borland.Vcl.OleVariant()]
		protected internal object GetAttribute([System.Runtime.InteropServices.In] string AttrName)
		{
			return base.GetAttribute(AttrName);
		}

		/// <summary>
		/// Explicit IXMLNode member that calls the protected internal wrapper, as the other
		/// explicit members here do.
		/// </summary>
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
		/// Child list of this element from the base node; it holds the "form" and "field-list"
		/// children that the two properties look up.
		/// </summary>
		protected internal Borland.Vcl.IXMLNodeList GetChildNodes()
		{
			return base.GetChildNodes();
		}

		Borland.Vcl.IXMLNodeList Borland.Vcl.IXMLNode.GetChildNodes()
		{
			return this.GetChildNodes();
		}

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

		/// <summary>
		/// Reported by the base node; it concerns this form element, not its "form" child.
		/// </summary>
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

		protected internal bool GetReadOnly()
		{
			return base.GetReadOnly();
		}

		bool Borland.Vcl.IXMLNode.GetReadOnly()
		{
			return this.GetReadOnly();
		}

		/// <summary>
		/// Text of the form element itself. This is separate from the Form property, which reads
		/// the text of the "form" child.
		/// </summary>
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

		/// <summary>
		/// Sets text on the form element itself, not on its "form" child; use the Form property for
		/// that.
		/// </summary>
		protected internal void SetText([System.Runtime.InteropServices.In] string Value)
		{
			base.SetText(Value);
		}

		void Borland.Vcl.IXMLNode.SetText(string Value)
		{
			this.SetText(Value);
		}

		/// <summary>
		/// Adds a child with the given tag; Index defaults to -1.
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
		/// Namespace-aware AddChild. It has no protected internal wrapper and calls the base
		/// directly.
		/// </summary>
		Borland.Vcl.IXMLNode Borland.Vcl.IXMLNode.AddChild([System.Runtime.InteropServices.In] string TagName, [System.Runtime.InteropServices.In] string NamespaceURI, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(false)] bool GenPrefix, [System.Runtime.InteropServices.DefaultParameterValue(-1)] int Index)
		{
			return base.AddChild(TagName, NamespaceURI, GenPrefix, Index);
		}

		/// <summary>
		/// Copies this node through the base; Deep decides whether the children, such as "form" and
		/// "field-list", are copied too.
		/// </summary>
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
		/// Namespace-aware HasAttribute. It calls the base directly rather than going through the
		/// one-argument wrapper.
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
		/// Resynchronizes this node with its DOM node through the base; the two properties find
		/// their children by name again on their next access anyway.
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
		/// Interface overload that sends the transform result into an IXMLDocument; it calls the
		/// base directly.
		/// </summary>
		void Borland.Vcl.IXMLNode.TransformNode([System.Runtime.InteropServices.In] Borland.Vcl.IXMLNode stylesheet, [System.Runtime.InteropServices.In] Borland.Vcl.IXMLDocument output)
		{
			base.TransformNode(stylesheet, output);
		}
	}
}
