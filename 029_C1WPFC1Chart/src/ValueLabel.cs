/*
 * Holds one axis annotation. The AxisPlane creates the element from the value and text, and the
 * label puts it in a Viewbox that it adds to the axis canvas with the axis's shared label
 * transform. GetSize lets the axis measure the element in canvas layout units.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    internal class ValueLabel : FrameworkElement
    {
        UIElement _elem;
        Viewbox _vb;

        AxisPlane _axis;

        /// <summary>
        /// Defaults to NaN; a change triggers a re-render and, through OnPropertyChanged, a new
        /// measure of the element.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
              "Value",
              typeof(double),
              typeof(ValueLabel),
              new FrameworkPropertyMetadata(double.NaN, FrameworkPropertyMetadataOptions.AffectsRender));

        internal ValueLabel(double val, object s, AxisPlane axis, int index)
        {
            _axis = axis;
            _index = index;
            
            // When CreateAnno returns null, no Viewbox is created and nothing is added to the
            // axis.
            _elem = axis.CreateAnno(val, s);
            if (_elem != null)
            {
                _vb = new Viewbox();
                _vb.RenderTransformOrigin = new Point(0.5, 0.5);
                _vb.RenderTransform = _axis.AnnoTransform.Transform; 

                _axis.Children.Add(_vb);
                _vb.Child = _elem;
            }
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        string _text = "";
        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        int _index = -1;
        /// <summary>
        /// _index holds the constructor's index argument; an even index shows the text in Text1,
        /// an odd index in Text2.
        /// </summary>
        public string Text1
        {
            get 
            {
                return _index % 2 == 0 ? _text : "";
            }
        }
        public string Text2
        {
            get
            {
                return _index % 2 == 1 ? _text : "";
            }
        }

        public DateTime DateTime
        {
            get 
            {
                return DateTime.FromOADate( this.Value);
            }
        }
        internal UIElement Element
        {
            get { return _elem; }
        }

        internal Viewbox Viewbox
        {
            get { return _vb; }
        }

        /// <summary>
        /// Arranges the Viewbox in a fixed 100x100 rectangle, measures the element against
        /// 1000x1000 and returns its RenderSize. Returns Size.Empty when there is no element.
        /// </summary>
        internal Size GetSize()
        {
            _vb.Arrange( new Rect(0, 0, 100, 100));

            if (_elem != null)
            {
                _elem.Measure(new Size(1000, 1000));
                return _elem.RenderSize;
            }
            return Size.Empty;
        }

        /// <summary>
        /// Any property change on this label, not only Value, invalidates the measure of the hosted
        /// element.
        /// </summary>
        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if ( _elem != null)
                _elem.InvalidateMeasure();

        }
    }
}
