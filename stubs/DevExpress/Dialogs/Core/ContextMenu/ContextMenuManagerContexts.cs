// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ContextMenuManagerContexts (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public static class ContextMenuManagerContexts {
        public static readonly object ItemsMenuContext = new object();
        public static readonly object ViewContext = new object();
    }
}
