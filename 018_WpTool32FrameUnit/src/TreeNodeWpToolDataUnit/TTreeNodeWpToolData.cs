using Borland.Delphi;
using TreeNodeDataUnit;

namespace TreeNodeWpToolDataUnit
{
    /// <summary>
    /// A text node of a document generator template: its content is an XML element (NodeElement) that the text frame
    /// hands to its view and takes back when the view saves.
    /// </summary>
    [TUnitName("TreeNodeWpToolDataUnit")]
    public class TTreeNodeWpToolData : TTreeNodeData
    {
        public TTreeNodeWpToolData(string aId) : base(aId)
        {
        }
    }
}
