using System.Collections.Generic;
using System.Xml;

namespace NjXMLStyleManagerUnit
{
    public abstract partial class TXMLStyle
    {
        /// <summary>
        /// The manager that holds the style (set when it is found in or added to one): the base styles are looked up there.
        /// </summary>
        internal TNjXMLStyleManager FStyleManager;

        internal XmlElement Element
        {
            get
            {
                if (FElement == null)
                    FElement = new XmlDocument().CreateElement("style", "style", TNjXMLStyleManager.StyleNamespaceURI);
                return FElement;
            }
        }

        internal XmlElement PropertiesElement(bool aCreate)
        {
            foreach (XmlNode node in Element.ChildNodes)
                if (node is XmlElement && node.LocalName == "properties" && node.NamespaceURI == TNjXMLStyleManager.StyleNamespaceURI)
                    return (XmlElement)node;
            if (!aCreate)
                return null;
            return (XmlElement)Element.AppendChild(Element.OwnerDocument.CreateElement("style", "properties", TNjXMLStyleManager.StyleNamespaceURI));
        }

        /// <summary>
        /// The name of the style this one inherits from (style:parent-style-name); "" for none.
        /// </summary>
        public string BaseStyle
        {
            get { return Element.GetAttribute("parent-style-name", TNjXMLStyleManager.StyleNamespaceURI); }
        }

        internal void SetBaseStyleName(string aName)
        {
            if (string.IsNullOrEmpty(aName))
                Element.RemoveAttribute("parent-style-name", TNjXMLStyleManager.StyleNamespaceURI);
            else
                Element.SetAttribute("parent-style-name", TNjXMLStyleManager.StyleNamespaceURI, aName);
        }

        /// <summary>
        /// The style's own settings: "namespace|name" of each attribute of style:properties, and its value.
        /// </summary>
        internal SortedDictionary<string, string> OwnProperties()
        {
            SortedDictionary<string, string> Result = new SortedDictionary<string, string>();
            XmlElement properties = PropertiesElement(false);
            if (properties != null)
                foreach (XmlAttribute attribute in properties.Attributes)
                    if (attribute.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                        Result[attribute.NamespaceURI + "|" + attribute.LocalName] = attribute.Value;
            return Result;
        }

        /// <summary>
        /// The settings the style has, its own over those of its base styles (looked up in its manager).
        /// </summary>
        internal SortedDictionary<string, string> AllProperties()
        {
            SortedDictionary<string, string> Result = new SortedDictionary<string, string>();
            List<TXMLStyle> chain = new List<TXMLStyle>();
            for (TXMLStyle style = this; style != null && chain.Count < 32; style = style.BaseStyleObject())
                chain.Insert(0, style);
            foreach (TXMLStyle style in chain)
                foreach (KeyValuePair<string, string> pair in style.OwnProperties())
                    Result[pair.Key] = pair.Value;
            return Result;
        }

        internal TXMLStyle BaseStyleObject()
        {
            if (FStyleManager == null || BaseStyle == "")
                return null;
            return FStyleManager.FindStyle(BaseStyle);
        }

        internal string GetProperty(string aKey, bool aInherited)
        {
            string Result;
            (aInherited ? AllProperties() : OwnProperties()).TryGetValue(aKey, out Result);
            return Result ?? "";
        }

        internal void SetProperty(string aKey, string aValue)
        {
            int split = aKey.IndexOf('|');
            string uri = aKey.Substring(0, split), name = aKey.Substring(split + 1);
            if (aValue == null)
            {
                XmlElement properties = PropertiesElement(false);
                if (properties != null)
                    properties.RemoveAttribute(name, uri);
                return;
            }
            XmlElement target = PropertiesElement(true);
            XmlAttribute attribute = target.OwnerDocument.CreateAttribute(uri == TNjXMLStyleManager.FoNamespaceURI ? "fo" : "style", name, uri);
            attribute.Value = aValue;
            target.SetAttributeNode(attribute);
        }

        /// <summary>
        /// What tells equal styles apart: the family, the base style and the own settings.
        /// </summary>
        internal string ContentKey()
        {
            System.Text.StringBuilder Result = new System.Text.StringBuilder(Family + "/" + BaseStyle);
            foreach (KeyValuePair<string, string> pair in OwnProperties())
                Result.Append("/" + pair.Key + "=" + pair.Value);
            return Result.ToString();
        }
    }
}
