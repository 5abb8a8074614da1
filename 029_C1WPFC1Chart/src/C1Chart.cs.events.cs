/*
 * Relays dependency-property changes to INotifyPropertyChanged listeners and into the active
 * theme, and forwards mouse input to the chart's interactive actions.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
    partial class C1Chart
    {
        #region Methods

        /// <summary>
        /// Raises PropertyChanged with the dependency property's name before base processing, for
        /// every changed property. Background and Foreground are also written into ActiveTheme as
        /// colours. A null or non-solid Background is stored as Transparent, while a non-solid
        /// Foreground leaves the theme entry unchanged.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(e.Property.Name));
            }
            base.OnPropertyChanged(e);
            if (e.Property == Control.BackgroundProperty)
            {
                SolidColorBrush brush = e.NewValue as SolidColorBrush;
                if (brush != null)
                    ActiveTheme["C1Chart_Background_Color"] = brush.Color;
                else
                    ActiveTheme["C1Chart_Background_Color"] = Colors.Transparent;
            }
            else if (e.Property == Control.ForegroundProperty)
            {
                SolidColorBrush brush = e.NewValue as SolidColorBrush;
                if (brush != null)
                    ActiveTheme["C1Chart_Foreground_Color"] = brush.Color;
            }
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
        }

        /// <summary>
        /// Content is always the internal Grid (see OnContentCoerce), so it is never serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeContent()
        {
            return false;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Mouse

        /// <summary>
        /// Each mouse override runs the base handler first and forwards the event to Actions only
        /// when the collection holds at least one action.
        /// </summary>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            if (Actions.Count > 0)
            {
                Actions.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (Actions.Count > 0)
            {
                Actions.OnMouseMove(e);
            }
        }

        protected override void OnMouseUp(MouseButtonEventArgs e)
        {
            base.OnMouseUp(e);
            if (Actions.Count > 0)
            {
                Actions.OnMouseUp(e);
            }
        }
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Actions.Count > 0)
            {
                Actions.OnMouseWheel(e);
            }
        }

        #endregion

        #endregion
    }
}
