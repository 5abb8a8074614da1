// Stand-in for the DevExpress type DevExpress.Xpf.Editors.IBaseEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>An editor with an edit value.</summary>
    public interface IBaseEdit {
        object EditValue { get; set; }
    }
}
