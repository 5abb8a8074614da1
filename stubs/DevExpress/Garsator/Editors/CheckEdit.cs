// Stand-in for the DevExpress type DevExpress.Garsator.Editors.CheckEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A check box editor; IsChecked is the edit value.</summary>
    public class CheckEdit : BaseEdit {
        public object Content { get; set; }
        public bool? IsChecked { get { return EditValue as bool?; } set { EditValue = value; } }
    }
}
