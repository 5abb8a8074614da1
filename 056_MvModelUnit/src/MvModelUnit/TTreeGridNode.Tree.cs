using System.Collections.Generic;

namespace MvModelUnit
{
    /// <summary>
    /// A node of a tree grid: a row of the grid's row manager, with its child nodes and one cell per column of the grid.
    /// </summary>
    public partial class TTreeGridNode : RowUnit.TRow
    {
        internal TTreeGridMd FGrid;
        internal readonly List<TTreeGridNode> FChildren = new List<TTreeGridNode>();
        internal readonly List<TMd> FCells = new List<TMd>();

        public TTreeGridNode(RowUnit.TCustomRowManager aRowManager) : base(aRowManager)
        {
        }

        /// <summary>
        /// The node's cell of column Col (cells are made from the columns' prototypes on first use).
        /// </summary>
        public TMd GetCell(int Col)
        {
            while (FCells.Count <= Col)
            {
                TMd Cell = ((TColMd)FGrid.GetModel(FCells.Count)).NewCell();
                Cell.FOwner = FGrid.GetModel(FCells.Count);
                FCells.Add(Cell);
            }
            return FCells[Col];
        }

        /// <summary>
        /// A new last child node (made by the grid's OnCreateNode).
        /// </summary>
        public TTreeGridNode AddChild()
        {
            TTreeGridNode Node = FGrid.CreateNode();
            FChildren.Add(Node);
            return Node;
        }

        public int ChildCount
        {
            get { return FChildren.Count; }
        }

        public TTreeGridNode get_Children(int Index)
        {
            return FChildren[Index];
        }
    }
}
