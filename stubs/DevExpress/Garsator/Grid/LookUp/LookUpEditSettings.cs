// Stand-in for the DevExpress type DevExpress.Garsator.Grid.LookUp.LookUpEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Grid.LookUp {
    using DevExpress.Garsator.Editors.Settings;
    /// <summary>Settings of a grid drop-down editor.</summary>
    public class LookUpEditSettings : LookUpEditSettingsBase {
    }
}
