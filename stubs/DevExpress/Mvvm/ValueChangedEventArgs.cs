// Stand-in for the DevExpress type DevExpress.Mvvm.ValueChangedEventArgs (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm {
    /// <summary>Old and new value of a change.</summary>
    public class ValueChangedEventArgs<T> : EventArgs {
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
        public ValueChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
    }
}
