// Stand-in for Borland.Vcl's TTreeView (ComCtrls): a plain control that holds its nodes; nothing is drawn.
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TTreeNode
    {
        public string Text = "";
        public object Data;
        public TTreeNode Parent;
        public readonly List<TTreeNode> Children = new List<TTreeNode>();
    }

    public class TTreeNodes
    {
        readonly List<TTreeNode> FRoots = new List<TTreeNode>();
        int FUpdateCount;

        /// <summary>
        /// Counts only top-level nodes here, unlike VCL, where Count and the indexer cover every
        /// node of the tree.
        /// </summary>
        public int Count { get { return FRoots.Count; } }
        public TTreeNode this[int Index] { get { return FRoots[Index]; } }
        public bool Updating { get { return FUpdateCount > 0; } }

        public void BeginUpdate() { FUpdateCount++; }
        public void EndUpdate() { FUpdateCount--; }
        public void Clear() { FRoots.Clear(); }

        public TTreeNode AddChild(TTreeNode Parent, string S)
        {
            TTreeNode N = new TTreeNode { Text = S, Parent = Parent };
            if (Parent == null)
                FRoots.Add(N);
            else
                Parent.Children.Add(N);
            return N;
        }
    }

    public class TTreeView : System.ComponentModel.Component
    {
        public readonly TTreeNodes Items = new TTreeNodes();
    }
}
