// Stand-in for the DevExpress type DevExpress.Xpf.Prism.IPanelInfo (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Prism {
    /// <summary>Gives the caption of the panel that shows a view in a region.</summary>
    public interface IPanelInfo {
        string GetPanelCaption();
    }
}
