// Stand-in for the DevExpress type DevExpress.Garsator.Grid.ShowSearchPanelMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    public enum ShowSearchPanelMode { Default, Always, Never }
}
