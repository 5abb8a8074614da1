// Stand-in for the DevExpress type DevExpress.Garsator.Editors.ComboBoxEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>A drop-down list editor.</summary>
    public class ComboBoxEdit : LookUpEditBase {
    }
}
