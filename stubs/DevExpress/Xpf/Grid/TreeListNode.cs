// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListNode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Data.TreeList;
namespace DevExpress.Xpf.Grid {
    /// <summary>A node of a tree list: a row and its child nodes; a change of IsExpanded redraws the view's rows (expanding raises its NodeExpanded), IsChecked notifies its check box.</summary>
    public class TreeListNode : TreeListNodeBase, System.ComponentModel.INotifyPropertyChanged {
        public bool HasChildren { get { return nodes.Count > 0; } }
        public bool IsCheckBoxEnabled { get; set; } = true;
        /// <summary>Collapses this node and every node under it.</summary>
        public void CollapseAll() {
            IsExpanded = false;
            foreach(var child in nodes) child.CollapseAll();
        }
        readonly TreeListNodeCollection nodes;
        public TreeListNode() {
            nodes = new TreeListNodeCollection(this);
        }
        public TreeListNode(object content, int rowHandle) : this() { Content = content; RowHandle = rowHandle; }
        bool? isChecked = false;
        internal bool isExpanded;
        internal TreeListView view;
        /// <summary>The view whose Nodes hold this node (through its root).</summary>
        internal TreeListView View { get { return ParentNode?.View ?? view; } }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>Whether the node's check box is checked (null: undetermined).</summary>
        public bool? IsChecked { get { return isChecked; } set { isChecked = value; PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(IsChecked))); } }
        /// <summary>The index of the node's row in the grid's rows (kept up to date while the node is reused for that row).</summary>
        public int RowHandle { get; internal set; }
        public bool IsExpanded { get { return isExpanded; } set { if(isExpanded == value) return; isExpanded = value; View?.OnNodeExpandedChanged(this); } }
        public bool IsVisible { get; set; } = true;
        public DefaultBoolean IsExpandButtonVisible { get; set; }
        public TreeListNode ParentNode { get; internal set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public TreeListNodeCollection Nodes { get { return nodes; } }
        /// <summary>Expands this node and every node under it.</summary>
        public override void ExpandAll() {
            IsExpanded = true;
            foreach(var child in nodes) child.ExpandAll();
        }
        protected internal void NotifyDataController(NodeChangeType changeType) {
        }
    }
}
