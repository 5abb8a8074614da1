// Stand-in for the DevExpress type DevExpress.Garsator.Bars.ItemClickEventHandler (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Bars {
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
