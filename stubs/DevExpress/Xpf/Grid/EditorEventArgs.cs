// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditorEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public class EditorEventArgs : EventArgs {
        /// <summary>The cell editor.</summary>
        public object Editor { get; set; }
        public EditorEventArgs(ColumnBase column) {
            Column = column;
        }
        public ColumnBase Column { get; private set; }
    }
}
