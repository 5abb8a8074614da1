// Stand-in for the DevExpress type DevExpress.Mvvm.UI.ModuleInjection.SelectorStrategy (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.ModuleInjection {
    /// <summary>Injection strategy for hosts with a selected item; works on the host through its wrapper.</summary>
    public class SelectorStrategy<T, TWrapper> where T : DependencyObject where TWrapper : class, ISelectorWrapper<T>, new() {
        public TWrapper Wrapper { get; } = new TWrapper();
    }
}
