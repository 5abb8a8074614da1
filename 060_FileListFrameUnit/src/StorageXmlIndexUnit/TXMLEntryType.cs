/*
 * Wraps one index "entry" element and reads its type from the "type" attribute, returning "" when
 * that attribute is absent.
 */
using System.Xml;
using Borland.Vcl;

namespace StorageXmlIndexUnit
{
    [Borland.Delphi.TUnitName("StorageXmlIndexUnit")]
    public class TXMLEntryType : TXMLNode, IXMLEntryType
    {
        public TXMLEntryType(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }

        public string EntryType { get { return HasAttribute("type") ? TXMLNode.VarToStr(GetAttribute("type")) : ""; } }
    }
}
