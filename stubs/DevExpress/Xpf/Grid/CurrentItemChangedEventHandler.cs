// Stand-in for the DevExpress type DevExpress.Xpf.Grid.CurrentItemChangedEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Grid {
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
}
