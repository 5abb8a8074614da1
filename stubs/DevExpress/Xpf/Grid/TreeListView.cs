// Stand-in for the DevExpress type DevExpress.Xpf.Grid.TreeListView (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid.Native;
using DevExpress.Xpf.Grid.TreeList;
namespace DevExpress.Xpf.Grid {
    using System.Linq;
    /// <summary>A view that shows the rows as a tree built from KeyFieldName and ParentFieldName, or the nodes added to Nodes when it has no rows.</summary>
    public class TreeListView : DataViewBase, ITableView {
        /// <summary>Raised to validate a cell's new value before it is posted.</summary>
        public event EventHandler<TreeListCellValidationEventArgs> ValidateCell;
        /// <summary>Raised for the values of unbound columns (UnboundType set): IsGetData to show a cell, IsSetData to post one.</summary>
        public event EventHandler<TreeListUnboundColumnDataEventArgs> CustomUnboundColumnData;
        /// <summary>Brings the node's row into view.</summary>
        public void ScrollIntoView(int rowHandle) { ScrollTo(GetNodeByRowHandle(rowHandle)); }
        /// <summary>The node that shows the given row object (null when none does).</summary>
        public TreeListNode GetNodeByContent(object content) { foreach(var n in AllNodes()) if(Equals(n.Content, content)) return n; return null; }
        readonly TreeListNodeCollection nodes;
        bool nodesDirty = true, autoExpandAllNodes;
        string keyFieldName, parentFieldName;
        TreeListNode focusedNode;
        public TreeListView() { nodes = new TreeListNodeCollection { view = this }; }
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
        public string KeyFieldName { get { return keyFieldName; } set { keyFieldName = value; OnDataChanged(); } }
        public string ParentFieldName { get { return parentFieldName; } set { parentFieldName = value; OnDataChanged(); } }
        /// <summary>Every node is expanded (set to true, and each new node as the rows are read).</summary>
        public bool AutoExpandAllNodes { get { return autoExpandAllNodes; } set { autoExpandAllNodes = value; if(value) ExpandAllNodes(); } }
        public bool ShowCheckboxes { get; set; }
        /// <summary>A node the user checks or unchecks sets its children alike, and each of its parents shows checked, unchecked or undetermined (null) from its children.</summary>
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
        /// <summary>The node of the grid's current item; setting it makes its row current.</summary>
        public TreeListNode FocusedNode { get { return focusedNode; } set { if(focusedNode == value) return; focusedNode = value; if(DataControl != null && value != null) DataControl.CurrentItem = value.Content; } }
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
        /// <summary>The root nodes. When the control has rows, they are built from them after the rows change: a row whose parent key matches another row's key is that row's child; a row keeps its node (with its expanded and checked state), a new row's node is expanded under AutoExpandAllNodes.</summary>
        public TreeListNodeCollection Nodes {
            get {
                if(nodesDirty && DataControl?.ItemsSource != null) BuildNodes();
                return nodes;
            }
        }
        void BuildNodes() {
            nodesDirty = false;
            var old = new Dictionary<object, TreeListNode>();
            for(var it = new TreeListNodeIterator(nodes); it.MoveNext();)
                if(it.Current.Content != null && !old.ContainsKey(it.Current.Content)) old[it.Current.Content] = it.Current;
            nodes.Clear();
            var rows = new List<TreeListNode>();
            foreach(var row in (IEnumerable)DataControl.ItemsSource) {
                TreeListNode node;
                if(row != null && old.TryGetValue(row, out node)) { old.Remove(row); node.RowHandle = rows.Count; node.Nodes.Clear(); }
                else node = new TreeListNode(row, rows.Count) { isExpanded = AutoExpandAllNodes };
                rows.Add(node);
            }
            var byKey = rows.GroupBy(n => FieldValue(n.Content, KeyFieldName)).Where(g => g.Key != null).ToDictionary(g => g.Key, g => g.First());
            foreach(var node in rows) {
                var parentKey = FieldValue(node.Content, ParentFieldName);
                if(parentKey != null && byKey.TryGetValue(parentKey, out var parent) && parent != node) parent.Nodes.Add(node);
                else nodes.Add(node);
            }
        }
        /// <summary>The user checked or unchecked a node's check box (see AllowRecursiveNodeChecking).</summary>
        internal void OnUserChecked(TreeListNode node) {
            if(!AllowRecursiveNodeChecking) return;
            for(var it = new TreeListNodeIterator(node.Nodes); it.MoveNext();) it.Current.IsChecked = node.IsChecked;
            for(var p = node.ParentNode; p != null; p = p.ParentNode) p.IsChecked = p.Nodes.All(n => n.IsChecked == true) ? true : p.Nodes.All(n => n.IsChecked == false) ? (bool?)false : null;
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
        /// <summary>The node's row at a point of the view (-1: none).</summary>
        public TreeListViewHitInfo CalcHitInfo(Point point) {
            return new TreeListViewHitInfo(RowHandleAt(InputHitTest(point) as DependencyObject), false, true);
        }
        /// <summary>The node's row of this view drawn around the element (-1: none, also for another grid's row).</summary>
        public IDataViewHitInfo CalcHitInfo(DependencyObject d) {
            return new TreeListViewHitInfo(RowHandleAt(d), false, true);
        }
        public TreeListNode GetNodeByRowHandle(int rowHandle) {
            return AllNodes().FirstOrDefault(n => n.RowHandle == rowHandle);
        }
        public void BestFitColumns() {
        }
        internal override void OnDataChanged() { nodesDirty = true; base.OnDataChanged(); }
        /// <summary>A node was expanded (NodeExpanded is raised) or collapsed: the rows are drawn again.</summary>
        internal void OnNodeExpandedChanged(TreeListNode node) {
            if(node.IsExpanded) NodeExpanded?.Invoke(this, new TreeListNodeEventArgs(node));
            ScheduleRefresh();
        }
        /// <summary>The nodes in tree order, a child only under an expanded parent; while filtering or searching, each node that fits or has a child that fits.</summary>
        internal override IEnumerable<object> ShownItems() {
            var fits = CreateFilterFitPredicate();
            if(fits != null) return AllNodes().Where(n => Fits(n, fits));
            var shown = new List<object>();
            for(var it = new TreeListNodeIterator(Nodes, true); it.MoveNext();) shown.Add(it.Current);
            return shown;
        }
        static bool Fits(TreeListNode node, Func<int, bool> fits) { return fits(node.RowHandle) || node.Nodes.Any(n => Fits(n, fits)); }
        internal override object RowOf(object item) { return (item as TreeListNode)?.Content; }
        internal override object ItemOf(object row) { return row == null ? null : GetNodeByContent(row); }
        internal override int RowHandleOf(object item) { return (item as TreeListNode)?.RowHandle ?? -1; }
        internal override void OnCurrentRow(object row) { focusedNode = ItemOf(row) as TreeListNode; base.OnCurrentRow(row); }
        internal override bool IsTreeColumn(ColumnBase column) { return column == (ShownColumns.FirstOrDefault(c => c.FieldName == TreeColumnFieldName) ?? ShownColumns.FirstOrDefault()); }
        internal override object UnboundData(object item, ColumnBase column, bool isGetData, object value) {
            if(!(item is TreeListNode node)) return value;
            var e = new TreeListUnboundColumnDataEventArgs(node, column, isGetData, value);
            CustomUnboundColumnData?.Invoke(this, e);
            return e.Value;
        }
        internal override GridCellValidationEventArgs RaiseValidateCell(object item, object row, ColumnBase column, object value) {
            var e = new TreeListCellValidationEventArgs(value, row, column, item as TreeListNode);
            ValidateCell?.Invoke(this, e);
            return e;
        }
        internal override void OnShownEditor(object item, ColumnBase column, DevExpress.Xpf.Editors.BaseEdit editor) { ShownEditor?.Invoke(this, new TreeListEditorEventArgs(item as TreeListNode, column) { Editor = editor }); }
        internal override void OnHiddenEditor(object item, ColumnBase column, DevExpress.Xpf.Editors.BaseEdit editor) { HiddenEditor?.Invoke(this, new TreeListEditorEventArgs(item as TreeListNode, column) { Editor = editor }); }
        internal override void OnCellValueChanging(object item, ColumnBase column, object value) { CellValueChanging?.Invoke(this, new TreeListCellValueChangedEventArgs(item as TreeListNode, column, value)); }
        internal override void OnCellValueChanged(object item, ColumnBase column, object value) { CellValueChanged?.Invoke(this, new TreeListCellValueChangedEventArgs(item as TreeListNode, column, value)); }
        internal override void OnRowDoubleClick(object item) { RowDoubleClick?.Invoke(this, new RowDoubleClickEventArgs(RowHandleOf(item))); }
    }
}
