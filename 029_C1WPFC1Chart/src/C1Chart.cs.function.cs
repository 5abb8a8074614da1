/*
 * Handles custom palettes, the action enter and leave events, the gradient mode, and the change
 * hooks that turn attached-property edits and item notifications into rebuild requests.
 * CustomPalette accepts several kinds of input and converts them into a Brush array on the shared
 * style generator before forcing a restyle.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Media;
using System.Collections;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Collections.Generic;

namespace C1.WPF.C1Chart
{
    partial class C1Chart
    {
        #region Fields

        private EventHandler _actionEnter;

        private EventHandler _actionLeave;

        private GradientMethod _gradientMethod;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets a custom palette.
        /// </summary>
        public System.Collections.IEnumerable CustomPalette
        {
            get { return (System.Collections.IEnumerable)GetValue(CustomPaletteProperty); }
            set { SetValue(CustomPaletteProperty, value); }
        }

        /// <summary>
        /// Accepts an ArrayExtension, which is unwrapped first, a list of Colors, turned into solid
        /// brushes, or a Brush array. It also accepts a ResourceDictionary keyed "0", "1" and so
        /// on, or any enumerable of Brush and Color items, where other items are skipped. Anything
        /// else clears the custom brushes. For the dictionary and enumerable cases an empty result
        /// is stored as null.
        /// </summary>
        private static void OnCustomPaletteChanged
            (DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            object val = args.NewValue;
            if (val is ArrayExtension)
                val = ((ArrayExtension)val).ProvideValue(null);
            IList<Color> lc = val as IList<Color>;
            if (lc != null)
            {
                Brush[] lb = new Brush[lc.Count];
                for (int i = 0; i < lc.Count; i++)
                {
                    lb[i] = new SolidColorBrush(lc[i]);
                }
                val = lb;
            }
            Brush[] brupal = val as Brush[];
            if (brupal != null && brupal.Length > 0)
            {
                chart.StyleGenerator.CustomBrushes = brupal;
            }
            else if (brupal != null)
            {
                var ilb = brupal as IList<Brush>;
                int count = ilb.Count;
                if (count > 0)
                {
                    Brush[] arr = new Brush[count];
                    for (int i = 0; i < count; ++i)
                    {
                        arr[i] = ilb[i];
                    }
                    chart.StyleGenerator.CustomBrushes = arr;
                }
            }
            else if (val is ResourceDictionary)
            {
                ResourceDictionary dict = (ResourceDictionary)val;
                var list = new List<Brush>();
                int i = 0;
                while (true)
                {
                    // Reading stops at the first missing key, so keys 0, 1 and 3 give two brushes.
                    if (!dict.Contains(i.ToString()))
                        break;
                    list.Add((Brush)dict[i.ToString()]);
                    i++;
                }
                chart.StyleGenerator.CustomBrushes = list.Count > 0 ? list.ToArray() : null;
            }
            else if (val is IEnumerable)
            {
                var enu = ((IEnumerable)val).GetEnumerator();
                var list = new List<Brush>();
                while (enu.MoveNext())
                {
                    object o = enu.Current;
                    if (o is Brush)
                        list.Add((Brush)o);
                    else if (o is Color)
                        list.Add(new SolidColorBrush((Color)o));
                }
                chart.StyleGenerator.CustomBrushes = list.Count > 0 ? list.ToArray() : null;
            }
            else
            {
                chart.StyleGenerator.CustomBrushes = null;
            }
            // Sets forceRebuild without dataChanged, so existing series are restyled without
            // rebinding data.
            chart.forceRebuild = true;
            chart.InvalidateChart();
        }

        #region events

        /// <summary>
        /// Occurs when an <see cref="Action"/> is attached to the control.
        /// </summary>
        public event EventHandler ActionEnter
        {
            add { _actionEnter += value; }
            remove { _actionEnter -= value; }
        }

        /// <summary>
        /// Occurs when an <see cref="Action"/> is detached from the control.
        /// </summary>
        public event EventHandler ActionLeave
        {
            add { _actionLeave += value; }
            remove { _actionLeave -= value; }
        }

        internal void FireActionEnter(object sender, EventArgs args)
        {
            if (_actionEnter != null)
                _actionEnter(sender, args);
        }
        internal void FireActionLeave(object sender, EventArgs args)
        {
            if (_actionLeave != null)
                _actionLeave(sender, args);
        }
        #endregion

        /// <summary>
        /// Gets or sets the delay in milliseconds between updates of actions.
        /// </summary>
        [DefaultValue(40)]
        public double ActionUpdateDelay
        {
            // The value lives on the actions collection, so reading or writing it creates that
            // collection.
            get { return Actions.UpdateDelay; }
            set
            {
                Actions.UpdateDelay = value;
            }
        }

        public GradientMethod GradientMethod
        {
            get { return _gradientMethod; }
            set
            {
                // Only a real change requests a repaint; BrushConverter reads this value when
                // styles are generated.
                if (_gradientMethod != value)
                {
                    _gradientMethod = value;
                    InvalidateChart();
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shared callback for attached properties. On a chart, a changed value forces a restyle
        /// rebuild. On a DataSeries, the change is reported through the series' own
        /// property-changed notification, and any other owner is ignored.
        /// </summary>
        internal static void OnAttachedPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = obj as C1Chart;
            if (chart != null)
            {
                if (args.NewValue != args.OldValue)
                {
                    chart.forceRebuild = true;
                    chart.InvalidateChart();
                }
            }
            else
            {
                var ds = obj as DataSeries;
                if (ds != null)
                {
                    ds.FirePropertyChanged(args.Property.ToString());
                }
            }
        }

        /// <summary>
        /// Any property change on any bound item triggers a full data rebuild; the property name in
        /// the event is not examined.
        /// </summary>
        void inp_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _data_DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Returns false when another element already holds mouse capture, instead of taking
        /// capture away from it.
        /// </summary>
        internal bool TryCaptureMouse()
        {
            if(Mouse.Captured != null)
                return false;
            return CaptureMouse();
        }

        /// <summary>
        /// Disposal only unsubscribes from the items recorded by AddINP.
        /// </summary>
        void IDisposable.Dispose()
        {
            ClearAllINP();
        }
        #endregion
    }
}
