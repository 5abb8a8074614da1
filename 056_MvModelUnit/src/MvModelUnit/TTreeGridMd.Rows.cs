using System.Collections.Generic;

namespace MvModelUnit
{
    /// <summary>
    /// The grid's rows as shown: the root (when ShowRootNode) and then every node below it, depth
    /// first in child order; the nodes the user selected; batches of changes.
    /// </summary>
    public partial class TTreeGridMd
    {
        readonly List<TTreeGridNode> FSelectedNodes = new List<TTreeGridNode>();
        int FUpdateCount;

        /// <summary>Starts a batch of changes to the nodes; the last EndUpdate tells the grid's observers once.</summary>
        public void BeginUpdate()
        {
            FUpdateCount++;
        }

        public void EndUpdate()
        {
            if (--FUpdateCount == 0)
                DoChanged(TObserverEvent.oeChanged);
        }

        /// <summary>The node shown on the visual row (0 the first shown); null for a row outside the tree.</summary>
        public TTreeGridNode VisualRowToNode(int VisualRow)
        {
            if (VisualRow < 0)
                return null;
            List<TTreeGridNode> Shown = new List<TTreeGridNode>();
            if (FShowRootNode)
                Shown.Add(FRootNode);
            AddShown(FRootNode, Shown);
            return VisualRow < Shown.Count ? Shown[VisualRow] : null;
        }

        static void AddShown(TTreeGridNode Node, List<TTreeGridNode> Shown)
        {
            foreach (TTreeGridNode Child in Node.FChildren)
            {
                Shown.Add(Child);
                AddShown(Child, Shown);
            }
        }

        public int SelectedCount
        {
            get { return FSelectedNodes.Count; }
        }

        public TTreeGridNode get_SelectedNodes(int Index)
        {
            return FSelectedNodes[Index];
        }

        /// <summary>Selects the node or takes it out of the selection.</summary>
        public void SetSelected(TTreeGridNode Node, bool Selected)
        {
            FSelectedNodes.Remove(Node);
            if (Selected)
                FSelectedNodes.Add(Node);
        }
    }
}
