// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.ItemsViewerDragDropTargetInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class ItemsViewerDragDropTargetInfo {
        public ItemsViewerDragDropTargetInfo(DialogItemsViewerHitInfo hitInfo, bool multiselect, IntPtr handle) {
            HitInfo = hitInfo;
            Multiselect = multiselect;
            Handle = handle;
        }
        public DialogItemsViewerHitInfo HitInfo { get; private set; }
        public bool Multiselect { get; private set; }
        public IntPtr Handle { get; private set; }
    }
}
