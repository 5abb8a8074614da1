// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ICommandsProvider (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public interface ICommandsProvider {
        bool ProcessCommand(ContextMenuCommandEventArgs args);
        IEnumerable<QueryMenuItemInfo> QueryCustomItems(object context);
        IEnumerable<RemovedMenuItemInfo> QueryRemovedIndexes(IEnumerable<RemovedMenuItemInfo> menuItems, object context);
    }
}
