using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using WeltaTix.Dialogs.XbrlDialogs;

namespace WeltaTix.Converters
{
    /// <summary>
    /// Converter from SsnValidationStateEnum to Visibility
    /// </summary>
    [ValueConversion(typeof(SsnValidationStateEnum), typeof(Visibility))]
    public class SsnValidationStateEnumToVisibilityConverter : MarkupExtension, IValueConverter
    {

        /// <summary>
        /// Gets or sets the boolean invert value of this converter
        /// </summary>
        public bool Invert { get; set; }

        #region IValueConverter Members

        /// <summary>
        /// Converts Validatio state to visibility
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only Valid is shown by default; Default, Invalid and any unknown state are
            // collapsed. Setting Invert swaps all of these.
            Visibility contextVisibility;
            SsnValidationStateEnum state = (SsnValidationStateEnum)value;
            switch (state)
            {

                case SsnValidationStateEnum.Default:
                    contextVisibility = Invert ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case SsnValidationStateEnum.Invalid:
                    contextVisibility = Invert ? Visibility.Visible : Visibility.Collapsed;
                    break;
                case SsnValidationStateEnum.Valid:
                    contextVisibility = Invert ? Visibility.Collapsed : Visibility.Visible;
                    break;
                default:
                    contextVisibility = Invert ? Visibility.Visible : Visibility.Collapsed;
                    break;
            }

            return contextVisibility;
        }

        /// <summary>
        /// backward conversion of SsnValidationStateEnum to visibility not supported
        /// </summary>
        /// <returns>returns false</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Backward conversion not supported
            return false;
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
