// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.KeyboardModifiers (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    [Flags]
    public enum KeyboardModifiers { None = 0, Shift = 1, Control = 2, Alt = 4 }
}
