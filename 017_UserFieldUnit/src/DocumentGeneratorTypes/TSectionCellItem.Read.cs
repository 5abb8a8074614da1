namespace DocumentGeneratorTypes
{
    public partial class TSectionCellItem
    {
        /// <summary>
        /// Reads what Write writes: the "start" attribute ("1" starts a section) and the optional tuple, value, hidden
        /// field and XBRL data children, each into a new list of this item's own.
        /// </summary>
        public override void Read(global::Borland.Vcl.IXMLNode aNode)
        {
            FStartSection = global::System.Convert.ToString(aNode.GetAttribute("start")) == "1";
            global::Borland.Vcl.IXMLNode childNode = aNode.GetChildNodes().FindNode("xbrl-tupledefs");
            if (childNode != null)
            {
                FXbrlTupleValueDefs = new global::XbrlTupleValueDefinitionUnit.TXbrlTupleValueDefinitionList(true);
                FXbrlTupleValueDefs.Load(childNode);
            }
            childNode = aNode.GetChildNodes().FindNode("xbrl-valuedefs");
            if (childNode != null)
            {
                FXbrlValueDefs = new global::XbrlValueDefinitionUnit.TXbrlValueDefinitionList(true);
                FXbrlValueDefs.Load(childNode);
            }
            childNode = aNode.GetChildNodes().FindNode("xbrl-hiddendefs");
            if (childNode != null)
            {
                FXbrlHiddenFieldDefs = new global::XbrlEnumValueDefinitionUnit.TXbrlEnumValueDefinitionList();
                FXbrlHiddenFieldDefs.Load(childNode);
            }
            childNode = aNode.GetChildNodes().FindNode("xbrl-data");
            if (childNode != null)
            {
                FiXbrlData = new global::iXbrlDataUnit.TiXbrlData();
                FiXbrlData.Load(childNode);
            }
        }
    }
}
