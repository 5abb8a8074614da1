// Stand-in for the rest of the vendor assembly DevExpress.Xpf.PropertyGrid: type DevExpress.Xpf.PropertyGrid.CustomExpandEventArgs.
using System;

namespace DevExpress.Xpf.PropertyGrid {
    /// <summary>Lets a handler decide whether a row is expanded; IsInitializing is set when the row is shown for the first time.</summary>
    public class CustomExpandEventArgs : EventArgs {
        public CustomExpandEventArgs(bool isInitializing, bool isExpanded) { IsInitializing = isInitializing; IsExpanded = isExpanded; }
        public bool IsInitializing { get; }
        public bool IsExpanded { get; set; }
    }
}
