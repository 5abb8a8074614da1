// Stand-in for the DevExpress type DevExpress.Xpf.Editors.ComboBoxEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>A drop-down list editor.</summary>
    public class ComboBoxEdit : LookUpEditBase {
    }
}
