// Stand-in for the DevExpress type DevExpress.Garsator.Grid.DataViewBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Linq;
    using System.Windows.Controls;
    using DevExpress.Garsator.Editors;
    using DevExpress.Garsator.Grid.EditForm;
    /// <summary>Base of the grid views: the rows of the grid, search filtering, the edit form and the user's cell edits.</summary>
    public class DataViewBase : Control {
        /// <summary>Raised before a cell editor opens; the stand-in opens no in-place editors, so it is not raised.</summary>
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
        public string SearchString { get; set; }
        public ShowSearchPanelMode ShowSearchPanelMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }
        public object DetailHeaderContent { get; set; }
        public FormatConditionCollection FormatConditions { get; } = new FormatConditionCollection();
        public bool IsEditFormVisible { get; private set; }
        /// <summary>The search box of the search panel, once the panel is shown.</summary>
        public DevExpress.Garsator.Editors.SearchControl SearchControl { get; protected set; }
        internal IEditFormManager EditFormManager { get { return new EditFormManagerImpl(this); } }
        public void ShowSearchPanel(bool moveFocus) { IsSearchPanelVisible = true; }
        public void CommitEditing() { }
        public void ShowEditor(bool selectAll) { }
        public void CloseEditor() { }
        /// <summary>Printing engine: not part of the stand-in, so no preview is shown.</summary>
        public void ShowPrintPreviewDialog(Window owner) { }
        /// <summary>Export engine: not part of the stand-in.</summary>
        public void ExportToXlsx(string filePath) { throw new NotSupportedException("The grid export engine is not available."); }
        protected virtual IEditFormOwner CreateEditFormOwner() { return null; }
        public void ShowEditForm() { editFormOwner = editFormOwner ?? CreateEditFormOwner(); IsEditFormVisible = true; }
        public void ShowDialogEditForm() { ShowEditForm(); }
        public void HideEditForm() { IsEditFormVisible = false; }
        /// <summary>Rows fit when the search string is found in the text of one of the visible columns.</summary>
        protected Func<int, bool> CreateFilterFitPredicate() {
            var text = SearchString;
            if(string.IsNullOrEmpty(text) || Grid == null) return null;
            var fields = Grid.Columns.Where(c => c.Visible && !string.IsNullOrEmpty(c.FieldName)).Select(c => c.FieldName).ToList();
            return i => {
                var row = DataProviderBase.GetRowValue(i);
                return row != null && fields.Any(f => {
                    var value = row.GetType().GetProperty(f)?.GetValue(row);
                    return value != null && value.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0;
                });
            };
        }
        protected virtual void UpdateFilterGrid() { }
        class EditFormManagerImpl : IEditFormManager {
            readonly DataViewBase view;
            public EditFormManagerImpl(DataViewBase view) { this.view = view; }
            public void ShowEditForm() { view.ShowEditForm(); }
            public void HideEditForm() { view.HideEditForm(); }
        }
    }
}
