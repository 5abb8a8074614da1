// Stand-in for the DevExpress type DevExpress.Garsator.Editors.Settings.TextEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Garsator.Editors.Settings {
    /// <summary>Settings of a text editor.</summary>
    public class TextEditSettings : BaseEditSettings {
        public TextWrapping TextWrapping { get; set; }
    }
}
