// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListNodeCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace DevExpress.Xpf.Grid {
    /// <summary>The child nodes of a node, or the root nodes of a view.</summary>
    public class TreeListNodeCollection : Collection<TreeListNode> {
        readonly TreeListNode owner;
        /// <summary>The view whose root nodes these are (null for a node's children).</summary>
        internal TreeListView view;
        public TreeListNodeCollection() {
        }
        public TreeListNodeCollection(TreeListNode owner) {
            this.owner = owner;
        }
        protected override void InsertItem(int index, TreeListNode item) {
            item.ParentNode = owner;
            item.view = view;
            base.InsertItem(index, item);
        }
    }
}
