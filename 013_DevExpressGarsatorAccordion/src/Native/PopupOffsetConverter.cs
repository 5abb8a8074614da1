/*
 * Converter that negates a boxed double, for example 12.5 to -12.5. Any other value type throws on
 * unboxing, and converting back throws.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Accordion.Native {
    public class PopupOffsetConverter : MarkupExtension, IValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {            
            return -(double)value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
