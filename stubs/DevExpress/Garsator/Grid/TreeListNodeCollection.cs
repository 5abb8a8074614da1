// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListNodeCollection (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;

namespace DevExpress.Garsator.Grid {
    public class TreeListNodeCollection : Collection<TreeListNode> {
        readonly TreeListNode owner;
        public TreeListNodeCollection() {
        }
        public TreeListNodeCollection(TreeListNode owner) {
            this.owner = owner;
        }
        protected override void InsertItem(int index, TreeListNode item) {
            item.ParentNode = owner;
            base.InsertItem(index, item);
        }
    }
}
