// Stand-in for the DevExpress type DevExpress.Xpf.Editors.BaseEdit (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    using System.Windows.Controls;
    using DevExpress.Xpf.Editors.Settings;
    /// <summary>Base of the editors: an EditValue that raises EditValueChanging (which may cancel it) and EditValueChanged.</summary>
    public class BaseEdit : Control, IBaseEdit {
        /// <summary>
        /// IsReadOnly is a plain property that nothing here reads, so setting it does not stop
        /// edits, whereas in DevExpress it keeps the user from changing the value.
        /// </summary>
        public static readonly RoutedEvent EditValueChangedEvent = EventManager.RegisterRoutedEvent("EditValueChanged", RoutingStrategy.Direct, typeof(EditValueChangedEventHandler), typeof(BaseEdit));
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue), (d, v) => ((BaseEdit)d).CoerceEditValue(v)));
        public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
        public bool IsReadOnly { get; set; }
        public PostMode EditValuePostMode { get; set; }
        public BaseEditSettings Settings { get; set; }
        public event EditValueChangingEventHandler EditValueChanging;
        public event EditValueChangedEventHandler EditValueChanged { add { AddHandler(EditValueChangedEvent, value); } remove { RemoveHandler(EditValueChangedEvent, value); } }
        object CoerceEditValue(object value) {
            var old = EditValue;
            if(Equals(old, value) || EditValueChanging == null) return value;
            var args = new EditValueChangingEventArgs(old, value);
            EditValueChanging(this, args);
            return args.IsCancel ? old : value;
        }
        protected virtual void OnEditValueChanged(object oldValue, object newValue) {
            RaiseEvent(new EditValueChangedEventArgs(EditValueChangedEvent, oldValue, newValue));
        }
    }
}
