using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace XmlObject
{
	[TUnitName("XmlObject")]
	public delegate int TXmlSortCompare(TXmlObject Item1, TXmlObject Item2);

	/// <summary>
	/// An object kept as an XML element: its published (Browsable(true)) properties are the
	/// element's attributes, Content its text, and the objects it owns its child elements. A
	/// child element is read back into the class registered for its tag (RegisterXmlClasses).
	/// </summary>
	[TUnitName("XmlObject")]
	public partial class TXmlObject : IDisposable
	{
		internal TXmlObject FOwner;
		internal readonly List<TXmlObject> FItems = new List<TXmlObject>();
		internal string FContent = "";
		protected internal bool Disposed_;

		public TXmlObject(TXmlObject AOwner = null)
		{
			FOwner = AOwner;
			if (AOwner != null)
				AOwner.FItems.Add(this);
		}

		[Browsable(false)]
		public TXmlObject Owner
		{
			get { return FOwner; }
		}

		[Browsable(false)]
		public int Count
		{
			get { return FItems.Count; }
		}

		[Browsable(false)]
		public TXmlObject this[int Index]
		{
			get { return FItems[Index]; }
		}

		[Browsable(false)]
		public string Content
		{
			get { return FContent; }
			set { FContent = value ?? ""; }
		}

		/// <summary>
		/// Orders the owned objects by Compare; objects that compare equal keep their order.
		/// </summary>
		public void PerformSort(TXmlSortCompare Compare)
		{
			List<TXmlObject> Sorted = new List<TXmlObject>(FItems);
			for (int I = 1; I < Sorted.Count; I++)
			{
				TXmlObject X = Sorted[I];
				int J = I - 1;
				while (J >= 0 && Compare(Sorted[J], X) > 0)
				{
					Sorted[J + 1] = Sorted[J];
					J--;
				}
				Sorted[J + 1] = X;
			}
			FItems.Clear();
			FItems.AddRange(Sorted);
		}

		/// <summary>
		/// The element name of this object's class.
		/// </summary>
		public string GetTagName()
		{
			return Units.XmlObject.GetXmlClass(GetType()).TagName();
		}

		static IEnumerable<PropertyInfo> PublishedProperties(Type T)
		{
			foreach (PropertyInfo P in T.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (P.GetIndexParameters().Length > 0 || !P.CanRead || !P.CanWrite)
					continue;
				BrowsableAttribute B = (BrowsableAttribute)Attribute.GetCustomAttribute(P, typeof(BrowsableAttribute));
				if (B != null && B.Browsable)
					yield return P;
			}
		}

		static string ToText(object V)
		{
			if (V is bool)
				return (bool)V ? "true" : "false";
			if (V is TDateTime)
				return ((DateTime)(TDateTime)V).ToString("s", CultureInfo.InvariantCulture);
			IFormattable F = V as IFormattable;
			return F != null ? F.ToString(null, CultureInfo.InvariantCulture) : Convert.ToString(V);
		}

		static object FromText(string S, Type T)
		{
			if (T == typeof(string))
				return S;
			if (T == typeof(bool))
				return S == "true" || S == "1";
			if (T == typeof(TDateTime))
				return (TDateTime)DateTime.Parse(S, CultureInfo.InvariantCulture);
			if (T.IsEnum)
				return Enum.Parse(T, S);
			return Convert.ChangeType(S, T, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Writes this object into Element: attributes, text, then one child element per owned object.
		/// </summary>
		public virtual void WriteElement(IXMLNode Element)
		{
			foreach (PropertyInfo P in PublishedProperties(GetType()))
			{
				object V = P.GetValue(this, null);
				if (V != null)
					Element.SetAttribute(P.Name, ToText(V));
			}
			if (FContent.Length > 0)
				Element.GetDOMNode().AppendChild(Element.GetDOMNode().OwnerDocument.CreateTextNode(FContent));
			foreach (TXmlObject Item in FItems)
				Item.WriteElement(Element.AddChild(Item.GetTagName(), -1));
		}

		/// <summary>
		/// Reads what WriteElement wrote; child elements of unregistered tags are skipped.
		/// </summary>
		public virtual void ReadElement(IXMLNode Element)
		{
			foreach (PropertyInfo P in PublishedProperties(GetType()))
			{
				if (Element.HasAttribute(P.Name))
					P.SetValue(this, FromText(Convert.ToString(Element.GetAttribute(P.Name)), P.PropertyType), null);
			}
			System.Text.StringBuilder Text = new System.Text.StringBuilder();
			IXMLNodeList Nodes = Element.GetChildNodes();
			for (int I = 0; I < Nodes.GetCount(); I++)
			{
				IXMLNode Node = Nodes.Get(I);
				if (Node.GetNodeType() == TNodeType.ntText || Node.GetNodeType() == TNodeType.ntCData)
					Text.Append(Node.GetText());
				else if (Node.GetNodeType() == TNodeType.ntElement)
				{
					__na9547078b6e7f0aadd418a4a C = Units.XmlObject.FindXmlClass(Node.GetNodeName());
					if (C != null)
						((TXmlObject)C.__n44d8890f883820620ec58307(this)).ReadElement(Node);
				}
			}
			FContent = Text.ToString();
		}

		IXMLDocument NewDocument()
		{
			IXMLDocument Doc = new TXMLDocument((Component)null);
			Doc.SetActive(true);
			Doc.SetEncoding("UTF-8");
			WriteElement(Doc.AddChild(GetTagName()));
			return Doc;
		}

		/// <summary>
		/// This object as XML text, without a declaration.
		/// </summary>
		[Browsable(false)]
		public string Xml
		{
			get { return NewDocument().GetDocumentElement().GetXML(); }
		}

		public void SaveToFile(string FileName)
		{
			NewDocument().SaveToFile(FileName);
		}

		public void SaveToStream(TStream Stream)
		{
			NewDocument().SaveToStream(Stream);
		}

		void Load(IXMLDocument Doc)
		{
			Clear();
			ReadElement(Doc.GetDocumentElement());
		}

		public void LoadFromFile(string FileName)
		{
			IXMLDocument Doc = new TXMLDocument((Component)null);
			Doc.LoadFromFile(FileName);
			Load(Doc);
		}

		public void LoadFromStream(TStream Stream)
		{
			IXMLDocument Doc = new TXMLDocument((Component)null);
			Doc.LoadFromStream(Stream);
			Load(Doc);
		}

		public void Clear()
		{
			foreach (TXmlObject Item in FItems.ToArray())
				Item.Free();
			FItems.Clear();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				if (FOwner != null)
					FOwner.FItems.Remove(this);
				Disposed_ = true;
			}
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Class reference of TXmlObject: it names the element of its class and makes an object of
		/// it under an owner.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __na9547078b6e7f0aadd418a4a : __na21253d601aa31a4612b438b
		{
			public static __na9547078b6e7f0aadd418a4a __nb235c1e93c71e7796b98d39c = new __na9547078b6e7f0aadd418a4a();

			public __na9547078b6e7f0aadd418a4a()
			{
				FInstanceTypeHandle = typeof(TXmlObject).TypeHandle;
			}

			/// <summary>
			/// The element name: the class name without its leading T and trailing Xml
			/// ("TRateGroupXml" gives "RateGroup").
			/// </summary>
			public virtual string TagName()
			{
				string Name = InstanceType.Name;
				if (Name.StartsWith("T"))
					Name = Name.Substring(1);
				if (Name.EndsWith("Xml") && Name.Length > 3)
					Name = Name.Substring(0, Name.Length - 3);
				return Name;
			}

			public virtual object __n44d8890f883820620ec58307([DefaultParameterValue(null)] TXmlObject AOwner)
			{
				return new TXmlObject(AOwner);
			}
		}
	}
}
