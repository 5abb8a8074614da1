// Stand-in for the DevExpress type DevExpress.Dialogs.Core.View.Behaviors.ContextMenuBehavior (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.Dialogs.Core.ContextMenu;

namespace DevExpress.Dialogs.Core.View.Behaviors {
    public class ContextMenuBehavior {
        public bool ProcessCommand(ContextMenuCommandEventArgs args, bool defaultCommand) {
            return false;
        }
    }
}
