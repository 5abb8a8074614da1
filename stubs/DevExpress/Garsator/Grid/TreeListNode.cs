// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListNode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Collections.ObjectModel;
    /// <summary>A node of a tree list: a row and its child nodes.</summary>
    public class TreeListNode {
        public TreeListNode(object content, int rowHandle) { Content = content; RowHandle = rowHandle; }
        public object Content { get; }
        public int RowHandle { get; }
        public bool IsExpanded { get; set; }
        public bool IsVisible { get; set; } = true;
        public TreeListNode ParentNode { get; internal set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public ObservableCollection<TreeListNode> Nodes { get; } = new ObservableCollection<TreeListNode>();
    }
}
