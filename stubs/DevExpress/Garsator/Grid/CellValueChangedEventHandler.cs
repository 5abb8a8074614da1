// Stand-in for the DevExpress type DevExpress.Garsator.Grid.CellValueChangedEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
