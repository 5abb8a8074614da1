// Stand-in for the DevExpress type DevExpress.Mvvm.UI.ModuleInjection.ISelectorWrapper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.ModuleInjection {
    /// <summary>An items host with a selected item.</summary>
    public interface ISelectorWrapper<out T> : IItemsControlWrapper<T> where T : DependencyObject {
        object SelectedItem { get; set; }
        event EventHandler SelectionChanged;
    }
}
