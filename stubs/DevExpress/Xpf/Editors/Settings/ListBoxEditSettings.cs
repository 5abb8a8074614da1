// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.ListBoxEditSettings (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    using System.Windows.Controls;
    /// <summary>Settings of a list editor.</summary>
    public class ListBoxEditSettings : LookUpEditSettingsBase {
        public BaseListBoxEditStyleSettings StyleSettings { get; set; }
        public ItemsPanelTemplate ItemsPanel { get; set; }
    }
}
