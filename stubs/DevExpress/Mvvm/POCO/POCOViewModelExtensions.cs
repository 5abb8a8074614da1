// Stand-in for the DevExpress type DevExpress.Mvvm.POCO.POCOViewModelExtensions (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Mvvm.POCO {
    using System.ComponentModel;
    /// <summary>Design-mode check for objects of the view layer.</summary>
    public static class POCOViewModelExtensions {
        public static bool IsInDesignMode(this object obj) {
            var d = obj as DependencyObject;
            return d != null && DesignerProperties.GetIsInDesignMode(d);
        }
    }
}
