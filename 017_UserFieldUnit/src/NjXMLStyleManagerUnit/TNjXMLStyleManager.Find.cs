using System.Xml;

namespace NjXMLStyleManagerUnit
{
    public partial class TNjXMLStyleManager
    {
        internal XmlElement StylesRoot
        {
            get { return (XmlElement)(XmlNode)FStyles.GetDocumentElement().GetDOMNode(); }
        }

        /// <summary>
        /// The style of that name (read from the styles); null when there is none.
        /// </summary>
        public TXMLStyle FindStyle(string aName)
        {
            foreach (XmlNode node in StylesRoot.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element != null && element.LocalName == "style" && element.GetAttribute("name", StyleNamespaceURI) == aName)
                {
                    string name = "";
                    TXMLStyle Result = CreateXMLStyle(new Borland.Vcl.TXMLNode(element, null, null), ref name, this);
                    Result.FStyleManager = this;
                    return Result;
                }
            }
            return null;
        }

        /// <summary>
        /// The name of a style alike aStyle (same family, base style and own settings; the name is not compared); ""
        /// when there is none.
        /// </summary>
        public string FindStyle(TXMLStyle aStyle)
        {
            string key = aStyle.ContentKey();
            foreach (XmlNode node in StylesRoot.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null || element.LocalName != "style")
                    continue;
                TXMLStyle style = FindStyle(element.GetAttribute("name", StyleNamespaceURI));
                if (style != null && style.GetType() == aStyle.GetType() && style.ContentKey() == key)
                    return style.Name;
            }
            return "";
        }

        /// <summary>
        /// Adds the style under aName (with "" the first free name of its kind: P1, P2 ... for paragraph styles, T1 ...
        /// for text styles, C1 ... for cell styles) and returns its name; the manager keeps the style.
        /// </summary>
        public string AddNewStyle(string aName, TXMLStyle aStyle)
        {
            string name = aName ?? "";
            if (name == "")
            {
                string prefix = aStyle is TXMLParagraphStyle ? "P" : aStyle is TXMLCellStyle ? "C" : "T";
                int i = 1;
                while (FindStyle(prefix + i) != null)
                    i++;
                name = prefix + i;
            }
            aStyle.FName = name;
            aStyle.FStyleManager = this;
            aStyle.WriteXML(FStyles.GetDocumentElement(), false);
            return name;
        }
    }
}
