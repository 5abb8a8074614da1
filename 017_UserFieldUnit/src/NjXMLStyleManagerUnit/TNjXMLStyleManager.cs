using System.Collections.Generic;
using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLStyleManagerUnit
{
    /// <summary>
    /// The styles of a document generator template, kept as one XML document (root "styles"). The frames that edit the
    /// template's nodes hand the styles to their views (WriteXMLToStream) and hear when they change: each change is
    /// told twice, dscBeforeChange (the frames save their pending edits) and dscChanged (they send the new styles).
    /// </summary>
    [TUnitName("NjXMLStyleManagerUnit")]
    public partial class TNjXMLStyleManager
    {
        /// <summary>
        /// The OpenOffice namespaces the styles are written in (the report compiler reads them under these URIs).
        /// </summary>
        public const string StyleNamespaceURI = "http://openoffice.org/2000/style";
        public const string FoNamespaceURI = "http://www.w3.org/1999/XSL/Format";

        public delegate void TDGDStyleEvent(TNjXMLStyleManager Sender, TDGDStyleCommand Command, object Data);

        internal readonly List<TDGDStyleEvent> FObservers = new List<TDGDStyleEvent>();
        internal IXMLDocument FStyles;

        public TNjXMLStyleManager()
        {
            FStyles = Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0");
            FStyles.SetEncoding("utf-8");
            FStyles.AddChild("styles");
        }

        public void AddObserver(TDGDStyleEvent aEvent)
        {
            FObservers.Add(aEvent);
        }

        public void RemoveObserver(TDGDStyleEvent aEvent)
        {
            FObservers.Remove(aEvent);
        }

        /// <summary>
        /// Takes the styles from an XML text with the "styles" root, telling the observers before and after.
        /// </summary>
        public void LoadFromXML(string aXml)
        {
            DoStyleEvent(TDGDStyleCommand.dscBeforeChange, null);
            FStyles.LoadFromXML(aXml);
            DoStyleEvent(TDGDStyleCommand.dscChanged, null);
        }

        public void WriteXMLToStream(TStream aStream)
        {
            FStyles.SaveToStream(aStream);
        }

        /// <summary>
        /// Declares the namespaces styles are written in on the document's root.
        /// </summary>
        public static void SetUsedNameSpaces(IXMLDocument aDoc)
        {
            aDoc.GetDocumentElement().DeclareNamespace("style", StyleNamespaceURI);
            aDoc.GetDocumentElement().DeclareNamespace("fo", FoNamespaceURI);
        }

        /// <summary>
        /// A new style of the family of a style:style element (a cell style for "table-cell", a text style for "text",
        /// else a paragraph style),
        /// read from it; aName gives its name. Its base styles are those of aStyleManager.
        /// </summary>
        public static TXMLStyle CreateXMLStyle(IXMLNode aNode, ref string aName, TNjXMLStyleManager aStyleManager)
        {
            System.Xml.XmlElement element = (System.Xml.XmlElement)(System.Xml.XmlNode)aNode.GetDOMNode();
            TXMLStyle Result;
            if (element.GetAttribute("family", StyleNamespaceURI) == "table-cell")
                Result = new TXMLCellStyle();
            else if (element.GetAttribute("family", StyleNamespaceURI) == "text")
                Result = new TXMLFontStyle();
            else
                Result = new TXMLParagraphStyle();
            Result.ReadXML(aNode);
            Result.FStyleManager = aStyleManager;
            aName = Result.Name;
            return Result;
        }

        internal void DoStyleEvent(TDGDStyleCommand aCommand, object aData)
        {
            foreach (TDGDStyleEvent observer in FObservers.ToArray())
                observer(this, aCommand, aData);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }
    }
}
