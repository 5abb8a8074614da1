// Stand-in for the DevExpress type DevExpress.Xpf.Bars.BarEditItem (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Bars {
    using DevExpress.Xpf.Editors.Settings;
    /// <summary>An editor on a bar; EditSettings picks the editor, EditValue is its value.</summary>
    public class BarEditItem : BarItem {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BarEditItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
            (d, e) => ((BarEditItem)d).EditValueChanged?.Invoke(d, new DevExpress.Xpf.Editors.EditValueChangedEventArgs(null, e.OldValue, e.NewValue))));
        /// <summary>Raised when EditValue changes.</summary>
        public event DevExpress.Xpf.Editors.EditValueChangedEventHandler EditValueChanged;
        public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
        public double EditWidth { get; set; }
        public static readonly DependencyProperty EditSettingsProperty = DependencyProperty.Register("EditSettings", typeof(BaseEditSettings), typeof(BarEditItem), new PropertyMetadata(null));
        public BaseEditSettings EditSettings { get { return (BaseEditSettings)GetValue(EditSettingsProperty); } set { SetValue(EditSettingsProperty, value); } }
    }
}
