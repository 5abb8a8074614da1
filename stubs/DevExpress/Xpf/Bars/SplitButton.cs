// Stand-in for the DevExpress type DevExpress.Xpf.Bars.SplitButton (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Bars {
    public class SplitButton : Button {
    }
}
