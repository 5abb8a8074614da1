// Stand-in for the DevExpress type DevExpress.Garsator.Editors.IBaseEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    /// <summary>An editor with an edit value.</summary>
    public interface IBaseEdit {
        object EditValue { get; set; }
    }
}
