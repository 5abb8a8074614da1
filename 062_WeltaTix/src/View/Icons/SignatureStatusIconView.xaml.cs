/*
 * Signature status icon that shows no mark, a single check or a double check depending on
 * CheckState. The CheckState callback sets SingleCheckVisibility and DoubleCheckVisibility, making
 * at most one of them Visible. Each of those setters raises PropertyChanged for the XAML bindings.
 * Scaling and colors come from BaseEditableVectorIcon.
 */
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for SignatureStatusIconView.xaml
    /// </summary>
    public partial class SignatureStatusIconView : BaseEditableVectorIcon
    {
        public static readonly DependencyProperty CheckStateProperty =
            DependencyProperty.Register("CheckState", typeof(CheckStateEnum), typeof(SignatureStatusIconView),
                                        new PropertyMetadata(CheckStateEnum.Default, PropertyChangedCallback));

        public SignatureStatusIconView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs only on an actual value change. None, and any value not listed (including Default),
        /// hides both marks; Checked shows only the single mark and DoubleChecked only the double
        /// mark.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SignatureStatusIconView source = (SignatureStatusIconView)d;
            switch (source.CheckState)
            {
                case CheckStateEnum.None:
                    source.SingleCheckVisibility = Visibility.Collapsed;
                    source.DoubleCheckVisibility = Visibility.Collapsed;
                    break;
                case CheckStateEnum.Checked:
                    source.SingleCheckVisibility = Visibility.Visible;
                    source.DoubleCheckVisibility = Visibility.Collapsed;
                    break;
                case CheckStateEnum.DoubleChecked:
                    source.SingleCheckVisibility = Visibility.Collapsed;
                    source.DoubleCheckVisibility = Visibility.Visible;
                    break;
                default:
                    source.SingleCheckVisibility = Visibility.Collapsed;
                    source.DoubleCheckVisibility = Visibility.Collapsed;
                    break;

            }
        }

        public virtual CheckStateEnum CheckState
        {
            get { return (CheckStateEnum)GetValue(CheckStateProperty); }
            set
            {
                SetValue(CheckStateProperty, value);
                // Raised in addition to the callback, so it also fires when the CLR setter is
                // called with the value already held.
                this.NotifyPropertyChanged("CheckState");
            }
        }

        /// <summary>
        /// Until CheckState first changes, both fields stay Collapsed, matching the Default state,
        /// so at the default state both marks are hidden.
        /// </summary>
        private Visibility _singleCheckVisibility = Visibility.Collapsed;
        public Visibility SingleCheckVisibility
        {
            get { return this._singleCheckVisibility; }
            set
            {
                // These setters notify unconditionally, so every CheckState change raises both
                // visibility notifications.
                this._singleCheckVisibility = value;
                this.NotifyPropertyChanged("SingleCheckVisibility");
            }
        }
        private Visibility _doubleCheckVisibility = Visibility.Collapsed;
        public Visibility DoubleCheckVisibility
        {
            get { return this._doubleCheckVisibility; }
            set
            {
                this._doubleCheckVisibility = value;
                this.NotifyPropertyChanged("DoubleCheckVisibility");
            }
        }
    }
}
