// Stand-in for the DevExpress type DevExpress.Xpf.Grid.RowDoubleClickEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>A double click on a row.</summary>
    public class RowDoubleClickEventArgs : RoutedEventArgs {
        public int RowHandle { get; }
        public RowDoubleClickEventArgs(int rowHandle) { RowHandle = rowHandle; }
    }
}
