// Stand-in for the DevExpress type DevExpress.Dialogs.Core.ContextMenu.DrawItemInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Dialogs.Core.ContextMenu {
    public class DrawItemInfo {
        public System.Drawing.RectangleF Bounds { get; set; }
        public DrawItemState State { get; set; }
        public System.Drawing.Font Font { get; set; }
    }
}
