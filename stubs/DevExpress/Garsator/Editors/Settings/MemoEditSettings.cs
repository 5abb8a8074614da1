// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Settings.MemoEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors.Settings {
    /// <summary>Settings of a multi-line text editor.</summary>
    public class MemoEditSettings : TextEditSettings {
    }
}
