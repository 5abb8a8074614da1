// Stand-in for the DevExpress type DevExpress.Xpf.Editors.EditValueChangingEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>An edit value about to change; setting IsCancel keeps the old one.</summary>
    public class EditValueChangingEventArgs : RoutedEventArgs {
        public object OldValue { get; }
        public object NewValue { get; }
        public bool IsCancel { get; set; }
        public EditValueChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
    }
}
