// Stand-in for the DevExpress type DevExpress.Xpf.Core.ObjectConverter (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
namespace DevExpress.Xpf.Core {
    using System.ComponentModel;
    /// <summary>Type converter that passes any value through as object.</summary>
    public class ObjectConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) { return true; }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) { return value; }
    }
}
