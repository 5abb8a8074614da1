// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.SpinEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of a numeric editor.</summary>
    public class SpinEditSettings : ButtonEditSettings {
        public decimal? MinValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public bool AllowSpinOnMouseWheel { get; set; } = true;
    }
}
