/*
 * Formats decimal, double and int values as digit-grouped strings using the current UI culture.
 * Decimals and doubles get two decimal places and ints get none; ConvertBack is not implemented.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace WeltaTix.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class NumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding's culture argument is ignored, and separators come from a clone of
            // CurrentUICulture's number format. For example, 1234.5 under en-US becomes
            // "1,234.50".
            NumberFormatInfo info = (NumberFormatInfo)CultureInfo.CurrentUICulture.NumberFormat.Clone();
                    
           if (value is decimal) return ((decimal)value).ToString("#,0.00", info);
           else if (value is double) return ((double)value).ToString("#,0.00", info);
           else if (value is int) return ((int)value).ToString("#,0", info);
          
           else return 0;    
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
