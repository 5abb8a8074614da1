// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.HyperlinkEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of a link editor.</summary>
    public class HyperlinkEditSettings : BaseEditSettings {
    }
}
