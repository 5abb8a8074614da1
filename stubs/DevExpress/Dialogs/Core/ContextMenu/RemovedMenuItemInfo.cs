// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.RemovedMenuItemInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class RemovedMenuItemInfo {
        public string CommandName { get; set; }
    }
}
