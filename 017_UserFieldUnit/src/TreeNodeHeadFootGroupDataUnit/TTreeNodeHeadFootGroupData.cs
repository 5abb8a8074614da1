using Borland.Delphi;
using TreeNodeDataUnit;

namespace TreeNodeHeadFootGroupDataUnit
{
    /// <summary>
    /// The header/footer group of a document generator template: a node right below the root whose two text nodes hold
    /// the page header's content (the first) and the page footer's (the second). The compile writes them into the master
    /// page, so the report compiler puts them on every page; they are not part of the body.
    /// </summary>
    [TUnitName("TreeNodeHeadFootGroupDataUnit")]
    public class TTreeNodeHeadFootGroupData : TTreeNodeData
    {
        public TTreeNodeHeadFootGroupData(string aId) : base(aId)
        {
        }

        public TTreeNodeData Header
        {
            get { return FChildren[0]; }
        }

        public TTreeNodeData Footer
        {
            get { return FChildren[1]; }
        }

        /// <summary>The template's header/footer group (among the nodes right below its root), or null.</summary>
        public static TTreeNodeHeadFootGroupData Find(TTreeNodeData aRoot)
        {
            foreach (TTreeNodeData child in aRoot.FChildren)
                if (child is TTreeNodeHeadFootGroupData)
                    return (TTreeNodeHeadFootGroupData)child;
            return null;
        }
    }
}
