// Stand-in for the DevExpress type DevExpress.Xpf.Grid.LookUp.LookUpEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Grid.LookUp {
    using DevExpress.Xpf.Editors.Settings;
    /// <summary>Settings of a grid drop-down editor.</summary>
    public class LookUpEditSettings : LookUpEditSettingsBase {
    }
}
