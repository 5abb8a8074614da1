using System;

namespace NjXMLAddressManagerUnit
{
    /// <summary>
    /// The address a user field points to, kept as its description text; ParseDescription takes a
    /// description as ToString gives it. A Cyvevia address (akCA) is written as its XML (a "ca-address"
    /// element, as the address saves itself) and made again by the address manager from it.
    /// </summary>
    [Borland.Delphi.TUnitName("NjXMLAddressManagerUnit")]
    public partial class TXMLAddress
    {
        internal const string cCaAddressElement = "ca-address";
        internal string FDescription;

        public TXMLAddress(string aDescription)
        {
            ParseDescription(aDescription);
        }

        public void ParseDescription(string aDescription)
        {
            FDescription = aDescription ?? "";
            FCaAddress = null;
            if (FDescription.StartsWith("<" + cCaAddressElement))
            {
                Borland.Vcl.IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
                doc.LoadFromXML(FDescription);
                FKind = TXMLAddressKind.akCA;
                FCaAddress = CyveviaAddressManagerUnit.TCyveviaAddressManager.GetInstance().GetAddress(doc.GetDocumentElement());
            }
        }

        public override string ToString()
        {
            if (FKind == TXMLAddressKind.akCA && FCaAddress != null)
            {
                Borland.Vcl.IXMLDocument doc = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
                Borland.Vcl.IXMLNode root = doc.AddChild(cCaAddressElement);
                FCaAddress.SaveToXmlNode(root);
                return root.GetXML();
            }
            return FDescription;
        }
    }
}
