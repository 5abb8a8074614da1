/*
 * Multi-binding converter that returns a GridLength equal to the smaller of its first two bound
 * doubles; converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace WpTextControlView
{
  public class WidthConverter : IMultiValueConverter
  {
    public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
      // This 1400-pixel fallback is returned when values has fewer than two entries or holds
      // non-double items, because the failing index or cast is swallowed. For example, 800 and
      // 1200 give 800.
      GridLength minWidth = new GridLength(1400);
      try
      {
        double sizeOne = (double)values[0];
        double sizeTwo = (double)values[1];

        minWidth = new GridLength(Math.Min(sizeOne, sizeTwo));
      }
      catch (Exception)
      {
      }
      return minWidth;
    }

    public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
    {
      throw new NotSupportedException("Cannot convert back");
    }
  }

}
