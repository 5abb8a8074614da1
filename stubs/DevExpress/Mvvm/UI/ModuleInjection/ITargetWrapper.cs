// Stand-in for the DevExpress type DevExpress.Mvvm.UI.ModuleInjection.ITargetWrapper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.ModuleInjection {
    /// <summary>Wraps a region host for the view-injection strategies.</summary>
    public interface ITargetWrapper<out T> where T : DependencyObject {
        T Target { get; }
    }
}
