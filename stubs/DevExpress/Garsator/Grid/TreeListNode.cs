// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListNode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Utils;
using DevExpress.Data.TreeList;

namespace DevExpress.Garsator.Grid {
    public class TreeListNode {
        readonly TreeListNodeCollection nodes;
        public TreeListNode() {
            nodes = new TreeListNodeCollection(this);
        }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodeCollection Nodes { get { return nodes; } }
        public object Content { get; set; }
        public bool IsExpanded { get; set; }
        public DefaultBoolean IsExpandButtonVisible { get; set; }
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        protected internal void NotifyDataController(NodeChangeType changeType) {
        }
    }
}
