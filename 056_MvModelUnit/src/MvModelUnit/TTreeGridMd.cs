using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace MvModelUnit
{
    /// <summary>
    /// A tree grid: its children are TColMd columns; its rows are a tree of nodes under RootNode, each node with one cell
    /// per column. The nodes are the rows of the grid's row manager, made by OnCreateNode when set.
    /// </summary>
    [TUnitName("MvModelUnit")]
    public partial class TTreeGridMd : TMd
    {
        internal readonly RowUnit.TRowManager FRowManager = new RowUnit.TRowManager();
        internal TTreeGridNode FRootNode;
        internal bool FShowRootNode = true;
        internal TOnCreateTreeGridNode FOnCreateNode;

        public TTreeGridMd(string Id) : base(Id)
        {
            FRootNode = CreateNode();
        }

        [TIdentifier("CreateXml")]
        public TTreeGridMd(IXMLNode ModelElement, string FileVersion, [In] TMd.__n61fe8b8c67aa6043a72eb7fa RestoreFoldState = default(TMd.__n61fe8b8c67aa6043a72eb7fa)) : base()
        {
            FRootNode = CreateNode();
            ReadXmlElement(ModelElement, FileVersion);
        }

        /// <summary>
        /// A new node of this grid (by OnCreateNode, else a plain node), not yet placed in the tree.
        /// </summary>
        internal TTreeGridNode CreateNode()
        {
            TTreeGridNode Node = FOnCreateNode != null ? FOnCreateNode(FRowManager) : new TTreeGridNode(FRowManager);
            Node.FGrid = this;
            return Node;
        }

        public TTreeGridNode RootNode
        {
            get { return FRootNode; }
        }

        public bool ShowRootNode
        {
            get { return FShowRootNode; }
            set { FShowRootNode = value; }
        }

        public TOnCreateTreeGridNode OnCreateNode
        {
            get { return FOnCreateNode; }
            set { FOnCreateNode = value; }
        }

        /// <summary>
        /// Removes every node under the root (the root stays).
        /// </summary>
        public void DeleteAllNodes()
        {
            FRootNode.FChildren.Clear();
            FSelectedNodes.Clear();
            FRowManager.FRows.RemoveAll(delegate (RowUnit.TRow Row) { return Row != FRootNode; });
            DoChanged(TObserverEvent.oeDeleteRow);
        }
    }
}
