/*
 * Converts values between binding source and target types through the TypeConverter registered for
 * the target type. Whenever conversion is not possible it falls back to the original value. The
 * static Convert holds the logic, both IValueConverter directions call it, and the MarkupExtension
 * base lets XAML use the class inline.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;


namespace AlriVik.Frame.Common
{

    /// <summary>
    /// 通用值转换器
    /// </summary>
    public class UniversalValueConverter : MarkupExtension, IValueConverter
    {
        public static object Convert(object value, Type targetType, CultureInfo culture = null)
        {
            // Looked up before the try, so a null targetType throws here instead of falling back.
            TypeConverter converter = TypeDescriptor.GetConverter(targetType);
            try
            {
                if (targetType.FullName == "System.Object" || value == null)
                    return value;
                // Example: "12" to int goes through ConvertFrom and yields 12; "abc" to int throws
                // inside ConvertFrom, and the outer catch returns "abc" unchanged.
                if (converter.CanConvertFrom(value.GetType()))
                    return converter.ConvertFrom(null, culture, value);
                else
                    try
                    {
                        // Used when the converter does not accept the value's type directly; the
                        // value's string form is parsed instead, and any failure returns the
                        // value.
                        return converter.ConvertFromString(value.ToString());
                    }
                    catch { return value; }
            }
            catch (Exception ex)
            {
                return value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Same routine in reverse; targetType here is the source property's type.
            return Convert(value, targetType, culture);
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns this instance, so each XAML use of the extension gets its own converter with
            // no resource entry needed.
            return this;
        }

    }
}
