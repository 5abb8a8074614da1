// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.EditFormRowData (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>The row an edit form cell belongs to.</summary>
    public class EditFormRowData {
        public object Source { get; set; }
    }
}
