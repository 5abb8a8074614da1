// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.EditFormOwner (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    using System.Linq;
    /// <summary>Connects an edit form to its view: the columns it edits and the end of an inline edit.</summary>
    public class EditFormOwner : IEditFormOwner {
        readonly ITableView view;
        public EditFormOwner(ITableView view) { this.view = view; }
        public bool LastInlineFormResult { get; private set; }
        protected void OnInlineFormClosed(bool success) { LastInlineFormResult = success; }
        protected IEnumerable<EditFormColumnSource> CreateEditFormColumnSource() {
            var grid = view.ViewBase.Grid;
            return grid == null ? Enumerable.Empty<EditFormColumnSource>() : grid.Columns.Where(c => c.Visible).Select(c => new EditFormColumnSource { Column = c }).ToList();
        }
    }
}
