// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Flyout.FlyoutPlacement (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors.Flyout {
    public enum FlyoutPlacement { Left, Top, Right, Bottom }
}
