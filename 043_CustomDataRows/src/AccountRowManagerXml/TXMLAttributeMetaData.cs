using System.Xml;
using Borland.Delphi;
using Borland.Vcl;

namespace AccountRowManagerXml
{
    /// <summary>
    /// The bound node of one attribute kind's metadata in a row manager's document (IXMLAttributeMetaData).
    /// </summary>
    [TUnitName("AccountRowManagerXml")]
    public class TXMLAttributeMetaData : TXMLNode, IXMLAttributeMetaData
    {
        public TXMLAttributeMetaData(XmlNode ADOMNode, TXMLNode AParentNode, TXMLDocument OwnerDoc) : base(ADOMNode, AParentNode, OwnerDoc)
        {
        }
    }
}
