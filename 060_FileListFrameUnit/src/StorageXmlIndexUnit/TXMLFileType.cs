/*
 * Wraps the index root element. Its constants name the root, metadata, metadata item and entry
 * elements that the write manager creates.
 */
using System.Xml;
using Borland.Vcl;

namespace StorageXmlIndexUnit
{
    [Borland.Delphi.TUnitName("StorageXmlIndexUnit")]
    public class TXMLFileType : TXMLNode, IXMLFileType
    {
        public const string TagName = "file";
        public const string MetaDataTag = "metadata";
        public const string MetaDataItemTag = "item";
        public const string EntryTag = "entry";

        public TXMLFileType(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
    }
}
