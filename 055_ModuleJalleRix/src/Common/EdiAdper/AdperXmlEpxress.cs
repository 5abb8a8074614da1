/*
 * Extension helpers that set an attribute from any value, find or add a direct child element, and
 * rewrite a date attribute as yyyy-MM-dd, each returning a node so calls can be chained.
 */
using System;
using System.Xml;
using System.Linq;

namespace Module.JalleRix.Common.EdiAdper
{
    public static class AdperXmlEpxress
    {
        /// <summary>
        /// A null value is written as an empty string, and the node must be an XmlElement.
        /// </summary>
        public static XmlNode AttributeValue(this XmlNode ele, string field, object value)
        {
            (ele as XmlElement).SetAttribute(field, value?.ToString()??"");
            return ele;
        }


        /// <summary>
        /// Only direct children are searched, by exact name. A missing child is created from the
        /// text after the last '/' and placed right after refNode, or at the end when refNode is
        /// null.
        /// </summary>
        public static XmlNode GetOrIfNullCreate(this XmlNode parent, XmlDocument doc, string nodeName, XmlNode refNode = null)
        {
            XmlNode findin = parent.ChildNodes.Cast<XmlNode>().FirstOrDefault(m => m.Name == nodeName);
            if (findin == null)
            {
                var tn = nodeName.Split(new char[] { '/' }).Last();
                XmlElement find = doc.CreateElement(tn);
                if (refNode != null)
                {
                    return parent.InsertAfter(find, refNode);
                }
                else
                {
                    return (parent as XmlElement).AppendChild(find);
                }

            }
            else
                return findin;
        }

        public static XmlNode DataTimeFormat(this XmlNode ele, string field)
        {
            // The attribute must exist and hold text DateTime.Parse accepts, otherwise this
            // throws.
            var value = DateTime.Parse(ele.Attributes[field].Value).ToString("yyyy-MM-dd");
            return ele.AttributeValue(field, value);
        }
    }
}
