/*
 * Double chevron icon that turns its drawing by Direction. The Direction callback maps the enum to
 * an angle in degrees and stores it in DirectionAngle, whose setter raises PropertyChanged for the
 * XAML to rotate by. Scaling, colors and locking come from BaseEditableVectorIcon.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace WeltaTix.View.Icons
{
    /// <summary>
    /// Interaction logic for DoubleChevronIconView.xaml
    /// </summary>
    public partial class DoubleChevronIconView : BaseEditableVectorIcon
    {
        public static readonly DependencyProperty DirectionProperty =
            DependencyProperty.Register("Direction", typeof(DirectionEnum), typeof(DoubleChevronIconView),
                                        new PropertyMetadata(DirectionEnum.Up, PropertyChangedCallback));

        /// <summary>
        /// Starts at 0, which matches the default Up, because the callback does not run for a
        /// default value.
        /// </summary>
        private int _directionAngle;

        public DoubleChevronIconView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Up is 0, Right 90, Down 180 and Left 270, so the angle grows clockwise; any value not
        /// listed leaves the angle unchanged.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DoubleChevronIconView source = (DoubleChevronIconView)d;
            switch (source.Direction)
            {

                case DirectionEnum.Up:
                    source.DirectionAngle = 0; break;
                case DirectionEnum.Down:
                    source.DirectionAngle = 180; break;
                case DirectionEnum.Left:
                    source.DirectionAngle = 270; break;
                case DirectionEnum.Right:
                    source.DirectionAngle = 90; break;
                default:
                    break;
            }
        }
            
        public virtual DirectionEnum Direction
        {
            get { return (DirectionEnum)GetValue(DirectionProperty); }
            set { SetValue(DirectionProperty, value); }
        }

        public Int32 DirectionAngle
        {
            get { return this._directionAngle; }
            set
            {
                // Notifies on every set, even when the angle is unchanged.
                this._directionAngle = value;
                this.NotifyPropertyChanged("DirectionAngle");
            }
        }
    }
}
