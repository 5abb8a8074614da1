// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Controls.BreadCrumbNode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Controls {
    public class BreadCrumbNode {
        public BreadCrumbNode(object data) {
            Data = data;
        }
        public object Data { get; private set; }
        public object ChildrenDataSource { get; set; }
    }
}
