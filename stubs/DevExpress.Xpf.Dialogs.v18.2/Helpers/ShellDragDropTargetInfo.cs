// Stand-in for the rest of the vendor assembly DevExpress.Xpf.Dialogs.v18.2: type DevExpress.Xpf.Dialogs.Helpers.ShellDragDropTargetInfo.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;
using DevExpress.Dialogs.Core.Base.Structures;

namespace DevExpress.Xpf.Dialogs.Helpers {
    class ShellDragDropTargetInfo {
        public ShellDragDropTargetInfo(IntPtr handle, IShellObjectFolder folder, POINT mousePosition) {
            Handle = handle;
            Folder = folder;
            MousePosition = mousePosition;
        }
        public IntPtr Handle { get; private set; }
        public IShellObjectFolder Folder { get; private set; }
        public POINT MousePosition { get; private set; }
    }
}
