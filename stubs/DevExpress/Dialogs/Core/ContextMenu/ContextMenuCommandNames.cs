// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.ContextMenuCommandNames (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public static class ContextMenuCommandNames {
        public const string RenameCommand = "rename";
        public const string SelectCommand = "select";
        public const string ExpandCollapseCommandName = "expandcollapse";
        public static bool IsCommandsEquals(string command1, string command2) {
            return string.Equals(command1, command2, StringComparison.OrdinalIgnoreCase);
        }
    }
}
