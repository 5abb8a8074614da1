// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Flyout.FlyoutPlacement (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Flyout {
    public enum FlyoutPlacement { Left, Top, Right, Bottom }
}
