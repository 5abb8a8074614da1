// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.ShellDragDropHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.DragDrop;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class ShellDragDropHelper : DragDropHelperBase {
        public ShellDragDropHelper(FrameworkElement owner, Func<Point, ShellDragDropTargetInfo> createTargetInfo) {
        }
    }
}
