// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarItemAlignment (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    public enum BarItemAlignment { Default, Near, Far, Right }
}
