// Stand-in for the DevExpress type DevExpress.Mvvm.UI.ModuleInjection.IItemsControlWrapper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.UI.ModuleInjection {
    using System.Windows.Controls;
    /// <summary>An items host that views are injected into.</summary>
    public interface IItemsControlWrapper<out T> : ITargetWrapper<T> where T : DependencyObject {
        object ItemsSource { get; set; }
        DataTemplate ItemTemplate { get; set; }
        DataTemplateSelector ItemTemplateSelector { get; set; }
    }
}
