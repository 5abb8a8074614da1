// Stand-in for the DevExpress type DevExpress.Garsator.Grid.TreeListView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Grid.Native;
using DevExpress.Garsator.Grid.TreeList;
namespace DevExpress.Garsator.Grid {
    using System.Linq;
    /// <summary>A view that shows the rows as a tree built from KeyFieldName and ParentFieldName, or the nodes added to Nodes when it has no rows.</summary>
    public class TreeListView : DataViewBase, ITableView {
        /// <summary>Raised to validate an edited cell; no in-place editors here, so it is not raised.</summary>
        public event EventHandler<TreeListCellValidationEventArgs> ValidateCell;
        /// <summary>Raised for the values of unbound columns; no cells are drawn, so it is not raised.</summary>
        public event EventHandler<TreeListUnboundColumnDataEventArgs> CustomUnboundColumnData;
        /// <summary>Brings the row into view (nothing is drawn: no scrolling to do).</summary>
        public void ScrollIntoView(int rowHandle) { }
        /// <summary>The node that shows the given row object (null when none does).</summary>
        public TreeListNode GetNodeByContent(object content) { foreach(var n in AllNodes()) if(Equals(n.Content, content)) return n; return null; }
        readonly TreeListNodeCollection nodes = new TreeListNodeCollection();
        public DataViewBase ViewBase { get { return this; } }
        public double IndicatorWidth { get; set; }
        public DataTemplate RowIndicatorContentTemplate { get; set; }
        public DataTemplate EditFormTemplate { get; set; }
        public EditFormShowMode EditFormShowMode { get; set; }
        public EditFormPostMode EditFormPostMode { get; set; }
        public bool ShowEditFormOnDoubleClick { get; set; }
        public bool ShowEditFormOnEnterKey { get; set; }
        public int EditFormColumnCount { get; set; }
        public bool AutoWidth { get; set; }
        public bool UseEvenRowBackground { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public bool AutoExpandAllNodes { get; set; }
        public bool ShowCheckboxes { get; set; }
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool ExpandNodesOnFiltering { get; set; }
        public TreeListFilterMode FilterMode { get; set; }
        public bool AllowScrollingOnDrag { get; set; }
        public bool AllowTreeIndentScrolling { get; set; }
        public bool FetchSublevelChildrenOnExpand { get; set; }
        public bool ShowIndicator { get; set; }
        public bool ShowHorizontalLines { get; set; }
        public bool ShowNodeImages { get; set; }
        public bool ShowVerticalLines { get; set; }
        public string TreeColumnFieldName { get; set; }
        public TreeListLineStyle TreeLineStyle { get; set; }
        public ScrollBarVisibility VerticalScrollbarVisibility { get; set; }
        public double RowIndent { get; set; }
        public TreeListNode FocusedNode { get; set; }
        /// <summary>Chooses the image shown beside each node when ShowNodeImages is set.</summary>
        public TreeListNodeImageSelector NodeImageSelector { get; set; }
        public void CheckAllNodes() { foreach(var n in AllNodes()) n.IsChecked = true; }
        public void UncheckAllNodes() { foreach(var n in AllNodes()) n.IsChecked = false; }
        public event TreeListNodeEventHandler NodeExpanded;
        public event TreeListEditorEventHandler ShownEditor;
        public event TreeListEditorEventHandler HiddenEditor;
        public event TreeListCellValueChangedEventHandler CellValueChanging;
        public event TreeListCellValueChangedEventHandler CellValueChanged;
        public event RowDoubleClickEventHandler RowDoubleClick;
        /// <summary>The root nodes. When the control has rows, they are built from them: a row whose parent key matches another row's key is that row's child.</summary>
        public TreeListNodeCollection Nodes {
            get {
                if(DataControl?.ItemsSource != null) BuildNodes();
                return nodes;
            }
        }
        void BuildNodes() {
            nodes.Clear();
            var rows = Enumerable.Range(0, DataProviderBase.DataRowCount).Select(i => new TreeListNode(DataProviderBase.GetRowValue(i), i)).ToList();
            Func<object, string, object> valueOf = (row, name) => string.IsNullOrEmpty(name) ? null : row?.GetType().GetProperty(name)?.GetValue(row);
            var byKey = rows.GroupBy(n => valueOf(n.Content, KeyFieldName)).Where(g => g.Key != null).ToDictionary(g => g.Key, g => g.First());
            foreach(var node in rows) {
                var parentKey = valueOf(node.Content, ParentFieldName);
                if(parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != node) parent.Nodes.Add(node);
                else nodes.Add(node);
            }
        }
        public void ExpandAllNodes() { foreach(var n in AllNodes()) n.IsExpanded = true; }
        public void CollapseAllNodes() { foreach(var n in AllNodes()) n.IsExpanded = false; }
        public void ExpandToLevel(int level) { foreach(var n in AllNodes()) if(n.Level <= level) n.IsExpanded = true; }
        /// <summary>Adds a new row to the grid's list; its node is focused.</summary>
        public void AddNewNode() {
            var list = DataControl?.ItemsSource as IList;
            var type = list?.GetType().GetGenericArguments().FirstOrDefault();
            if(list == null || type == null) return;
            list.Add(Activator.CreateInstance(type));
            FocusedNode = new TreeListNode(list[list.Count - 1], list.Count - 1);
        }
        IEnumerable<TreeListNode> AllNodes() {
            var it = new TreeListNodeIterator(Nodes, false);
            while(it.MoveNext()) yield return it.Current;
        }
        protected virtual DataViewBehavior CreateViewBehavior() {
            return new TreeListViewBehavior(this);
        }
        /// <summary>No rows are drawn by the stand-in, so a point hits no node.</summary>
        public TreeListViewHitInfo CalcHitInfo(Point point) {
            return new TreeListViewHitInfo(-1, false, true);
        }
        /// <summary>No rows are drawn by the stand-in, so an element hits no node.</summary>
        public IDataViewHitInfo CalcHitInfo(DependencyObject d) {
            return new TreeListViewHitInfo(-1, false, true);
        }
        public TreeListNode GetNodeByRowHandle(int rowHandle) {
            return AllNodes().FirstOrDefault(n => n.RowHandle == rowHandle);
        }
        public void BestFitColumns() {
        }
        protected void RaiseCellValueChanged(TreeListNode node, GridColumn column, object value) { CellValueChanged?.Invoke(this, new TreeListCellValueChangedEventArgs(node, column, value)); }
        protected void RaiseRowDoubleClick(int rowHandle) { RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(rowHandle)); }
    }
}
