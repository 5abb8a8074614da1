// Stand-in for the DevExpress type DevExpress.Xpf.Grid.LookUp.LookUpEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.LookUp {
    using DevExpress.Xpf.Editors;
    /// <summary>A drop-down editor that shows its items in a grid.</summary>
    public class LookUpEdit : LookUpEditBase {
        GridControl grid;
        /// <summary>The grid of the drop-down, showing the editor's items.</summary>
        public GridControl GetGridControl() {
            if(grid == null) grid = new GridControl();
            grid.ItemsSource = ItemsSource;
            return grid;
        }
    }
}
