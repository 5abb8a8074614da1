// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CellValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public class CellValueChangedEventArgs : EditorEventArgs {
        public CellValueChangedEventArgs(ColumnBase column, object value) : base(column) {
            Value = value;
        }
        public object Value { get; private set; }
    }
}
