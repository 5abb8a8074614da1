// Stand-in for the DevExpress type DevExpress.Xpf.Grid.RowData (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    /// <summary>The data of one grid row.</summary>
    public class RowData : DependencyObject {
        public object Row { get; set; }
    }
}
