// Stand-in for the DevExpress type DevExpress.Xpf.Core.DXDialogWindow (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    /// <summary>A dialog window.</summary>
    public class DXDialogWindow : DXWindow {
    }
}
