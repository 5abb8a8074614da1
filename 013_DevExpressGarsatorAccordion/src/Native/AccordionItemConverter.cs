/*
 * Value converter mapping an AccordionItem container to the data item it holds through
 * AccordionHelper. The "as" cast turns any other value into null before the lookup, and converting
 * back throws.
 */
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Accordion.Utils;
using System;
using System.Windows.Data;

namespace DevExpress.Xpf.Accordion.Native {
    public class AccordionItemConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            return (value as AccordionItem).With(x => AccordionHelper.GetItemFromContainer(x));
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
