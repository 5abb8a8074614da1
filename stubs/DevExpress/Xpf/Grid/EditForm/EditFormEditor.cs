// Stand-in for the DevExpress type DevExpress.Xpf.Grid.EditForm.EditFormEditor (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.EditForm {
    using System.Windows.Controls;
    /// <summary>Hosts the editor of one field in an edit form.</summary>
    public class EditFormEditor : ContentControl {
        public EditFormCellData EditFormCellData { get; set; }
    }
}
