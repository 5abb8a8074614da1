// Stand-in for the DevExpress type DevExpress.Xpf.Core.Native.BindingCloneHelper (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core.Native {
    using System.Windows.Data;
    /// <summary>Copies a binding onto a new source.</summary>
    public static class BindingCloneHelper {
        public static BindingBase Clone(BindingBase binding, object source) {
            var b = binding as Binding;
            if(b == null) return binding;
            return new Binding {
                Path = b.Path, XPath = b.XPath, Mode = BindingMode.OneWay, Converter = b.Converter,
                ConverterParameter = b.ConverterParameter, ConverterCulture = b.ConverterCulture, Source = source
            };
        }
    }
}
