// Stand-in for the DevExpress type DevExpress.Garsator.Grid.MultiSelectMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Garsator.Grid {
    public enum MultiSelectMode { None, Row, Cell }
}
