/*
 * Shows a TDateTime as only the part of its string form before the first space. It parses a string
 * back into a TDateTime for the reverse direction.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Borland.Delphi;

namespace WeltaTix.Converters
{
    [ValueConversion(typeof(TDateTime), typeof(string))]
    public class TDateTimeToStringConverter : MarkupExtension, IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            
            TDateTime dateTime;
            dateTime = (TDateTime)value;

            // Everything from the first space onward is dropped, so "X Y" becomes "X". A string
            // with no space is returned whole.
            int spaceIndex = dateTime.ToString().IndexOf(" ");
            return spaceIndex < 0 ? dateTime.ToString() : dateTime.ToString().Remove(spaceIndex);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is not a string, and parsing depends on
            // TDateTime.Parse accepting the text.
            return TDateTime.Parse((string) value);
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
