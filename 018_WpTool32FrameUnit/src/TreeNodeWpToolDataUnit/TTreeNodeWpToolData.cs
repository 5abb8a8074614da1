using Borland.Delphi;
using Borland.Vcl;
using NjXMLPictureManagerUnit;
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
        internal IXMLNode FNodeElement;

        public TTreeNodeWpToolData(string aId) : base(aId)
        {
        }

        public IXMLNode NodeElement
        {
            get { return FNodeElement; }
            set { FNodeElement = value; }
        }

        /// <summary>
        /// A new manager with the node's pictures; the caller frees it.
        /// </summary>
        public TNjXMLPictureManager GetPictureManager()
        {
            return new TNjXMLPictureManager();
        }
    }
}
