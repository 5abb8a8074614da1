// Stand-in for the DevExpress type DevExpress.Xpf.Grid.DataViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid {
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Threading;
    using DevExpress.Xpf.Core.Native;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.Grid.EditForm;
    /// <summary>Base of the grid views: draws the grid's rows (a WPF DataGrid under the search box that ShowSearchPanel shows), one column per shown column, each cell a LightweightCellEditor; the current row and selection follow the grid's; the filter and the search, the edit form and the user's cell edits.</summary>
    public class DataViewBase : Control {
        static readonly ControlTemplate searchTemplate = new ControlTemplate(typeof(SearchControl));
        static DataViewBase() {
            TemplateProperty.OverrideMetadata(typeof(DataViewBase), new FrameworkPropertyMetadata(new ControlTemplate(typeof(DataViewBase)) { VisualTree = new FrameworkElementFactory(typeof(DockPanel), "PART_Rows") }));
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetBinding(TextBox.TextProperty, new System.Windows.Data.Binding("SearchText") { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Mode = System.Windows.Data.BindingMode.TwoWay, UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged });
            searchTemplate.VisualTree = box;
        }
        /// <summary>Raised before a cell editor opens (also before a check box cell changes); Cancel keeps the cell closed.</summary>
        public event EventHandler<ShowingEditorEventArgs> ShowingEditor;
        public object Header { get; set; }
        DataProviderBase dataProvider;
        IEditFormOwner editFormOwner;
        /// <summary>The grid or tree list control that shows this view.</summary>
        public DataControlBase DataControl { get; internal set; }
        /// <summary>Raised before a context menu of the grid shows.</summary>
        public event GridMenuEventHandler ShowGridMenu;
        /// <summary>Raises ShowGridMenu for a menu about to show.</summary>
        public void RaiseShowGridMenu(GridMenuEventArgs e) { ShowGridMenu?.Invoke(this, e); }
        public GridControl Grid { get { return DataControl as GridControl; } }
        public DataProviderBase DataProviderBase { get { return dataProvider ?? (dataProvider = new DataProviderBase(() => DataControl?.ItemsSource as IList ?? (DataControl?.ItemsSource as IEnumerable)?.Cast<object>().ToList())); } }
        public bool AllowEditing { get; set; } = true;
        public bool ShowFocusedRectangle { get; set; }
        public bool ShowSelectionRectangle { get; set; }
        /// <summary>The editor of the cell being edited (null when none is open).</summary>
        public BaseEdit ActiveEditor { get; protected set; }
        public bool AllowSorting { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool IsColumnChooserVisible { get; set; }
        public bool AllowConditionalFormattingMenu { get; set; }
        public bool HighlightItemOnHover { get; set; }
        public bool SearchPanelAllowFilter { get; set; } = true;
        public bool SearchPanelHighlightResults { get; set; }
        public bool IsSearchPanelVisible { get; private set; }
        string searchString;
        /// <summary>The text searched for: the rows shown are those CreateFilterFitPredicate fits; the search box shows it.</summary>
        public string SearchString {
            get { return searchString; }
            set { searchString = value; if (SearchControl != null && SearchControl.SearchText != value) SearchControl.SearchText = value; UpdateFilterGrid(); ScheduleRefresh(); }
        }
        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }
        public object DetailHeaderContent { get; set; }
        public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();
        public bool IsEditFormVisible { get; private set; }
        /// <summary>The search box of the search panel (drawn as a text box editing SearchString), once the rows are drawn.</summary>
        public DevExpress.Xpf.Editors.SearchControl SearchControl { get; protected set; }
        internal IEditFormManager EditFormManager { get { return new EditFormManagerImpl(this); } }
        /// <summary>Shows the search box above the rows.</summary>
        public void ShowSearchPanel(bool moveFocus) {
            IsSearchPanelVisible = true;
            if (SearchControl == null) return;
            SearchControl.Visibility = Visibility.Visible;
            if (!moveFocus) return;
            SearchControl.ApplyTemplate();
            if (VisualTreeHelper.GetChildrenCount(SearchControl) > 0) (VisualTreeHelper.GetChild(SearchControl, 0) as UIElement)?.Focus();
        }
        /// <summary>Posts the open cell editor's value.</summary>
        public void CommitEditing() { activeCell?.Commit(); }
        /// <summary>Opens the editor of the current cell.</summary>
        public void ShowEditor(bool selectAll) { (rows?.CurrentCell.Column?.GetCellContent(rows.CurrentItem) as LightweightCellEditor)?.ShowEditor(); }
        /// <summary>Closes the open cell editor without posting its value.</summary>
        public void CloseEditor() { activeCell?.Close(); }
        /// <summary>Printing engine: not part of the stand-in, so no preview is shown.</summary>
        public void ShowPrintPreviewDialog(Window owner) { }
        /// <summary>Export engine: not part of the stand-in.</summary>
        public void ExportToXlsx(string filePath) { throw new NotSupportedException("The grid export engine is not available."); }
        /// <summary>Export engine: not part of the stand-in.</summary>
        public void ExportToXls(string filePath) { throw new NotSupportedException("The grid export engine is not available."); }
        /// <summary>Writes the shown rows as CSV (UTF-8): a line of the shown columns' headers, then a line per row of the texts its cells show; a text holding a comma, a quote or a line break is quoted.</summary>
        public void ExportToCsv(string filePath) {
            var columns = DataControl?.OrderedColumns() ?? new List<ColumnBase>();
            Func<object, string> field = v => DevExpress.Spreadsheet.Workbook.CsvField(v?.ToString() ?? "");
            var lines = new List<string> { string.Join(",", columns.Select(c => field(c.Header ?? c.FieldName))) };
            lines.AddRange(ShownItems().Select(item => string.Join(",", columns.Select(c => field(DisplayText(c, GetCellValue(item, c)))))));
            System.IO.File.WriteAllLines(filePath, lines, System.Text.Encoding.UTF8);
        }
        protected virtual IEditFormOwner CreateEditFormOwner() { return null; }
        public void ShowEditForm() { editFormOwner = editFormOwner ?? CreateEditFormOwner(); IsEditFormVisible = true; }
        public void ShowDialogEditForm() { ShowEditForm(); }
        public void HideEditForm() { IsEditFormVisible = false; }
        /// <summary>Rows (by index in ItemsSource) fit when they fit the grid's filter (FilterCriteria, reading the rows' fields) and the search string is found in the text of one of the grid's visible columns; null when there is neither.</summary>
        protected Func<int, bool> CreateFilterFitPredicate() {
            var filter = DataControl?.FilterCriteria;
            var text = SearchString;
            var fields = string.IsNullOrEmpty(text) || Grid == null ? null : Grid.Columns.Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).Select(c => c.FieldName).ToList();
            if(filter == null && fields == null) return null;
            var list = DataProviderBase.Rows;
            return i => {
                var row = list != null && i >= 0 && i < list.Count ? list[i] : null;
                return row != null && (filter == null || filter.Fit(name => FieldValue(row, name))) && (fields == null || fields.Any(f => {
                    var value = FieldValue(row, f);
                    return value != null && value.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                }));
            };
        }
        /// <summary>Called when the search or the filter changes (the views that cache the rows they fit take them again).</summary>
        protected virtual void UpdateFilterGrid() { }
        /// <summary>The grid's filter changed: the views that cache the fitting rows take them again, and the rows are drawn again.</summary>
        internal void OnFilterChanged() { UpdateFilterGrid(); ScheduleRefresh(); }
        class EditFormManagerImpl : IEditFormManager {
            readonly DataViewBase view;
            public EditFormManagerImpl(DataViewBase view) { this.view = view; }
            public void ShowEditForm() { view.ShowEditForm(); }
            public void HideEditForm() { view.HideEditForm(); }
        }

        DataGrid rows;
        readonly ShownRows shown = new ShownRows();
        bool refreshQueued, syncing, selecting;
        internal LightweightCellEditor activeCell;
        /// <summary>Raised when the shown cells must read their values again.</summary>
        internal event Action CellsChanged;
        /// <summary>The template's panel gets the search box and the rows.</summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            var panel = GetTemplateChild("PART_Rows") as DockPanel;
            if (panel == null) return;
            SearchControl = new SearchControl { Template = searchTemplate, SearchText = SearchString, Visibility = IsSearchPanelVisible ? Visibility.Visible : Visibility.Collapsed };
            DockPanel.SetDock(SearchControl, Dock.Top);
            DependencyPropertyDescriptor.FromProperty(SearchControl.SearchTextProperty, typeof(SearchControl)).AddValueChanged(SearchControl, (s, e) => SearchString = SearchControl.SearchText);
            rows = new DataGrid { ItemsSource = shown, IsSynchronizedWithCurrentItem = false, AutoGenerateColumns = false, IsReadOnly = true, CanUserAddRows = false, CanUserDeleteRows = false, CanUserSortColumns = false,
                ClipboardCopyMode = DataGridClipboardCopyMode.None, HeadersVisibility = ShowColumnHeaders ? DataGridHeadersVisibility.Column : DataGridHeadersVisibility.None };
            rows.SelectionChanged += OnRowsSelectionChanged;
            rows.CurrentCellChanged += (s, e) => {
                if (DataControl != null) DataControl.CurrentColumn = (rows.CurrentColumn as CellColumn)?.Column;
                if (!syncing && rows.CurrentItem != null) FocusRow(rows.CurrentItem);
            };
            rows.MouseDoubleClick += (s, e) => {
                var source = e.OriginalSource as DependencyObject;
                var item = LayoutHelper.FindParentObject<DataGridRow>(source)?.Item;
                if (item != null && LayoutHelper.FindParentObject<ButtonBase>(source) == null) OnRowDoubleClick(item);
            };
            rows.PreviewKeyDown += (s, e) => { if (e.Key == Key.F2 && activeCell == null) ShowEditor(true); };
            panel.Children.Add(SearchControl);
            panel.Children.Add(rows);
            RefreshRows();
        }
        /// <summary>The rows changed: they are drawn again once the current work is done.</summary>
        internal virtual void OnDataChanged() { ScheduleRefresh(); }
        internal void ScheduleRefresh() {
            if (refreshQueued || rows == null) return;
            refreshQueued = true;
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => { if (refreshQueued) RefreshRows(); }));
        }
        /// <summary>Draws the shown columns and rows (unless a data update is under way; a queued redraw is then not done again), has every cell read its value again, selects the grid's SelectedItems still drawn and shows the current row.</summary>
        internal void RefreshRows() {
            refreshQueued = false;
            if (rows == null || DataControl == null || DataControl.DataUpdateLevel > 0) return;
            var columns = DataControl.OrderedColumns();
            if (!columns.SequenceEqual(rows.Columns.OfType<CellColumn>().Select(c => c.Column))) {
                rows.Columns.Clear();
                foreach (var c in columns) rows.Columns.Add(new CellColumn(this, c) { Header = c.Header ?? c.FieldName, Width = c.Width.Value > 0 ? new DataGridLength(c.Width.Value) : DataGridLength.Auto });
            }
            selecting = syncing = true;
            try { shown.ResetTo(ShownItems().ToList()); } finally { selecting = syncing = false; }
            rows.SelectionMode = DataControl.SelectionMode == MultiSelectMode.None ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended;
            CellsChanged?.Invoke();
            if (rows.SelectionMode != DataGridSelectionMode.Single) SelectRows();
            DataControl.SetSelectedItems(rows.SelectedItems.Cast<object>().Select(RowOf).ToList());
            ShowCurrent();
        }
        /// <summary>The rows shown: those of ItemsSource that fit the filter and the search.</summary>
        internal virtual IEnumerable<object> ShownItems() {
            var fits = CreateFilterFitPredicate();
            int i = 0;
            foreach (var row in DataControl?.ItemsSource as IEnumerable ?? new object[0]) {
                if (fits == null || fits(i)) yield return row;
                i++;
            }
        }
        /// <summary>The data row a drawn row shows.</summary>
        internal virtual object RowOf(object item) { return item; }
        /// <summary>The drawn row that shows a data row.</summary>
        internal virtual object ItemOf(object row) { return row; }
        /// <summary>A drawn row's handle: the index of its row in ItemsSource.</summary>
        internal virtual int RowHandleOf(object item) { return item == null ? -1 : DataProviderBase.Rows?.IndexOf(item) ?? -1; }
        /// <summary>The handle of this view's row drawn around an element (-1: none, also for another grid's row).</summary>
        protected int RowHandleAt(DependencyObject d) { var row = LayoutHelper.FindParentObject<DataGridRow>(d); return row != null && ItemsControl.ItemsControlFromItemContainer(row) == rows ? RowHandleOf(row.Item) : -1; }
        /// <summary>The user made a row current: an open editor of another row is posted, then the row becomes the grid's current and selected item.</summary>
        void FocusRow(object item) {
            PostOpenEditor(item);
            syncing = true;
            try { DataControl.CurrentItem = RowOf(item); } finally { syncing = false; }
        }
        /// <summary>Makes the row of a cell current before it is edited (an open editor of another row is posted first).</summary>
        internal void MakeCurrent(object item) { PostOpenEditor(item); if (DataControl != null && !Equals(DataControl.CurrentItem, RowOf(item))) DataControl.CurrentItem = RowOf(item); }
        /// <summary>Posts and closes an open editor of a row other than the drawn row given (a refused value is dropped), so the post goes with its own row.</summary>
        void PostOpenEditor(object item) { if (activeCell != null && activeCell.DataContext != item) { activeCell.Commit(); activeCell?.Close(); } }
        void OnRowsSelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (e.OriginalSource != rows || DataControl == null) return;
            if (!selecting) DataControl.SetSelectedItems(rows.SelectedItems.Cast<object>().Select(RowOf).ToList());
            if (!syncing && rows.SelectedItems.Count == 1) FocusRow(rows.SelectedItem);
        }
        /// <summary>The grid's current item changed.</summary>
        internal virtual void OnCurrentRow(object row) { ShowCurrent(); }
        /// <summary>Selects and shows the drawn row of the grid's current item (a change made by code).</summary>
        void ShowCurrent() {
            if (rows == null || syncing || DataControl == null) return;
            var item = ItemOf(DataControl.CurrentItem);
            syncing = true;
            try {
                if (item == null || !shown.Contains(item)) rows.SelectedItem = null;
                else if (rows.CurrentItem != item || !rows.SelectedItems.Contains(item)) {
                    if (!rows.SelectedItems.Contains(item)) rows.SelectedItem = item;
                    var column = rows.CurrentColumn ?? rows.Columns.FirstOrDefault();
                    if (column != null) rows.CurrentCell = new DataGridCellInfo(item, column);
                    rows.ScrollIntoView(item);
                }
            } finally { syncing = false; }
        }
        /// <summary>Selects the grid's SelectedItems set by code among the rows as they will be drawn: a queued redraw is done first (and selects them).</summary>
        internal void ShowSelection() {
            if (refreshQueued) RefreshRows();
            else if (rows != null && rows.SelectionMode != DataGridSelectionMode.Single) SelectRows();
        }
        void SelectRows() {
            selecting = syncing = true;
            try {
                rows.SelectedItems.Clear();
                var drawn = new HashSet<object>(shown);
                foreach (var row in DataControl.SelectedItems) { var item = ItemOf(row); if (item != null && drawn.Contains(item)) rows.SelectedItems.Add(item); }
            } finally { selecting = syncing = false; }
        }
        /// <summary>Brings a drawn row into view.</summary>
        internal void ScrollTo(object item) {
            if (refreshQueued) RefreshRows();
            if (item != null && shown.Contains(item)) rows.ScrollIntoView(item);
        }

        /// <summary>A row field's value: its property (also one a type descriptor gives), else the row's string indexer.</summary>
        internal static object FieldValue(object row, string name) {
            if (row == null || string.IsNullOrEmpty(name)) return null;
            var property = TypeDescriptor.GetProperties(row).Find(name, false);
            if (property != null) return property.GetValue(row);
            return row.GetType().GetProperty("Item", new[] { typeof(string) })?.GetValue(row, new object[] { name });
        }
        static void SetFieldValue(object row, string name, object value) {
            var property = TypeDescriptor.GetProperties(row).Find(name, false);
            if (property != null) property.SetValue(row, value);
            else row.GetType().GetProperty("Item", new[] { typeof(string) })?.SetValue(row, value, new object[] { name });
        }
        /// <summary>A cell's value: the row's field, or for an unbound column the value CustomUnboundColumnData gives.</summary>
        internal object GetCellValue(object item, ColumnBase column) {
            if (column is GridColumn g && g.UnboundType != DevExpress.Data.UnboundColumnType.Bound) return UnboundData(item, column, true, null);
            return FieldValue(RowOf(item), column.FieldName);
        }
        /// <summary>Raises the grid's CustomUnboundColumnData for a cell (a tree view raises its own).</summary>
        internal virtual object UnboundData(object item, ColumnBase column, bool isGetData, object value) {
            var handle = RowHandleOf(item);
            return Grid == null || handle < 0 ? value : Grid.RaiseCustomUnboundColumnData(new GridColumnDataEventArgs((GridColumn)column, handle, isGetData, value));
        }
        /// <summary>The text a cell shows: a look-up column's DisplayMember of the item whose value it holds, else the value's text.</summary>
        internal static string DisplayText(ColumnBase column, object value) {
            if (column.EditSettings is DevExpress.Xpf.Editors.Settings.LookUpEditSettingsBase l && !string.IsNullOrEmpty(l.DisplayMember) && l.ItemsSource is IEnumerable items) {
                var match = items.Cast<object>().FirstOrDefault(m => m != null && Equals(string.IsNullOrEmpty(l.ValueMember) ? m : FieldValue(m, l.ValueMember), value));
                if (match != null) return FieldValue(match, l.DisplayMember)?.ToString();
            }
            return value?.ToString();
        }
        /// <summary>A cell opens for editing where the view's AllowEditing, the column's AllowEditing (not False) and ReadOnly allow it.</summary>
        internal bool CanEdit(ColumnBase column) { return AllowEditing && !(column is GridColumn g && (g.AllowEditing == DevExpress.Utils.DefaultBoolean.False || g.ReadOnly)); }
        /// <summary>Raises ShowingEditor; false when a handler cancels.</summary>
        internal bool RaiseShowingEditor(object item, ColumnBase column) {
            var e = new ShowingEditorEventArgs(RowOf(item), column);
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }
        internal void SetActiveEditor(LightweightCellEditor cell, BaseEdit editor) { activeCell = cell; ActiveEditor = editor; }
        /// <summary>Posts a cell's new value: converted to the field's type, checked by ValidateCell (refused: the error is returned), then CellValueChanging, the row's field (an unbound column: CustomUnboundColumnData with IsSetData; a row that is an IEditableObject between BeginEdit and EndEdit, CancelEdit and the error returned when setting throws) and CellValueChanged; the cells read their values again.</summary>
        internal object PostCell(object item, ColumnBase column, object value) {
            var row = RowOf(item);
            var old = GetCellValue(item, column);
            try { value = ConvertTo(value, ValueType(row, column, old)); } catch (Exception ex) { return ex.Message; }
            if (Equals(value, old)) return null;
            var check = RaiseValidateCell(item, row, column, value);
            if (check != null && !check.IsValid) return check.ErrorContent ?? "The value is not valid.";
            OnCellValueChanging(item, column, value);
            var edit = row as IEditableObject;
            edit?.BeginEdit();
            try {
                if (column is GridColumn g && g.UnboundType != DevExpress.Data.UnboundColumnType.Bound) UnboundData(item, column, false, value);
                else SetFieldValue(row, column.FieldName, value);
            } catch (Exception ex) { edit?.CancelEdit(); return ex.GetBaseException().Message; }
            edit?.EndEdit();
            OnCellValueChanged(item, column, value);
            CellsChanged?.Invoke();
            return null;
        }
        /// <summary>The type a cell's value is converted to: an unbound column's UnboundType, else the row's property; a field read through the row's string indexer takes the type of that property of the object the row holds in Value (as RollbackItem does), else of its old value.</summary>
        static Type ValueType(object row, ColumnBase column, object old) {
            switch ((column as GridColumn)?.UnboundType ?? DevExpress.Data.UnboundColumnType.Bound) {
                case DevExpress.Data.UnboundColumnType.Integer: return typeof(int);
                case DevExpress.Data.UnboundColumnType.Decimal: return typeof(decimal);
                case DevExpress.Data.UnboundColumnType.DateTime: return typeof(DateTime);
                case DevExpress.Data.UnboundColumnType.String: return typeof(string);
                case DevExpress.Data.UnboundColumnType.Boolean: return typeof(bool);
                case DevExpress.Data.UnboundColumnType.Object: return null;
            }
            var properties = TypeDescriptor.GetProperties(row);
            return properties.Find(column.FieldName, false)?.PropertyType ?? properties.Find("Value", false)?.GetValue(row)?.GetType().GetProperty(column.FieldName)?.PropertyType ?? old?.GetType();
        }
        static object ConvertTo(object value, Type type) {
            if (value == null || type == null || type.IsInstanceOfType(value)) return value;
            var t = Nullable.GetUnderlyingType(type) ?? type;
            if (value as string == "") return t == type && t.IsValueType ? Activator.CreateInstance(t) : null;
            return t.IsEnum ? Enum.Parse(t, value.ToString()) : Convert.ChangeType(value, t, System.Globalization.CultureInfo.CurrentCulture);
        }
        /// <summary>Raises the view's ValidateCell (none here: table and tree views have one).</summary>
        internal virtual GridCellValidationEventArgs RaiseValidateCell(object item, object row, ColumnBase column, object value) { return null; }
        internal virtual void OnShownEditor(object item, ColumnBase column, BaseEdit editor) { }
        internal virtual void OnHiddenEditor(object item, ColumnBase column, BaseEdit editor) { }
        internal virtual void OnCellValueChanging(object item, ColumnBase column, object value) { }
        internal virtual void OnCellValueChanged(object item, ColumnBase column, object value) { }
        internal virtual void OnRowDoubleClick(object item) { }
        /// <summary>Whether a column draws the tree (indent, expand button, check box).</summary>
        internal virtual bool IsTreeColumn(ColumnBase column) { return false; }
        internal IEnumerable<ColumnBase> ShownColumns { get { return rows?.Columns.OfType<CellColumn>().Select(c => c.Column) ?? Enumerable.Empty<ColumnBase>(); } }

        /// <summary>A DataGrid column of a grid column: each cell a LightweightCellEditor.</summary>
        class CellColumn : DataGridColumn {
            readonly DataViewBase view;
            public CellColumn(DataViewBase view, ColumnBase column) { this.view = view; Column = column; }
            public ColumnBase Column { get; }
            protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) { return new LightweightCellEditor(view, Column); }
            protected override FrameworkElement GenerateEditingElement(DataGridCell cell, object dataItem) { return GenerateElement(cell, dataItem); }
        }
        /// <summary>The drawn rows, replaced at once (one reset) when they differ.</summary>
        class ShownRows : System.Collections.ObjectModel.ObservableCollection<object> {
            public void ResetTo(List<object> items) {
                if (items.SequenceEqual(Items)) return;
                Items.Clear();
                foreach (var item in items) Items.Add(item);
                OnCollectionChanged(new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
                OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            }
        }
    }
}
