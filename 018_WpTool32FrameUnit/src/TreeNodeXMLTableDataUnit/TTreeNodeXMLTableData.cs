using Borland.Delphi;
using TreeNodeDataUnit;

namespace TreeNodeXMLTableDataUnit
{
    /// <summary>
    /// A table node of a document generator template: its content is the table's XML element, which the table frame
    /// hands to its view and takes back when the view saves.
    /// </summary>
    [TUnitName("TreeNodeXMLTableDataUnit")]
    public class TTreeNodeXMLTableData : TTreeNodeData
    {
        public TTreeNodeXMLTableData(string aId) : base(aId)
        {
        }
    }
}
