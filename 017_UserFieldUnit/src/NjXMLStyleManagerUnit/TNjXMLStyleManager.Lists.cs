using System;
using System.Runtime.InteropServices;
using System.Xml;
using Borland.Delphi;
using Borland.Vcl;

namespace NjXMLStyleManagerUnit
{
    /// <summary>The styles of one kind (paragraph or cell) by name: a list of them, and the one new table columns start with.</summary>
    public partial class TNjXMLStyleManager
    {
        /// <summary>The first paragraph style of the template; "" when it has none.</summary>
        public string DefaultParagraphStyle
        {
            get { return FirstStyleName("paragraph"); }
        }

        /// <summary>The first cell style of the template; "" when it has none.</summary>
        public string DefaultCellStyle
        {
            get { return FirstStyleName("table-cell"); }
        }

        /// <summary>Fills the list (cleared first) with the names of the template's styles of the class (TXMLParagraphStyle.an.lk, TXMLCellStyle.aq.ln), in their order.</summary>
        public void FillStringList(TStrings aList, TClass aStyleClass)
        {
            aList.Clear();
            string Family = ((TXMLStyle)Activator.CreateInstance(aStyleClass.InstanceType)).Family;
            foreach (XmlElement Element in StylesOf(Family))
                aList.Add(Element.GetAttribute("name", StyleNamespaceURI));
        }

        string FirstStyleName(string aFamily)
        {
            foreach (XmlElement Element in StylesOf(aFamily))
                return Element.GetAttribute("name", StyleNamespaceURI);
            return "";
        }

        System.Collections.Generic.IEnumerable<XmlElement> StylesOf(string aFamily)
        {
            foreach (XmlNode Node in StylesRoot.ChildNodes)
            {
                XmlElement Element = Node as XmlElement;
                if (Element != null && Element.LocalName == "style" && Element.GetAttribute("family", StyleNamespaceURI) == aFamily)
                    yield return Element;
            }
        }
    }

    public partial class TXMLParagraphStyle
    {
        /// <summary>The class reference of TXMLParagraphStyle.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class an : __na21253d601aa31a4612b438b
        {
            public static readonly an lk = new an();

            public an()
            {
                FInstanceTypeHandle = typeof(TXMLParagraphStyle).TypeHandle;
            }
        }
    }

    public partial class TXMLCellStyle
    {
        /// <summary>The class reference of TXMLCellStyle.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class aq : __na21253d601aa31a4612b438b
        {
            public static readonly aq ln = new aq();

            public aq()
            {
                FInstanceTypeHandle = typeof(TXMLCellStyle).TypeHandle;
            }
        }
    }
}
