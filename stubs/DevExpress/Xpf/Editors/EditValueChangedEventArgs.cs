// Stand-in for the DevExpress type DevExpress.Xpf.Editors.EditValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Editors {
    /// <summary>Old and new edit value of an editor.</summary>
    public class EditValueChangedEventArgs : RoutedEventArgs {
        public object OldValue { get; }
        public object NewValue { get; }
        public EditValueChangedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue) : base(routedEvent) { OldValue = oldValue; NewValue = newValue; }
    }
}
