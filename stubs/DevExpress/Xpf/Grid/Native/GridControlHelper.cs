// Stand-in for the DevExpress type DevExpress.Xpf.Grid.Native.GridControlHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;

namespace DevExpress.Xpf.Grid.Native {
    public static class GridControlHelper {
        public static void SetHorizontalOffsetForce(DataViewBase view, double offset) {
        }
    }
}
