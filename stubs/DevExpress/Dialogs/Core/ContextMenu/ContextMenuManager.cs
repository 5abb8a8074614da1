// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ContextMenuManager (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.Items;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class ContextMenuManager {
        public static readonly ContextMenuManager Default = new ContextMenuManager();
        public void ShowContextMenu(IShellObject[] items, object context, string path, IContextMenuProvider provider) {
        }
    }
}
