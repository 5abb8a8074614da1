// Stand-in for the DevExpress type DevExpress.Garsator.Core.DXDialogWindow (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Core {
    /// <summary>A dialog window.</summary>
    public class DXDialogWindow : DXWindow {
    }
}
