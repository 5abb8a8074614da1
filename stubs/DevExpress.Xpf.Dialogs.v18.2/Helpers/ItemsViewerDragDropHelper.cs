// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.ItemsViewerDragDropHelper.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.DragDrop;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class ItemsViewerDragDropHelper : DragDropHelperBase {
        public ItemsViewerDragDropHelper(FrameworkElement owner, Func<Point, ItemsViewerDragDropTargetInfo> createTargetInfo, Action initializeDragDropState, Action resetDragDropState) {
        }
    }
}
