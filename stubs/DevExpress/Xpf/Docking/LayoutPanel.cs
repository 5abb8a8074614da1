// Stand-in for the DevExpress type DevExpress.Xpf.Docking.LayoutPanel (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    /// <summary>A panel of a dock layout.</summary>
    public class LayoutPanel : BaseLayoutItem {
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowControlBox { get; set; } = true;
        public bool ShowMaximizeButton { get; set; } = true;
        public bool ShowMinimizeButton { get; set; } = true;
        public bool ShowPinButton { get; set; } = true;
        public bool ShowRestoreButton { get; set; } = true;
        /// <summary>Shown collapsed at the side of the layout until activated.</summary>
        public bool AutoHidden { get; set; }
        public bool AllowDrag { get; set; } = true;
    }
}
