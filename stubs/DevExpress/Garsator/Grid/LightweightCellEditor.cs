// Stand-in for the DevExpress type DevExpress.Garsator.Grid.LightweightCellEditor (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    using System.Windows.Controls;
    /// <summary>The editor shown in a grid cell.</summary>
    public class LightweightCellEditor : ContentControl {
    }
}
