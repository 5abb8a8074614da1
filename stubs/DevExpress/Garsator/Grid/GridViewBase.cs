// Stand-in for the DevExpress type DevExpress.Garsator.Grid.GridViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public abstract class GridViewBase : DataViewBase {
        public event EditorEventHandler ShownEditor;
        public event EditorEventHandler HiddenEditor;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
    }
}
