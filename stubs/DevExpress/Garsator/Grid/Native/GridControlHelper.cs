// Stand-in for the DevExpress type DevExpress.Garsator.Grid.Native.GridControlHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Garsator.Grid;

namespace DevExpress.Garsator.Grid.Native {
    public static class GridControlHelper {
        public static void SetHorizontalOffsetForce(DataViewBase view, double offset) {
        }
    }
}
