// Stand-in for the DevExpress type DevExpress.Xpf.Editors.Settings.LookUpEditSettingsBase (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors.Settings {
    /// <summary>Settings of an editor that picks from ItemsSource.</summary>
    public class LookUpEditSettingsBase : ButtonEditSettings {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(object), typeof(LookUpEditSettingsBase), new PropertyMetadata(null));
        public object ItemsSource { get { return GetValue(ItemsSourceProperty); } set { SetValue(ItemsSourceProperty, value); } }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool AutoComplete { get; set; }
        public bool IsTextEditable { get; set; } = true;
        public bool SelectItemWithNullValue { get; set; }
    }
}
