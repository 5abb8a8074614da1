// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.QueryMenuItemInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class QueryMenuItemInfo {
        public QueryMenuItemInfo(string text, int index, bool enabled, bool visible, string commandName) {
            Text = text;
            Index = index;
            Enabled = enabled;
            Visible = visible;
            CommandName = commandName;
        }
        public string Text { get; private set; }
        public int Index { get; private set; }
        public bool Enabled { get; private set; }
        public bool Visible { get; private set; }
        public string CommandName { get; private set; }
    }
}
