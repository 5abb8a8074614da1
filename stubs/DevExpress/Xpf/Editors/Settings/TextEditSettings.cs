// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.TextEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of a text editor.</summary>
    public class TextEditSettings : BaseEditSettings {
        public TextWrapping TextWrapping { get; set; }
    }
}
