/*
 * Implements the core of a WPF chart control that hosts a 3x3 Grid as its content, keeps a
 * ChartData and a ChartView as logical children, and rebuilds its plot lazily on the render pass.
 * Setting Data, View or Palette, changing the data context, or raising a data-change event only
 * sets the dirty flags (forceRebuild, dataChanged) and calls InvalidateChart. InvalidateChart
 * requests a repaint unless a BeginUpdate/EndUpdate block is open. When the rebuild runs,
 * RebuildRenderer walks the items source and evaluates each series' member-path bindings per item
 * through one proxy. It then hands the resolved arrays to the series and subscribes to item
 * notifications, so later item edits request another rebuild. ViewElement puts the view's visual
 * in the centre cell of the Grid, wrapped in an element loaded from the view's template when one
 * is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Media;
using System.Collections.Generic;
using System.Windows;
using System.Collections;
using System.Windows.Data;
using System.Windows.Input;
using System.Reflection;
using System.Collections.ObjectModel;

namespace C1.WPF.C1Chart
{
    [LicenseProvider]
    [ContentProperty("Children")]
    public partial class C1Chart : ContentControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Runs as part of construction, so it records the assembly whose code invoked the
        /// constructor; it is exposed only through GetCallingAssembly.
        /// </summary>
        private Assembly _callingAssembly = Assembly.GetCallingAssembly();
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Assembly GetCallingAssembly()
        {
            return _callingAssembly;
        }

        #region ** fields

        //=============================================================================
        // dependency properties
        private static object CoerceData(DependencyObject obj, object value)
        {
            // A null Data is replaced by the per-chart default ChartData only when the value comes
            // from the property default or an unknown source. A null set explicitly, for example
            // as a local value or by a binding, stays null. The default instance is created once
            // and reused, so coercing again returns the same object.
            if (value == null)
            {
                var source = DependencyPropertyHelper.GetValueSource(obj, DataProperty).BaseValueSource;
                if (source == BaseValueSource.Default || source == BaseValueSource.Unknown)
                {
                    var chart = (C1Chart)obj;
                    if (chart._defaultData == null)
                        chart._defaultData = new ChartData();
                    value = chart._defaultData;
                }
            }
            return value;
        }

        private static object CoerceView(DependencyObject obj, object value)
        {
            // Mirrors CoerceData for View: a defaulted null becomes the lazily created ChartView
            // kept in _defaultView, while an explicitly set null passes through unchanged.
            if (value == null)
            {
                var source = DependencyPropertyHelper.GetValueSource(obj, ViewProperty).BaseValueSource;
                if (source == BaseValueSource.Default || source == BaseValueSource.Unknown)
                {
                    var chart = (C1Chart)obj;
                    if (chart._defaultView == null)
                        chart._defaultView = new ChartView();
                    value = chart._defaultView;
                }
            }
            return value;
        }

        /// <summary>
        /// Children of the Grid built in the constructor. ViewElement, ArrangeOverride and
        /// ChartUIElementCollection all add and remove elements here. The view element is inserted
        /// at index 0, so it comes before user-added children in drawing order.
        /// </summary>
        private UIElementCollection InternalChildren
        {
            get { return _dp.Children; }
        }

        // initialized flag
        internal bool rebuilding;

        // flag indicating whether renderer must be rebuilt
        internal bool forceRebuild = true;
        /// <summary>
        /// Set when the data source, data context, bindings or aggregate change; RebuildChart
        /// clears it when it runs RebuildRenderer. It starts true so the first render binds the
        /// data.
        /// </summary>
        private bool dataChanged = true;

        // renderers
        private Renderers _renderers;

        // update lock
        private int _updateCount;

        // view root
        private FrameworkElement _viewElement;
        /// <summary>
        /// The Grid created in the constructor; OnContentCoerce returns it for every Content
        /// assignment.
        /// </summary>
        private Panel _dp;
        /// <summary>
        /// Element loaded from View.ViewTemplate that wraps the view element. It is kept so it can
        /// be reset and removed when the view element changes, and so ArrangeOverride can restore
        /// it; it stays null while no template is used.
        /// </summary>
        private FrameworkElement _viewElementFromTemplate;

        // legend data
        private LegendItems _litems;
        /// <summary>
        /// _litems is the mutable legend list the renderer fills. _litemsRO is the read-only
        /// wrapper published through LegendItems and must stay that same instance;
        /// OnLegendItemsChanged puts it back if another value is set.
        /// </summary>
        private LegendItemCollection _litemsRO;
        /// <summary>
        /// Identifies the <see cref="C1Chart.LegendItems" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty LegendItemsProperty =
            DependencyProperty.Register("LegendItems", typeof(LegendItemCollection), typeof(C1Chart),
                new PropertyMetadata(null, new PropertyChangedCallback(OnLegendItemsChanged)));

        // style generator
        private StyleGenerator _stgen;

        #endregion

        #region ** initialization and invalidation

        /// <summary>
        /// Construction order matters. The Grid must exist before Children is assigned, because
        /// ChartUIElementCollection writes into it. Data and View are coerced here so their default
        /// instances, and the subscriptions made in OnDataChanged and OnViewChanged, exist before
        /// the first render.
        /// </summary>
        public C1Chart()
        {
            // License validation is skipped only when the calling assembly's full name matches a
            // fixed prefix and key token. Any exception while inspecting the caller leaves the
            // check on.
            bool check = true;
            try
            {
                // ignore when using by Spread application.
                Assembly asmCaller = Assembly.GetCallingAssembly();
                string fullName = asmCaller.FullName;
                if (fullName.ToLower().StartsWith("grapecity.wpf.spreadsheet.ui") &&
                    fullName.EndsWith("PublicKeyToken=3ef656c0a61aba3a"))
                {
                    check = false;
                }
            }
            catch
            { }

            // validate license
            if (check)
            {
                // Validation runs under a lock on the type, so concurrent constructions validate
                // one at a time.
                lock (typeof(C1Chart))
                {
                    Util.Licensing.ProviderInfoWPF.Validate(typeof(C1Chart), this, true);
                }
            }

            // save renderer visual
            _dp = new Grid()
            {
                RowDefinitions =
                {
                    new RowDefinition{ Height = GridLength.Auto},
                    new RowDefinition(),
                    new RowDefinition{ Height = GridLength.Auto },
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition{ Width = GridLength.Auto},
                    new ColumnDefinition(),
                    new ColumnDefinition{ Width = GridLength.Auto }
                }
            };

            // Children forwards inserts and removals to the Grid above, so it can only be assigned
            // once _dp exists.
            Children = new ChartUIElementCollection(this);

            // force data & view instantiation
            this.CoerceValue(DataProperty);
            this.CoerceValue(ViewProperty);
            // When Data.ItemsSource is null the DataContext becomes the items source, so a new
            // context marks the data as changed.
            DataContextChanged += C1Chart_DataContextChanged;

            _litems = new LegendItems();
            _litemsRO = new LegendItemCollection(_litems);
            // Assigned after _litemsRO is set, so OnLegendItemsChanged sees a matching value and
            // does not reassign it.
            LegendItems = _litemsRO;
        }

        /// <summary>
        /// Merges the built-in theme only when no Theme is set, because ActiveTheme then returns
        /// DefaultTheme. It makes the Grid the content, then attaches Data and View as logical
        /// children unless their parent is already this chart. OnViewChanged skips AddLogicalChild
        /// before initialization, which is why this step is here.
        /// </summary>
        protected override void OnInitialized(EventArgs e)
        {
            if (ActiveTheme == DefaultTheme)
                Resources.MergedDictionaries.Add(DefaultTheme);

            Content = _dp;

            base.OnInitialized(e);

            if (View != null && LogicalTreeHelper.GetParent(View) != this)
                AddLogicalChild(View);
            if (Data != null && LogicalTreeHelper.GetParent(Data) != this)
                AddLogicalChild(Data);
        }

        void C1Chart_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            dataChanged = true;
            InvalidateChart();
        }

        /// <summary>
        /// Created on first use. OnDataChanged compares the old data's renderer against the Pie,
        /// Radar and Renderer2D instances held here.
        /// </summary>
        internal Renderers Renderers
        {
            get
            {
                if (_renderers == null)
                {
                    _renderers = new Renderers();
                }
                return _renderers;
            }
        }

        /// <summary>
        /// Only requests a repaint; the rebuild itself happens in OnRender through RebuildChart.
        /// Calls made while an update block is open, or before initialization, do nothing. The
        /// UpdateCount setter issues one invalidation when the count returns to zero.
        /// </summary>
        internal void InvalidateChart()
        {
            if (UpdateCount > 0)
                return;

            if (IsInitialized)
            {
                // affect the visual layer only
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Values at or below zero clamp to 0 and trigger an invalidation, so an extra EndUpdate
        /// just leaves 0 and requests a repaint. Example: two BeginUpdate calls give 2; the first
        /// EndUpdate sets 1 with no repaint, and the second sets 0 and repaints.
        /// </summary>
        internal int UpdateCount
        {
            get { return _updateCount; }
            set
            {
                if (value <= 0)
                {
                    _updateCount = 0;
                    InvalidateChart();
                }
                else
                {
                    _updateCount = value;
                }
            }
        }

        /// <summary>
        /// Suspends chart updates until <see cref="EndUpdate"/> is called.
        /// </summary>
        public void BeginUpdate()
        {
            UpdateCount += 1;
        }

        /// <summary>
        /// Resumes chart updates suspended by <see cref="BeginUpdate"/>.
        /// </summary>
        public void EndUpdate()
        {
            UpdateCount -= 1;
        }
        #endregion

        #region ** object model

        #region property changed handlers

        /// <summary>
        /// Detaches everything tied to the old data: item notifications, the DataChanged
        /// subscription and the logical parent link. The old data's renderer is cleared only when
        /// it is one of the chart's own cached renderers, so a renderer the caller supplied stays
        /// in place. The style generator is then reset so style assignment starts over for the new
        /// data.
        /// </summary>
        private static void OnDataChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            chart.ClearAllINP();
            ChartData oldData = (ChartData)args.OldValue;
            if (oldData != null)
            {
                if (oldData.Renderer == chart.Renderers.Pie ||
                    oldData.Renderer == chart.Renderers.Radar ||
                    oldData.Renderer == chart.Renderers.Renderer2D)
                    oldData.Renderer = null;
                oldData.DataChanged -= chart._data_DataChanged;
                chart.RemoveLogicalChild(oldData);
            }
            ChartData newData = (ChartData)args.NewValue;
            if (newData != null)
                newData.DataChanged += chart._data_DataChanged;
            chart.StyleGenerator.Reset();
            if (newData != null)
                chart.AddLogicalChild(newData);
            if (chart.IsInitialized)
                chart.InvalidateChart();
        }

        /// <summary>
        /// The new view gets its Chart reference even before initialization. AddLogicalChild runs
        /// only after initialization; OnInitialized covers the earlier case.
        /// </summary>
        private static void OnViewChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            ChartView oldView = (ChartView)args.OldValue;
            if (oldView != null)
            {
                chart.RemoveLogicalChild(oldView);
                oldView.Chart = null;
            }
            ChartView newView = (ChartView)args.NewValue;
            if (newView != null)
                newView.Chart = chart;
            if (chart.IsInitialized)
            {
                chart.AddLogicalChild(newView);
                chart.InvalidateChart();
            }
        }

        #endregion

        #region CLR object model

        /// <summary>
        /// Gets or sets the underlying chart data object.
        /// </summary>
        [DefaultValue(null)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChartData Data
        {
            get { return (ChartData)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeData()
        {
            return (Data != null);
        }
        /// <summary>
        /// Sets null as a local value, so CoerceData keeps it null instead of substituting the
        /// default instance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetData()
        {
            Data = null;
        }
        /// <summary>
        /// Resets the chart series and removes any data binding.
        /// </summary>
        public void Reset(bool clearData)
        {
            // Runs inside an update block, so the many resets below cause a single invalidation at
            // EndUpdate. With clearData false, the series data, bindings and style state are kept,
            // and only auto-series, actions, view settings and the per-chart-type options are
            // reset.
            BeginUpdate();
            _autoSeries = false;
            Actions.Clear();
            // 40 is the value declared by the DefaultValue attribute on ActionUpdateDelay.
            ActionUpdateDelay = 40;
            if (Data != null)
            {
                if (clearData)
                {
                    Data.Reset();
                    Bindings = null;
                    StyleGenerator.Reset();
                }
            }
            if (View != null)
            {
                View.ResetInternal();
            }
            BarColumnOptions.Reset(this);
            PieOptions.Reset(this);
            LineAreaOptions.Reset(this);
            PolarRadarOptions.Reset(this);
            EndUpdate();
        }

        private void _data_DataChanged(object sender, EventArgs e)
        {
            // Ignored while RebuildChart runs, because RebuildRenderer itself changes series
            // values and would otherwise request a rebuild from inside a rebuild. When the data
            // has no series left, style assignment is reset.
            if (!rebuilding)
            {
                if (Data != null && Data.Children.Count == 0)
                    StyleGenerator.Reset();
                forceRebuild = true;
                dataChanged = true;
                InvalidateChart();
            }
        }

        /// <summary>
        /// Swaps the view's visual in the Grid. Without a ViewTemplate, the element goes straight
        /// into the centre cell at row 1, column 1. With a template, the previous wrapper is
        /// collapsed, its border values are cleared and it is removed. A fresh wrapper is then
        /// loaded, the element is taken out of any decorator parent, becomes the wrapper's Child,
        /// and the wrapper goes into the centre cell. Exceptions are swallowed.
        /// </summary>
        internal FrameworkElement ViewElement
        {
            get
            {
                return _viewElement;
            }
            set
            {
                try
                {
                    if (_viewElement != value)
                    {
                        // Only the previous element is removed here; the new one is added further
                        // down.
                        if (_viewElement != null && InternalChildren.Contains(_viewElement))
                        {
                            InternalChildren.Remove(_viewElement);
                        }
                        if (View.ViewTemplate != null)
                        {
                            // restore _viewElement properties
                            if(_viewElementFromTemplate != null)
                            {
                                _viewElementFromTemplate.Visibility = Visibility.Collapsed;
                                Border templateBorder = _viewElementFromTemplate as Border;
                                if(templateBorder != null)
                                {
                                    templateBorder.ClearValue(Border.BorderBrushProperty);
                                    templateBorder.ClearValue(Border.BorderThicknessProperty);
                                    templateBorder.ClearValue(Border.PaddingProperty);
                                    templateBorder.ClearValue(Border.BackgroundProperty);
                                    templateBorder.ClearValue(Border.CornerRadiusProperty);
                                }
                                if (InternalChildren.Contains(_viewElementFromTemplate))
                                    InternalChildren.Remove(_viewElementFromTemplate);
                            }
                            
                            // Initialize ViewElement with ViewTemplate.
                            _viewElement = View.ViewTemplate.LoadContent() as FrameworkElement;
                            if (_viewElement != null)
                            {
                                Decorator vedec = _viewElement as Decorator;

                                // A WPF element can have only one logical parent, so it is
                                // detached from its old decorator before it becomes the new
                                // wrapper's Child.
                                if (value.Parent != null)
                                {
                                    // Remove view element from original container.
                                    Decorator parent = value.Parent as Decorator;
                                    if (parent != null)
                                    {
                                        parent.Child = null;
                                    }
                                }
                                if (vedec != null)
                                {
                                    // Add view element to default view template decorator.
                                    vedec.Child = value;
                                    Grid.SetColumn(vedec, 1);
                                    Grid.SetRow(vedec, 1);
                                }

                                // Add default view template decorator to Panel.
                                if (!InternalChildren.Contains(_viewElement))
                                    InternalChildren.Insert(0, ViewElement);
                            }

                            // Until here _viewElement held the wrapper, which is why the
                            // ViewElement getter returned the wrapper for the Insert above. From
                            // now on the wrapper is tracked separately and _viewElement holds the
                            // element itself.
                            _viewElementFromTemplate = _viewElement;
                            _viewElement = value;
                        }
                        else
                        {
                            // Without a template, the element itself occupies the centre cell.
                            _viewElement = value;
                            if (_viewElement != null)
                            {
                                if (!InternalChildren.Contains(_viewElement))
                                    InternalChildren.Insert(0, _viewElement);
                                Grid.SetColumn(_viewElement, 1);
                                Grid.SetRow(_viewElement, 1);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // ignore exceptions here.
                }
            }
        }

        /// <summary>
        /// Gets or sets the view to be rendered on the chart surface.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChartView View
        {
            get { return (ChartView)GetValue(ViewProperty); }
            set { SetValue(ViewProperty, value); }
        }

        /// <summary>
        /// Finds a plot element by name.
        /// </summary>
        /// <param name="name">Name of the plot element.</param>
        /// <returns>An object with the specified <paramref name="name"/>.</returns>
        public object FindPlotElement(string name)
        {
            // Resolves the name in the namescope of the current view element. ViewElement is
            // assigned during RebuildChart, so this needs a view that has been rebuilt at least
            // once.
            return ViewElement.FindName(name);
        }
        #endregion

        #region legend

        internal LegendItems LegendItemsInternal
        {
            get { return _litems; }
        }

        /// <summary>
        /// Gets a read-only collection containing all of the legend items in this chart.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LegendItemCollection LegendItems
        {
            get { return (LegendItemCollection)GetValue(LegendItemsProperty); }
            private set { SetValue(LegendItemsProperty, value); }
        }

        /// <summary>
        /// LegendItemsProperty is public, so SetValue can still change the property from outside;
        /// this callback puts the chart's own read-only collection back whenever another value
        /// arrives.
        /// </summary>
        private static void OnLegendItemsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            var chart = (C1Chart)obj;
            if (args.NewValue != chart._litemsRO)
                chart.LegendItems = chart._litemsRO;
        }
        #endregion

        #region styles

        /// <summary>
        /// Passed to the style generator as CustomBrushConverter. When GradientMethod is Radial, or
        /// Auto with a chart type whose name starts with "Pie", a LinearGradientBrush becomes a
        /// RadialGradientBrush built from copies of its stops. Any other brush type, or the None
        /// method, comes back unchanged. Example: Auto with ChartType Column returns the input;
        /// Auto with a Pie type converts it.
        /// </summary>
        private Brush BrushConverter(Brush brush)
        {
            if (this.GradientMethod == GradientMethod.None)
            {
                return brush;
            }
            
            // && binds tighter than ||, so this reads (Pie type and Auto) or Radial.
            bool convert =
                ChartType.ToString().StartsWith("Pie") && GradientMethod == GradientMethod.Auto ||
                GradientMethod == GradientMethod.Radial;
            if (convert)
            {
                LinearGradientBrush lbrush = brush as LinearGradientBrush;
                if (lbrush != null && lbrush.GradientStops != null)
                {
                    GradientStopCollection stops = new GradientStopCollection();
                    for (int j = 0; j < lbrush.GradientStops.Count; ++j)
                    {
                        stops.Add(new GradientStop { Color = lbrush.GradientStops[j].Color, Offset = lbrush.GradientStops[j].Offset }); 
                    }

                    RadialGradientBrush rbrush = new RadialGradientBrush(stops);
                    brush = rbrush;
                }
            }
            return brush;
        }

        /// <summary>
        /// Created on first use and wired to BrushConverter. Palette, CustomPalette, Reset and data
        /// changes all act on this one instance, and RebuildChart hands it to the renderer.
        /// </summary>
        private StyleGenerator StyleGenerator
        {
            get
            {
                if (_stgen == null)
                {
                    _stgen = new StyleGenerator();
                    _stgen.CustomBrushConverter = BrushConverter;
                }
                return _stgen;
            }
        }

        /// <summary>
        /// Gets or sets the color scheme to be used for new series.
        /// </summary>
        [DefaultValue(ColorGeneration.Default)]
        [Category("Appearance")]
        public ColorGeneration Palette
        {
            get { return StyleGenerator.Palette; }
            set
            {
                // Sets forceRebuild but not dataChanged, so RebuildChart refreshes styles, legend
                // and view without rebinding the items.
                StyleGenerator.Palette = value;
                forceRebuild = true;
                InvalidateChart();
            }
        }
        #endregion

        #region chart types

        /// <summary>
        /// Gets or sets the type of this chart.
        /// </summary>
        [TypeConverter(typeof(ChartTypeConverter))]
        [Category("Appearance")]
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }
        private static void OnChartTypeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            C1Chart chart = (C1Chart)obj;
            ChartType newValue = (ChartType)args.NewValue;
            chart.ApplyChartType(newValue);
        }
        internal void ApplyChartType(ChartType chartType)
        {
            ApplyChartType(chartType.ToString());
        }
        /// <summary>
        /// Looks up the subtype by the enum value's name; a name with no registered subtype leaves
        /// the chart unchanged.
        /// </summary>
        private void ApplyChartType(string type)
        {
            if (!string.IsNullOrEmpty(type))
            {
                ChartSubtype cst = ChartTypes.GetSubtype(type);
                if (cst != null)
                {
                    cst.Apply(this);
                }
            }
        }
        #endregion

        #region data binding

        /// <summary>
        /// Each subscription is recorded in _inps so ClearAllINP can undo it. An object subscribed
        /// twice is recorded twice, and both handlers are removed.
        /// </summary>
        private void AddINP(INotifyPropertyChanged inp)
        {
            inp.PropertyChanged += inp_PropertyChanged;
            _inps.Add(inp);
        }

        private List<INotifyPropertyChanged> _inps = new List<INotifyPropertyChanged>();

        /// <summary>
        /// Runs at the start of each rebind, when Data is replaced and on Dispose, so subscriptions
        /// from an earlier rebind do not accumulate.
        /// </summary>
        private void ClearAllINP()
        {
            int count = _inps.Count;
            if (count > 0)
            {
                for (int i = 0; i < count; ++i)
                {
                    _inps[i].PropertyChanged -= inp_PropertyChanged;
                }
                _inps.Clear();
            }
        }

        /// <summary>
        /// Pulls item values into the series and hands every series to the renderer. The source is
        /// Data.ItemsSource, or the chart's DataContext when that is an IEnumerable. Only series
        /// that declare MemberPaths and have no ItemsSource of their own are filled from the shared
        /// source. Each of their non-null bindings gets its own list, all lists are filled in one
        /// pass over the items, and the arrays go back to the series in the same dictionary order.
        /// </summary>
        private void RebuildRenderer(IRenderer renderer)
        {
            IEnumerable data = Data.ItemsSource;

            // clear INP list
            ClearAllINP();

            if (data == null)
                data = DataContext as IEnumerable;
            if (data != null)
            {
                // auto create series
                DataBindingHelper.AutoCreateSeries(this, data);
                List<object> names = null;

                BindingBase nameBinding = Data.ItemNameBinding;
                // Item names come from Data.ItemNameBinding, falling back to
                // Bindings.ItemNameBinding. They are collected only when Data.ItemNames has not
                // been set explicitly.
                if (nameBinding == null && Bindings != null)
                    nameBinding = Bindings.ItemNameBinding;
                if (nameBinding != null && Data.ItemNames == null)
                    names = new List<object>();

                // collect all bound series
                int count = Data.Children.Count;
                var childbindings = new Dictionary<IDataSeriesInfo, BindingBase[]>();
                // Counts every binding slot, including null ones, so some lists may stay empty.
                // Both loops below skip null bindings in the same way, so positions line up.
                // Example: two series with bindings [x, y] and [y] give 3 lists, filled at indices
                // 0, 1 and 2.
                int valuesCount = 0;
                for (int i = 0; i < count; ++i)
                {
                    IDataSeriesInfo series = Data.Children[i];
                    var binds = series.MemberPaths;
                    if (binds != null && Data.Children[i].ItemsSource == null)
                    {
                        childbindings.Add(series, binds);
                        valuesCount += binds.Length;
                    }
                }

                // enumerate data
                System.Collections.IEnumerator enu = data.GetEnumerator();
                DataUtils.TryReset(enu);
                List<object>[] values = new List<object>[valuesCount];
                for (int i = 0; i < values.Length; ++i)
                    values[i] = new List<object>();

                // use a binding proxy to evaluate the bindings for each item
                DataBindingProxy proxy = new DataBindingProxy();
                int valueIndex;
                while (enu.MoveNext())
                {
                    object item = enu.Current;
                    valueIndex = 0;
                    // One proxy serves all items. Its DataContext points at each item in turn so
                    // the bindings evaluate against it, and it is cleared afterwards so the proxy
                    // no longer refers to the item.
                    proxy.DataContext = item;

                    // item name
                    if (names != null)
                    {
                        names.Add(proxy.GetValue(nameBinding));
                    }

                    // update series
                    foreach (var kp in childbindings)
                    {
                        var binds = kp.Value;
                        for (int i = 0; i < binds.Length; ++i)
                        {
                            if(binds[i] != null)
                                values[valueIndex++].Add(proxy.GetValue(binds[i]));
                        }
                    }
                    // clear data context from proxy
                    proxy.DataContext = null;

                    // INP
                    if (item is INotifyPropertyChanged)
                    {
                        // Later property edits on this item reach _data_DataChanged through
                        // inp_PropertyChanged and request a rebuild.
                        AddINP((INotifyPropertyChanged)item);
                    }
                }

                // update data series
                valueIndex = 0;
                // Walks childbindings in the same order as the fill loop, so valueIndex maps back
                // to the same lists. i is the binding's position within its series and is passed
                // to SetResolvedValues with the values array.
                foreach (var kp in childbindings)
                {
                    var binds = kp.Value;
                    for (int i = 0; i < binds.Length; ++i)
                    {
                        if(binds[i] != null)
                            kp.Key.SetResolvedValues(i, values[valueIndex++].ToArray());
                    }
                }

                // item names
                if (names != null && names.Count > 0)
                    Data.ItemNamesInternal = names.ToArray();
            }

            // Applied whether or not an items source was found.
            Data.Aggregate = this.Aggregate;

            // force rebind series pointing to Data (if any)
            for (int i = 0; i < Data.Children.Count; i++)
            {
                DataSeries ds = Data.Children[i];

                bool resetNotify = false;
                // A series whose ItemsSource is bound but which has no DataContext of its own
                // briefly gets the data object's context so its binding can resolve. The notify
                // flag is off while the context changes, and the context is removed again after
                // PerformBinding.
                if(ds.GetBindingExpression(DataSeries.ItemsSourceProperty) != null && 
                    ds.DataContext == null && Data.DataContext != null)
                {
                    ds.notify = false;
                    ds.DataContext = Data.DataContext;
                    ds.notify = true;
                    ds.InvalidateProperty(DataSeries.ItemsSourceProperty);
                    resetNotify = true;
                }

                if (ds.ItemsSource != null)
                {
                    ds.PerformBinding(AddINP);
                }
                
                if (resetNotify)
                {
                    ds.notify = false;
                    ds.DataContext = null;
                    ds.notify = true;
                }
                // Every series reaches the renderer, whether or not it was bound.
                renderer.AddSeries(ds);
            }
        }
        #endregion
        #region Children

        /// <summary>
        /// Gets a collection of <see cref="UIElement"/> child elements of the <see cref="C1Chart"/> control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Browsable(false)]
        public Collection<UIElement> Children
        {
            get { return (Collection<UIElement>)GetValue(ChildrenProperty); }
            private set { SetValue(ChildrenProperty, value); }
        }
        #endregion

        #endregion

        #region ** Extended part private

        /// <summary>
        /// Returns the internal Grid for any value, so setting Content from outside never replaces
        /// the chart's layout root.
        /// </summary>
        private static object OnContentCoerce(DependencyObject d, object value)
        {
            var c1chart = (C1Chart)d;
            return c1chart._dp;
        }

        #endregion

    }
}
