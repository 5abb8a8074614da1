/*
 * Three XAML-usable converters, each returning itself from ProvideValue: a glyph visibility from
 * two flags, a check for values that are not AccordionItem, and an overflow control visibility
 * from collapse state and view mode. Each converts one way only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace DevExpress.Xpf.Accordion.Native {
    public class ParametersToVisibilityConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // values[0] and values[1] must be boxed bools or the unboxing throws; for example
            // (true, false) gives Collapsed and (true, true) gives Visible.
            bool isCollapsed = (bool)values[0];
            bool showGlyph = (bool)values[1];
            return isCollapsed && showGlyph ? Visibility.Visible : Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
    public class SummaryCollapseItemToBoolConverter : MarkupExtension, IValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // True for any value that is not an AccordionItem, null included.
            return !(value is AccordionItem);
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
    public class OverflowControlVisibilityConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider) { return this; }
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            bool isCollapsed = (bool)values[0];
            // values[1] must be a boxed AccordionViewMode; only (true, NavigationPane) gives
            // Visible.
            AccordionViewMode viewMode = (AccordionViewMode)values[1];
            return isCollapsed && viewMode == AccordionViewMode.NavigationPane ? Visibility.Visible : Visibility.Collapsed;
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
