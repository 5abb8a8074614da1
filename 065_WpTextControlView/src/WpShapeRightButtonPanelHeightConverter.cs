using System;
using System.Globalization;
using System.Windows.Data;
using System.Linq;
using System.Windows;

namespace WpTextControlView
{
    public class WpShapeRightButtonPanelHeightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
           // Counts the values that are boolean true; anything else, including unset values, is
           // ignored.
           var result = values.Count(value => value is bool && (bool)value);
  
           // Each true adds 30 to a base of 15, so two true values give 75.
           double height = result * 30 + 15;

           return height;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("WpShapeRightButtonPanelHeightConverter is a OneWay converter.");
        }
    }
}
