// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Controls.BreadCrumbRootNode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Controls {
    public class BreadCrumbRootNode : BreadCrumbNode {
        public BreadCrumbRootNode(BreadCrumbNode node, IEnumerable<BreadCrumbNode> collapsedNodes) : base(node.Data) {
            CollapsedNodes = collapsedNodes;
        }
        public IEnumerable<BreadCrumbNode> CollapsedNodes { get; set; }
    }
}
