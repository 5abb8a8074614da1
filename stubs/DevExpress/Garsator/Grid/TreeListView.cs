// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.Grid.TreeList;

namespace DevExpress.Garsator.Grid {
    public class TreeListView : DataViewBase {
        readonly TreeListNodeCollection nodes = new TreeListNodeCollection();
            public TreeListView() {
            DataProviderBase = new DataProviderBase();
        }
        public bool AllowScrollingOnDrag { get; set; }
        public bool AllowTreeIndentScrolling { get; set; }
        public bool FetchSublevelChildrenOnExpand { get; set; }
        public bool ShowColumnHeaders { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorizontalLines { get; set; }
        public bool ShowNodeImages { get; set; }
        public bool ShowVerticalLines { get; set; }
        public string TreeColumnFieldName { get; set; }
        public TreeListLineStyle TreeLineStyle { get; set; }
        public ScrollBarVisibility VerticalScrollbarVisibility { get; set; }
        public double RowIndent { get; set; }
        public TreeListNodeCollection Nodes { get { return nodes; } }
        public TreeListNode FocusedNode { get; set; }
        public DataProviderBase DataProviderBase { get; private set; }
            public event TreeListNodeEventHandler NodeExpanded;
        public event TreeListEditorEventHandler ShownEditor;
        public event TreeListEditorEventHandler HiddenEditor;
        public event TreeListCellValueChangedEventHandler CellValueChanging;
        public event TreeListCellValueChangedEventHandler CellValueChanged;
        protected virtual DataViewBehavior CreateViewBehavior() {
            return new TreeListViewBehavior(this);
        }
        public TreeListViewHitInfo CalcHitInfo(Point point) {
            return new TreeListViewHitInfo(-1, false, true);
        }
        public TreeListNode GetNodeByRowHandle(int rowHandle) {
            return null;
        }
        public void BestFitColumns() {
        }
    }
}
