// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.EditFormColumnSource (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    /// <summary>A column as the edit form shows it.</summary>
    public class EditFormColumnSource {
        public GridColumn Column { get; set; }
        public string FieldName { get { return Column?.FieldName; } }
    }
}
