// Stand-in for the DevExpress type DevExpress.Xpf.Editors.EditorOptimizationMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    public enum EditorOptimizationMode { Disabled, Simple }
}
