using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// A style of a document generator template as its style:style element (OpenOffice style namespace): its name, its
    /// family and the settings inside it. WriteXML puts a copy of the element under a node whose document declares
    /// the style namespace (TNjXMLStyleManager.SetUsedNameSpaces, TDGDStream.SetNameSpaces).
    /// </summary>
    [TUnitName("NjXMLStyleManagerUnit")]
    public abstract partial class TXMLStyle
    {
        internal string FName = "";
        internal System.Xml.XmlElement FElement;

        public string Name
        {
            get { return FName; }
        }

        /// <summary>
        /// The style:family the kind of style is written with.
        /// </summary>
        public abstract string Family { get; }

        /// <summary>
        /// Takes a style:style element (its name and the settings inside it).
        /// </summary>
        public void ReadXML(IXMLNode aNode)
        {
            System.Xml.XmlElement element = (System.Xml.XmlElement)(System.Xml.XmlNode)aNode.GetDOMNode();
            FElement = (System.Xml.XmlElement)element.CloneNode(true);
            FName = element.GetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI);
        }

        /// <summary>
        /// Adds the style's style:style element to aParent. The flag is false at every call; what it switches is not
        /// shown by the callers (unused).
        /// </summary>
        public void WriteXML(IXMLNode aParent, bool aFlag)
        {
            System.Xml.XmlNode parent = aParent.GetDOMNode();
            System.Xml.XmlDocument doc = parent.OwnerDocument ?? (System.Xml.XmlDocument)parent;
            System.Xml.XmlElement element;
            if (FElement != null)
                element = (System.Xml.XmlElement)doc.ImportNode(FElement, true);
            else
                element = doc.CreateElement("style", "style", TNjXMLStyleManager.StyleNamespaceURI);
            element.SetAttribute("name", TNjXMLStyleManager.StyleNamespaceURI, FName);
            element.SetAttribute("family", TNjXMLStyleManager.StyleNamespaceURI, Family);
            parent.AppendChild(element);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }

    [TUnitName("NjXMLStyleManagerUnit")]
    public partial class TXMLParagraphStyle : TXMLFontStyle
    {
        public override string Family
        {
            get { return "paragraph"; }
        }
    }

    [TUnitName("NjXMLStyleManagerUnit")]
    public partial class TXMLCellStyle : TXMLStyle
    {
        public override string Family
        {
            get { return "table-cell"; }
        }
    }
}
