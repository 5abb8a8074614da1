using System.Xml;
using Borland.Vcl;

namespace TreeNodeDataUnit
{
    public partial class TTreeNodeData
    {
        /// <summary>
        /// The XBRL definitions the node's content is tagged with, in order: those of its fields ("xbrl" attribute) and of
        /// its tagged texts ("xbrl-value-def-list"); an empty list when it has none.
        /// </summary>
        public DgdXbrlFieldUnit.TDgdXbrlFieldList GetXbrlContentFields()
        {
            DgdXbrlFieldUnit.TDgdXbrlFieldList Result = new DgdXbrlFieldUnit.TDgdXbrlFieldList();
            XmlNode Element = FNodeElement == null ? null : (XmlNode)FNodeElement.GetDOMNode();
            if (Element == null)
                return Result;
            foreach (XmlElement Tagged in Element.SelectNodes("descendant-or-self::*[(local-name()='field' and @xbrl!='') or local-name()='xbrl-value-def-list']"))
            {
                XbrlValueDefinitionUnit.TXbrlValueDefinitionList Definitions = XbrlUtilsUnit.TXbrlUtils.GetValueDefinitionListFromStr(Tagged.LocalName == "field" ? Tagged.GetAttribute("xbrl") : Tagged.OuterXml);
                Result.AddFieldList(Definitions);
                Definitions.Free();
            }
            return Result;
        }
    }
}
