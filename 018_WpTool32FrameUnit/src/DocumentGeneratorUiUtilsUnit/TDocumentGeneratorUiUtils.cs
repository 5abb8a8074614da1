/*
 * Packs the arguments of an add-text-in-cell call into an XML string and unpacks them again. Each
 * of the four AddTextInCellParametersToString overloads gets an empty document from CreateDoc,
 * tags the root with its own TAddTextInCellCallType, adds its child elements and serializes the
 * result with DocToString. AddTextInCellParametersFromString parses such a string, reads the call
 * type back and fills every out parameter. Parts that are absent come back as empty strings or
 * null, so optional parts survive the round trip as "not given".
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Exception = System.Exception;
namespace DocumentGeneratorUiUtilsUnit
{
	[TUnitNameAttribute("DocumentGeneratorUiUtilsUnit")]
	public class TDocumentGeneratorUiUtils
	{
		/// <summary>
		/// Returns a new document and its root element through the ref parameters, so callers pass
		/// null locals. The call type is stored on the root as the decimal text of the enum's
		/// integer value, which the reader turns back with StrToInt. White space is preserved both
		/// in the wrapper's parse options and on the underlying DOM.
		/// </summary>
		internal static void CreateDoc(ref Borland.Vcl.IXMLDocument aDoc, ref Borland.Vcl.IXMLNode aRoot, TAddTextInCellCallType aType)
		{
			aDoc = XmlDoc.NewXMLDocument("1.0");
			aDoc.SetEncoding("iso-8859-1");
			aRoot = aDoc.AddChild("root", -1);
			DGDStreamUnit.TDGDStream.SetNameSpaces(aDoc);
			aRoot.SetAttribute("type", OleVariantHelper.op_Implicit(SysUtils.IntToStr((int)aType)));
			aDoc.SetParseOptions(aDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
			((IDOMParseOptions)(aDoc.GetDOMDocument())).preserveWhiteSpace = true;
		}
		/// <summary>
		/// Saves the whole document into a string stream and returns its text. The finally block
		/// frees the stream even if saving throws.
		/// </summary>
		internal static string DocToString(Borland.Vcl.IXMLDocument aDoc)
		{
			string result;
			TStringStream lStream;
			lStream = new TStringStream("");
			try
			{
				aDoc.SaveToStream(lStream);
				result = lStream.DataString;
			}
			finally
			{
				lStream.Free();
			}
			return result;
		}
		/// <summary>
		/// Plain style-name variant. The XBRL definition list and data are written only when
		/// non-null, and the reader then returns null for them.
		/// </summary>
		public static string AddTextInCellParametersToString([In] string aText, string aStyle, XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXBRLValueDefList, iXbrlDataUnit.TiXbrlData iXbrlData)
		{
			string result;
			Borland.Vcl.IXMLDocument lDoc = null;
			Borland.Vcl.IXMLNode lRoot = null;
			CreateDoc(ref lDoc, ref lRoot, TAddTextInCellCallType.atcctOne);
			lRoot.AddChild("text", -1).SetNodeValue(OleVariantHelper.op_Implicit(aText));
			lRoot.AddChild("base-style", -1).SetNodeValue(OleVariantHelper.op_Implicit(aStyle));
			if (aXBRLValueDefList != null)
				aXBRLValueDefList.Save(lRoot.AddChild("xbrl-valuedeflist", -1));
			if (iXbrlData != null)
				iXbrlData.Save(lRoot.AddChild("xbrl-data", -1));
			result = DocToString(lDoc);
			return result;
		}
		/// <summary>
		/// Like the first overload, but it also writes a full paragraph style straight under the
		/// root. aStyle is dereferenced without a check, so it must not be null.
		/// </summary>
		public static string AddTextInCellParametersToString([In] string aText, [In] string aBaseParagraphStyle, NjXMLStyleManagerUnit.TXMLParagraphStyle aStyle, XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXBRLValueDefList, iXbrlDataUnit.TiXbrlData iXbrlData)
		{
			string result;
			Borland.Vcl.IXMLDocument lDoc = null;
			Borland.Vcl.IXMLNode lRoot = null;
			CreateDoc(ref lDoc, ref lRoot, TAddTextInCellCallType.atcctTwo);
			lRoot.AddChild("text", -1).SetNodeValue(OleVariantHelper.op_Implicit(aText));
			lRoot.AddChild("base-style", -1).SetNodeValue(OleVariantHelper.op_Implicit(aBaseParagraphStyle));
			aStyle.WriteXML(lRoot, false);
			if (aXBRLValueDefList != null)
				aXBRLValueDefList.Save(lRoot.AddChild("xbrl-valuedeflist", -1));
			if (iXbrlData != null)
				iXbrlData.Save(lRoot.AddChild("xbrl-data", -1));
			result = DocToString(lDoc);
			return result;
		}
		/// <summary>
		/// Cell-list variant. It writes no "text" element, so the reader returns an empty aText for
		/// it.
		/// </summary>
		public static string AddTextInCellParametersToString(string aStyle, DocumentGeneratorTypes.TCellTextList aTextList)
		{
			string result;
			Borland.Vcl.IXMLDocument lDoc = null;
			Borland.Vcl.IXMLNode lRoot = null;
			CreateDoc(ref lDoc, ref lRoot, TAddTextInCellCallType.atcctThree);
			lRoot.AddChild("base-style", -1).SetNodeValue(OleVariantHelper.op_Implicit(aStyle));
			if (aTextList != null)
				aTextList.Write(lRoot.AddChild("cell-text-list", -1));
			result = DocToString(lDoc);
			return result;
		}
		/// <summary>
		/// Combines the paragraph-style variant with a cell list. As in the other overloads, aStyle
		/// is required and aTextList is optional.
		/// </summary>
		public static string AddTextInCellParametersToString([In] string aBaseParagraphStyle, NjXMLStyleManagerUnit.TXMLParagraphStyle aStyle, DocumentGeneratorTypes.TCellTextList aTextList)
		{
			string result;
			Borland.Vcl.IXMLDocument lDoc = null;
			Borland.Vcl.IXMLNode lRoot = null;
			CreateDoc(ref lDoc, ref lRoot, TAddTextInCellCallType.atcctFour);
			lRoot.AddChild("base-style", -1).SetNodeValue(OleVariantHelper.op_Implicit(aBaseParagraphStyle));
			aStyle.WriteXML(lRoot, false);
			if (aTextList != null)
				aTextList.Write(lRoot.AddChild("cell-text-list", -1));
			result = DocToString(lDoc);
			return result;
		}
		/// <summary>
		/// Each child element is looked up by name on the root alone. A missing element gives ""
		/// for the strings and null for the objects. The objects it creates are returned to the
		/// caller.
		/// </summary>
		public static void AddTextInCellParametersFromString([In] string Str, [In] NjXMLStyleManagerUnit.TNjXMLStyleManager aStyleManager, out TAddTextInCellCallType aCallType, out string aText, out string aBaseStyle, out NjXMLStyleManagerUnit.TXMLParagraphStyle aStyle, out XbrlValueDefinitionUnit.TXbrlValueDefinitionList aXBRLValueDefList, out iXbrlDataUnit.TiXbrlData iXbrlData, out DocumentGeneratorTypes.TCellTextList aTextList)
		{
			Borland.Vcl.IXMLDocument lDoc;
			// A standalone document with no owning component, activated before its options are
			// changed.
			lDoc = new TXMLDocument((System.ComponentModel.Component)null);
			lDoc.SetActive(true);
			// White-space preservation is set before LoadFromXML, so it applies while the text is
			// parsed.
			lDoc.SetParseOptions(lDoc.GetParseOptions() | TParseOptions.poPreserveWhiteSpace);
			((IDOMParseOptions)(lDoc.GetDOMDocument())).preserveWhiteSpace = true;
			lDoc.LoadFromXML(Str);
			lDoc.SetOptions(lDoc.GetOptions() & ~TXMLDocOptions.doAttrNull);
			Borland.Vcl.IXMLNode lRoot = lDoc.GetDocumentElement();
			// StrToInt throws if the "type" attribute is missing or not an integer, so the string
			// must come from one of the writers above.
			aCallType = (TAddTextInCellCallType)SysUtils.StrToInt(OleVariantHelper.op_Implicit(lRoot.GetAttribute("type")));
			Borland.Vcl.IXMLNode lTextNode = lRoot.GetChildNodes().FindNode("text");
			if (lTextNode != null)
				aText = lTextNode.GetText();
			else
				aText = "";
			lTextNode = lRoot.GetChildNodes().FindNode("base-style");
			if (lTextNode != null)
				aBaseStyle = lTextNode.GetText();
			else
				aBaseStyle = "";
			// The style is looked up under "style:style" and built by CreateXMLStyle. The style
			// name it returns in lStyleName is not used afterwards, and the result is cast to a
			// paragraph style.
			lTextNode = lRoot.GetChildNodes().FindNode("style:style");
			string lStyleName = null;
			if (lTextNode != null)
				aStyle = (NjXMLStyleManagerUnit.TXMLParagraphStyle)NjXMLStyleManagerUnit.TNjXMLStyleManager.CreateXMLStyle(lTextNode, ref lStyleName, aStyleManager);
			else
				aStyle = null;
			lTextNode = lRoot.GetChildNodes().FindNode("xbrl-valuedeflist");
			if (lTextNode != null)
			{
				aXBRLValueDefList = new XbrlValueDefinitionUnit.TXbrlValueDefinitionList(true);
				aXBRLValueDefList.Load(lTextNode);
			}
			else
				aXBRLValueDefList = null;
			lTextNode = lRoot.GetChildNodes().FindNode("xbrl-data");
			if (lTextNode != null)
			{
				iXbrlData = new iXbrlDataUnit.TiXbrlData();
				iXbrlData.Load(lTextNode);
			}
			else
				iXbrlData = null;
			// Only strings from the cell-list overloads carry this element, so aTextList is null
			// for the other two call types.
			lTextNode = lRoot.GetChildNodes().FindNode("cell-text-list");
			if (lTextNode != null)
			{
				aTextList = new DocumentGeneratorTypes.TCellTextList();
				aTextList.Read(lTextNode);
			}
			else
				aTextList = null;
		}
	}
}
