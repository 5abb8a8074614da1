/*
 * Maps a DirectionEnum value to a rotation angle in degrees for bindings, one way only. Because it
 * is also a MarkupExtension, it can be used inline in XAML, and that markup instance is itself the
 * converter.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using WeltaTix.View.Icons;

namespace WeltaTix.Converters
{
    [ValueConversion(typeof(DirectionEnum), typeof(bool))]
    public class DirectionEnumToAngleConverter : MarkupExtension, IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on null or on a value of another type. The angles step by
            // 90 in the order Up, Right, Down, Left: 0, 90, 180, 270.
            var direction = (DirectionEnum)value;
            switch (direction)
            {
                case DirectionEnum.Up:
                    return 0;

                case DirectionEnum.Down:
                    return 180;


                case DirectionEnum.Left:
                    return 270;

                case DirectionEnum.Right:
                    return 90;

                // Any value outside the four named members throws instead of falling back to a
                // default angle.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
