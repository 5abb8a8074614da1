// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.CheckEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of a check box editor.</summary>
    public class CheckEditSettings : BaseEditSettings {
    }
}
