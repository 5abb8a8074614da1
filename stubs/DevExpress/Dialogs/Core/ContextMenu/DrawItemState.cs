// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.DrawItemState (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    [Flags]
    public enum DrawItemState { None = 0, Checked = 1, Disabled = 2, Hovered = 4 }
}
