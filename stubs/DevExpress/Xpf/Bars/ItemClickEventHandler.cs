// Stand-in for the DevExpress type DevExpress.Xpf.Bars.ItemClickEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
