using System.ComponentModel;
using System.Windows;

namespace C1.WPF.C1Chart
{
    public partial class C1Chart
    {
        /// <summary>
        /// Gets or sets the Aggregate which describes how items with the same key will be combined.
        /// </summary>
        public Aggregate Aggregate
        {
            get { return (Aggregate)GetValue(AggregateProperty); }
            set { SetValue(AggregateProperty, value); }
        }
        /// <summary>
        /// Marks every series dirty and sets both flags, so the next render re-reads all data under
        /// the new mode.
        /// </summary>
        private static void OnAggregateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            if (chart.Data != null)
            {
                foreach (var ds in chart.Data.Children)
                {
                    ds.Dirty = true;
                }
            }
            chart.dataChanged = true;
            chart.forceRebuild = true;
            chart.InvalidateChart();
        }


        /// <summary>
        /// Gets or sets a BooleanValue which describes whether
        /// ItemsSeriesList will automatically generate a Series to
        /// represent the underlying list.
        /// </summary>
        [TypeConverter(typeof(System.Windows.NullableBoolConverter))]
        public bool? AutoGenerateSeries
        {
            // Only an actual change marks data for re-reading. RebuildChart turns dataChanged into
            // a forced rebuild.
            get => _autoSeries;
            set
            {
                var oldValue = _autoSeries;
                var newValue = value;
                if (oldValue != newValue)
                {
                    _autoSeries = value;
                    dataChanged = true;
                    InvalidateChart();
                }
            }
        }

        /// <summary>
        /// Gets or sets the ChartBindings which describes how to connect item
        /// properties to the chart.
        /// </summary>
        public ChartBindings Bindings
        {
            // Compared by reference, so reassigning the same instance after editing its contents
            // does not trigger a re-read.
            get => _bindings;
            set
            {
                if (_bindings != value)
                {
                    _bindings = value;
                    dataChanged = true;
                    InvalidateChart();
                }
            }
        }
    }
}
