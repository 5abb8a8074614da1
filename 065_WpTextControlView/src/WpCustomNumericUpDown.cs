using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpTextControlView
{
    /// <summary>
    /// A number box: Value stays between Minimum and Maximum; the Up and Down keys step it by one. Text that is not a
    /// number puts the last value back when the box loses the focus.
    /// </summary>
    public class WpCustomNumericUpDown : TextBox
    {
        private decimal value;

        public WpCustomNumericUpDown()
        {
            Text = value.ToString(CultureInfo.CurrentCulture);
        }

        public decimal Minimum { get; set; } = 0;

        public decimal Maximum { get; set; } = 100;

        public decimal Value
        {
            get { return value; }
            set
            {
                this.value = Math.Max(Minimum, Math.Min(Maximum, value));
                Text = this.value.ToString(CultureInfo.CurrentCulture);
            }
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            decimal typed;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed) && typed >= Minimum && typed <= Maximum)
                value = typed;
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            Value = value;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            if (e.Key == Key.Up)
            {
                Value = value + 1;
                e.Handled = true;
            }
            else if (e.Key == Key.Down)
            {
                Value = value - 1;
                e.Handled = true;
            }
        }
    }
}
