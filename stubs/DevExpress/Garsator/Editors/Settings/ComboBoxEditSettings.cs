// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Settings.ComboBoxEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors.Settings {
    /// <summary>Settings of a drop-down list editor.</summary>
    public class ComboBoxEditSettings : LookUpEditSettingsBase {
    }
}
