// Stand-in for the DevExpress type DevExpress.Garsator.Grid.DataViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Editors;

namespace DevExpress.Garsator.Grid {
    public abstract class DataViewBase : Control {
        public bool AllowEditing { get; set; }
        public bool ShowFocusedRectangle { get; set; }
        public bool ShowSelectionRectangle { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }
        public BaseEdit ActiveEditor { get; protected set; }
        public void ShowEditor(bool selectAll) {
        }
        public void CloseEditor() {
        }
    }
}
