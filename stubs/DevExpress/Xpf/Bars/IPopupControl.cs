// Stand-in for the DevExpress type DevExpress.Xpf.Bars.IPopupControl (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Bars {
    public interface IPopupControl {
        event EventHandler Opened;
    }
}
