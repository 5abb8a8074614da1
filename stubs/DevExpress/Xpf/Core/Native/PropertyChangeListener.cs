// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.PropertyChangeListener (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Windows.Data;
    /// <summary>Evaluates a binding into Fake and reports each new value.</summary>
    public class PropertyChangeListener : DependencyObject {
        public static readonly DependencyProperty FakeProperty = DependencyProperty.Register("Fake", typeof(object), typeof(PropertyChangeListener), new PropertyMetadata(null, (d, e) => ((PropertyChangeListener)d).changed?.Invoke(e.NewValue)));
        readonly Action<object> changed;
        PropertyChangeListener(Action<object> changed) { this.changed = changed; }
        public object Fake { get { return GetValue(FakeProperty); } }
        public static PropertyChangeListener Create(BindingBase binding, Action<object> changed) {
            var listener = new PropertyChangeListener(changed);
            BindingOperations.SetBinding(listener, FakeProperty, binding);
            return listener;
        }
    }
}
