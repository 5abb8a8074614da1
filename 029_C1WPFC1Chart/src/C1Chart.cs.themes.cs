/*
 * Manages theme resources: a lazily loaded built-in dictionary, and an optional user Theme that is
 * merged into the chart's resources as a copy with cloned brushes. A theme change is passed on to
 * the view, the axes and the legend.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Resources;

namespace C1.WPF.C1Chart
{
    partial class C1Chart
    {
        #region Fields

        private ResourceDictionary _defTheme;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets an associated <see cref="ResourceDictionary"/>.
        /// </summary>
        /// <value>
        /// A <see cref="ResourceDictionary"/> object.
        /// </value>
        [ValueSerializer(typeof(ThemeSerializer))]
        [TypeConverter(typeof(ThemeConverter))]
        public object Theme
        {
            get { return GetValue(ThemeProperty); }
            set { SetValue(ThemeProperty, value); }
        }

        internal ResourceDictionary DefaultTheme
        {
            get
            {
                if (_defTheme == null)
                {
                    // Loaded once per chart instance from the component's themes/Default.xaml.
                    Uri uri = new Uri("C1.WPF.C1Chart;component/themes/Default.xaml", UriKind.RelativeOrAbsolute);
                    _defTheme = (ResourceDictionary)Application.LoadComponent(uri);
                }
                return _defTheme;
            }
        }

        internal ResourceDictionary ActiveTheme
        {
            get
            {
                // A set Theme takes priority over the built-in dictionary.
                if (Theme != null)
                    return Theme as ResourceDictionary;
                else
                    return DefaultTheme;
            }
        }

        #endregion Properties

        #region MyRegion

        internal C1ChartLegend _legend;
        private ResourceDictionary _clonedTheme;

        /// <summary>
        /// Copies every entry into a new dictionary, cloning brushes so the merged copy holds its
        /// own brush instances instead of the caller's.
        /// </summary>
        private static ResourceDictionary CloneTheme(ResourceDictionary theme)
        {
            ResourceDictionary result = new ResourceDictionary();
            foreach (System.Collections.DictionaryEntry entry in theme)
            {
                if (entry.Value is System.Windows.Media.Brush)
                {
                    result.Add(entry.Key, (entry.Value as System.Windows.Media.Brush).Clone());
                }
                else
                {
                    result.Add(entry.Key, entry.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the previous clone, then merges a fresh clone for a dictionary Theme or falls
        /// back to DefaultTheme. It removes the old Theme dictionary if that was merged directly.
        /// Finally the view and axes re-evaluate their theme-backed brushes, and an unstyled legend
        /// gets the Legend style.
        /// </summary>
        private static void OnThemeChanged
            (DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            var val = args.NewValue;
            var col = chart.Resources.MergedDictionaries;
            if (chart._clonedTheme != null && col.Contains(chart._clonedTheme))
            {
                col.Remove(chart._clonedTheme);
            }
            chart._clonedTheme = null;
            if (val is ResourceDictionary)
            {
                var orig = (ResourceDictionary)val;
                chart._clonedTheme = CloneTheme(orig);
                col.Add(chart._clonedTheme);
            }
            else if (!col.Contains(chart.DefaultTheme))
            {
                col.Add(chart.DefaultTheme);
            }
            if (args.OldValue is ResourceDictionary && col.Contains((ResourceDictionary)args.OldValue))
                col.Remove((ResourceDictionary)args.OldValue);
            if (chart.View != null)
            {
                chart.View.InvalidateProperty(ChartView.BackgroundProperty);
                chart.View.InvalidateProperty(ChartView.ForegroundProperty);
                chart.View.InvalidateProperty(ChartView.PlotBackgroundProperty);
                foreach (Axis ax in chart.View.Axes)
                {
                    ax.Chart = chart;
                    ax.InvalidateProperty(Axis.ForegroundProperty);
                    ax.InvalidateProperty(Axis.MajorGridStrokeProperty);
                    ax.InvalidateProperty(Axis.MinorGridStrokeProperty);
                }
            }
            if (chart._legend != null && chart._legend.Style == null)
            {
                // Uses TryFindResource, so the Legend key resolves through the dictionaries just
                // merged above.
                chart._legend.Style = chart.TryFindResource("Legend") as Style;
            }
            chart.InvalidateChart();
        }
        #endregion
    }
}
