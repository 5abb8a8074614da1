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
        /// <summary>The attribute of an entry element that names the archive member holding the entry's data.</summary>
        public const string EntryDataAttribute = "file";

        public TXMLFileType(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
    }
}
