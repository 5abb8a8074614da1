// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ContextMenuCommandEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class ContextMenuCommandEventArgs : EventArgs {
        public ContextMenuCommandEventArgs(string commandName) {
            CommandName = commandName;
        }
        public string CommandName { get; private set; }
    }
}
