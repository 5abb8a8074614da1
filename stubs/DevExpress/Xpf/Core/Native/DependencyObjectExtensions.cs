// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.DependencyObjectExtensions (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    /// <summary>Whether a property holds a local value.</summary>
    public static class DependencyObjectExtensions {
        public static bool IsPropertySet(this DependencyObject d, DependencyProperty property) {
            return d.ReadLocalValue(property) != DependencyProperty.UnsetValue;
        }
    }
}
