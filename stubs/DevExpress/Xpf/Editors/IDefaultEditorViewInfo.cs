// Stand-in for the DevExpress type DevExpress.Xpf.Editors.IDefaultEditorViewInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>What a default editor is made for.</summary>
    public interface IDefaultEditorViewInfo {
    }
}
