// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of a drop-down list editor.</summary>
    public class ComboBoxEditSettings : LookUpEditSettingsBase {
    }
}
