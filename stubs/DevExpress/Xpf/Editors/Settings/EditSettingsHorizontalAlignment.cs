// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.EditSettingsHorizontalAlignment (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings {
    public enum EditSettingsHorizontalAlignment { Default, Left, Center, Right, Stretch }
}
