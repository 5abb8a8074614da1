// Stand-in for the DevExpress type DevExpress.Garsator.Grid.EditFormPostMode (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid {
    public enum EditFormPostMode { Cached, Immediate }
}
