using System.Globalization;
using System.Xml;
using Borland.Delphi;
using Borland.Vcl;
using DocumentGeneratorTypes;
using NjXMLStyleManagerUnit;
using TreeNodeDataUnit;

namespace TreeNodePageSettingsDataUnit
{
    /// <summary>
    /// A page settings node of a document generator template: it starts a page (its size and
    /// margins in centimetres), on which the nodes below it lie. The settings are stored as a page
    /// master (style:page-master holding style:properties with fo:page-width ... fo:margin-bottom
    /// in cm), as the report compiler reads a page.
    /// </summary>
    [TUnitName("TreeNodePageSettingsDataUnit")]
    public class TTreeNodePageSettingsData : TTreeNodeData
    {
        static readonly string[] cPropertyNames = { "page-width", "page-height", "margin-left", "margin-right", "margin-top", "margin-bottom" };

        public TTreeNodePageSettingsData(string aId) : base(aId)
        {
        }

        /// <summary>The page this node starts (all zero until set or read).</summary>
        public TXMLPageBounds PageSettings
        {
            get { return FPageBounds.HasValue ? FPageBounds.Value : new TXMLPageBounds(); }
            set { SetPageBounds(value); }
        }

        /// <summary>Adds the page settings to aParent as a style:page-master element.</summary>
        public void WriteXML(IXMLNode aParent)
        {
            WritePageMaster(aParent.GetDOMNode(), PageSettings);
        }

        /// <summary>Adds the page as a style:page-master element to aParent (the report compiler reads a page so); the element.</summary>
        internal static XmlElement WritePageMaster(XmlNode aParent, TXMLPageBounds aBounds)
        {
            XmlDocument Doc = aParent.OwnerDocument ?? (XmlDocument)aParent;
            XmlElement Master = (XmlElement)aParent.AppendChild(Doc.CreateElement("style", "page-master", TNjXMLStyleManager.StyleNamespaceURI));
            XmlElement Properties = (XmlElement)Master.AppendChild(Doc.CreateElement("style", "properties", TNjXMLStyleManager.StyleNamespaceURI));
            double[] Values = ToArray(aBounds);
            for (int I = 0; I < cPropertyNames.Length; I++)
                Properties.SetAttribute(cPropertyNames[I], TNjXMLStyleManager.FoNamespaceURI, Values[I].ToString(CultureInfo.InvariantCulture) + "cm");
            return Master;
        }

        /// <summary>Takes the page settings from a style:page-master element (a measure it lacks reads as 0).</summary>
        public void ReadXML(IXMLNode aNode)
        {
            XmlElement Master = (XmlElement)(XmlNode)aNode.GetDOMNode();
            XmlElement Properties = Master["properties", TNjXMLStyleManager.StyleNamespaceURI];
            double[] Values = new double[cPropertyNames.Length];
            for (int I = 0; I < cPropertyNames.Length && Properties != null; I++)
            {
                string Text = Properties.GetAttribute(cPropertyNames[I], TNjXMLStyleManager.FoNamespaceURI);
                if (Text.EndsWith("cm"))
                    double.TryParse(Text.Substring(0, Text.Length - 2), NumberStyles.Float, CultureInfo.InvariantCulture, out Values[I]);
            }
            PageSettings = new TXMLPageBounds
            {
                PageWidthAsCM = Values[0], PageHeightAsCM = Values[1], LeftMarginAsCM = Values[2],
                RightMarginAsCM = Values[3], TopMarginAsCM = Values[4], BottomMarginAsCM = Values[5]
            };
        }

        static double[] ToArray(TXMLPageBounds aBounds)
        {
            return new[] { aBounds.PageWidthAsCM, aBounds.PageHeightAsCM, aBounds.LeftMarginAsCM, aBounds.RightMarginAsCM, aBounds.TopMarginAsCM, aBounds.BottomMarginAsCM };
        }
    }
}
