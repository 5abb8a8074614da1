// Stand-in for the DevExpress type DevExpress.Xpf.Docking.DocumentPanel (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Docking {
    /// <summary>A document tab of a document group.</summary>
    public class DocumentPanel : LayoutPanel {
    }
}
