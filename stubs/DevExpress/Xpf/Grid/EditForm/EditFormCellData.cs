// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.EditFormCellData (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>A field of the row in an edit form.</summary>
    public class EditFormCellData {
        public EditFormRowData RowData { get; set; }
        public string FieldName { get; set; }
    }
}
