// Stand-in for the DevExpress type DevExpress.Garsator.Editors.EditorOptimizationMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors {
    public enum EditorOptimizationMode { Disabled, Simple }
}
