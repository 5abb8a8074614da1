/*
 * Registers the chart's dependency properties and keyboard scroll commands, and holds the layout
 * and render path that turns dirty flags into a rebuilt chart. Arrow keys are bound to commands
 * that move an axis Value in steps of Change times Scale. Those commands are enabled only when the
 * axis Scale is below 1 and Value can still move in that direction. ArrangeOverride puts the Grid,
 * the view element and its template wrapper back if they were lost, and gives each axis its Chart
 * reference. OnRender then calls RebuildChart, which picks a renderer, rebinds data when
 * dataChanged is set and rebuilds the view when forceRebuild is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace C1.WPF.C1Chart
{

    partial class C1Chart
    {
        /// <summary>
        /// Null is an allowed third state for AutoGenerateSeries; Reset sets it back to false.
        /// </summary>
        private bool? _autoSeries = false;
        private ChartBindings _bindings;

        #region Dependency Properties

        /// <summary>
        /// Identifies the ChartType dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            Utils.RegisterProperty("ChartType", typeof(ChartType), typeof(C1Chart), new PropertyChangedCallback(OnChartTypeChanged), ChartType.Column);

        /// <summary>
        /// Identifies the Data dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(ChartData), typeof(C1Chart),
                new PropertyMetadata(null, OnDataChanged, CoerceData));

        /// <summary>
        /// Identifies the View dependency property.
        /// </summary>
        public static readonly DependencyProperty ViewProperty =
            DependencyProperty.Register("View", typeof(ChartView), typeof(C1Chart), new PropertyMetadata(null, OnViewChanged, CoerceView));

        /// <summary>
        /// Identifies the <see cref="Children"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChildrenProperty = DependencyProperty.Register(
          "Children",
          typeof(Collection<UIElement>),
          typeof(C1Chart));

        /// <summary>
        /// Command for scrolling.
        /// </summary>
        public static readonly RoutedCommand ScrollLeftCommand = new RoutedCommand("ScrollLeft", typeof(C1Chart));
        public static readonly RoutedCommand ScrollRightCommand = new RoutedCommand("ScrollRight", typeof(C1Chart));
        public static readonly RoutedCommand ScrollUpCommand = new RoutedCommand("ScrollUp", typeof(C1Chart));
        public static readonly RoutedCommand ScrollDownCommand = new RoutedCommand("ScrollDown", typeof(C1Chart));
        public static readonly RoutedCommand ScrollToLeftEndCommand = new RoutedCommand("ScrollToLeftEnd", typeof(C1Chart));
        public static readonly RoutedCommand ScrollToRightEndCommand = new RoutedCommand("ScrollToRightEnd", typeof(C1Chart));
        public static readonly RoutedCommand ScrollToBottomCommand = new RoutedCommand("ScrollToBottom", typeof(C1Chart));
        public static readonly RoutedCommand ScrollToTopCommand = new RoutedCommand("ScrollToTop", typeof(C1Chart));

        /// <summary>
        /// Identifies the <see cref="Theme"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.Register("Theme", typeof(object), typeof(C1Chart),
                 new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, OnThemeChanged));

        /// <summary>
        /// Identifies the CustomPalette dependency property.
        /// </summary>
        public static readonly DependencyProperty CustomPaletteProperty =
            DependencyProperty.Register("CustomPalette", typeof(IEnumerable), typeof(C1Chart), new PropertyMetadata(null, OnCustomPaletteChanged));

        /// <summary>
        /// Identifies the Aggregate dependency property.
        /// </summary>
        public static readonly DependencyProperty AggregateProperty =
            DependencyProperty.Register("Aggregate", typeof(Aggregate), typeof(C1Chart), new PropertyMetadata(Aggregate.None, OnAggregateChanged));

        /// <summary>
        /// Overrides default style key.
        /// </summary>
        static C1Chart()
        {
            // Class-level bindings apply to every chart instance. The four arrow keys map to
            // single-step scrolls, while the four to-end commands have no key gesture and must be
            // invoked explicitly.
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollLeftCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassInputBinding(typeof(C1Chart), new InputBinding(ScrollLeftCommand, new KeyGesture(Key.Left)));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollRightCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassInputBinding(typeof(C1Chart), new InputBinding(ScrollRightCommand, new KeyGesture(Key.Right)));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollDownCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassInputBinding(typeof(C1Chart), new InputBinding(ScrollDownCommand, new KeyGesture(Key.Down)));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollUpCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassInputBinding(typeof(C1Chart), new InputBinding(ScrollUpCommand, new KeyGesture(Key.Up)));

            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollToLeftEndCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollToRightEndCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollToBottomCommand, OnScrollCommand, OnQueryScrollCommand));
            CommandManager.RegisterClassCommandBinding(typeof(C1Chart), new CommandBinding(ScrollToTopCommand, OnScrollCommand, OnQueryScrollCommand));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Chart), new FrameworkPropertyMetadata(typeof(C1Chart)));
            // Explicitly set FlowDirection to LeftToRight in templates in C1Chart style.
            DependencyProperty FlowDirectionProperty  =
                DependencyProperty.Register("FlowDirection", typeof(FlowDirection), typeof(C1Chart), new PropertyMetadata(FlowDirection.LeftToRight));

            // Makes Content coerce to the internal Grid through OnContentCoerce; the change
            // callback does nothing.
            ContentControl.ContentProperty.OverrideMetadata(typeof(C1Chart), new FrameworkPropertyMetadata(null, OnContentChanged, OnContentCoerce));
        }

        /// <summary>
        /// Gets or sets a <see cref="T:System.Windows.FlowDirection"/> value that is always LeftToRight.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public FlowDirection FlowDirection
        {
            // Hides the inherited FlowDirection with a property that always reports LeftToRight
            // and discards assignments. Code that holds a FrameworkElement reference still reaches
            // the inherited property.
            get
            {
                return FlowDirection.LeftToRight;
            }
            set { }
        }
        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #region Command Handlers

        /// <summary>
        /// Treats the axis Value as a position from 0 to 1. Single steps add or subtract Change
        /// times Scale, and the end commands jump straight to 0 or 1. Example: with Change 0.1 and
        /// Scale 0.5, each key press moves Value by 0.05. Left and Right act on the X axis; Up and
        /// Down act on the Y axis.
        /// </summary>
        private static void OnScrollCommand(object target, ExecutedRoutedEventArgs args)
        {
            var c = (C1Chart)target;
            var ax = c.View.AxisX;
            var ay = c.View.AxisY;

            if (args.Command == ScrollLeftCommand)
            {
                ax.Value -= ax.Change * ax.Scale;
            }
            else
                if (args.Command == ScrollRightCommand)
                {
                    ax.Value += ax.Change * ax.Scale;
                }
                else
                    if (args.Command == ScrollDownCommand)
                    {
                        ay.Value -= ay.Change * ay.Scale;
                    }
                    else
                        if (args.Command == ScrollUpCommand)
                        {
                            ay.Value += ay.Change * ay.Scale;
                        }
                        else
                            if (args.Command == ScrollToLeftEndCommand)
                            {
                                ax.Value = 0;
                            }
                            else
                                if (args.Command == ScrollToRightEndCommand)
                                {
                                    ax.Value = 1;
                                }
                                else
                                    if (args.Command == ScrollToBottomCommand)
                                    {
                                        ay.Value = 0;
                                    }
                                    else
                                        if (args.Command == ScrollToTopCommand)
                                        {
                                            ay.Value = 1;
                                        }
        }
        /// <summary>
        /// CanExecute is false when there is no view or renderer. Otherwise a direction is allowed
        /// only while the axis is zoomed, meaning Scale is below 1, and Value has not reached that
        /// end; for example, Left needs Value above 0.
        /// </summary>
        private static void OnQueryScrollCommand(object target, CanExecuteRoutedEventArgs args)
        {
            var c = (C1Chart)target;
            if (c.View == null || c.View.Renderer == null)
            {
                args.CanExecute = false;
                return;
            }
            var rnd = (BaseRenderer)((IRenderer)c.View.Renderer);
            if (rnd.AxisView == AxisView.Cartseian)
            {
                args.CanExecute = false;
                return;
            }

            var ax = c.View.AxisX;
            var ay = c.View.AxisY;

            if (args.Command == ScrollLeftCommand || args.Command == ScrollToLeftEndCommand)
            {
                args.CanExecute = (ax.Scale < 1 && ax.Value > 0);
            }
            else
                if (args.Command == ScrollRightCommand || args.Command == ScrollToRightEndCommand)
                {
                    args.CanExecute = (ax.Scale < 1 && ax.Value < 1);
                }
                else
                    if (args.Command == ScrollDownCommand || args.Command == ScrollToBottomCommand)
                    {
                        args.CanExecute = (ay.Scale < 1 && ay.Value > 0);
                    }
                    else
                        if (args.Command == ScrollUpCommand || args.Command == ScrollToTopCommand)
                        {
                            args.CanExecute = (ay.Scale < 1 && ay.Value < 1);
                        }
        }
        #endregion

        /// <summary>
        /// Called to remeasure a control.
        /// </summary>
        /// <param name="arrangeSize">The size computed during the measure pass.</param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // Content is set back to the internal Grid if something replaced it.
            if (Content != _dp)
                Content = _dp;
            // Repairs the tree if the view element or its template wrapper was removed from the
            // Grid. With a wrapper, the element is made its Child again and the wrapper is
            // reinserted at index 0; without one, the element itself is reinserted.
            if (ViewElement != null)
            {
                // Reset Panel._dp if _viewElementFromTemplate has been lost.
                if (_viewElementFromTemplate != null)
                {
                        Decorator deco = _viewElementFromTemplate as Decorator;
                        if (deco != null)
                        {
                            if (deco.Child != ViewElement)
                            {
                                deco.Child = ViewElement;
                            }
                            if (!InternalChildren.Contains(deco))
                            {
                                try
                                {
                                    InternalChildren.Insert(0, deco);
                                }
                                catch
                                {
                                    // Ignore exception when Panel children has been rebuilt.
                                }
                            }
                        }
                }
                else if (!InternalChildren.Contains(ViewElement))  // Check view.
                {
                    InternalChildren.Insert(0, ViewElement);
                }
            }
            if (this.View != null)
            {

                // Every axis, plus AxisZ, which is handled separately, gets its Chart reference
                // before arrange.
                foreach (Axis ax in this.View.Axes)
                {
                    UpdateAxis(ax);
                }
                UpdateAxis(this.View.AxisZ);
            }

            return base.ArrangeOverride(arrangeSize);
        }

        /// <summary>
        /// Only brushes that are currently null are invalidated, so explicitly set Foreground and
        /// grid strokes are left alone.
        /// </summary>
        private void UpdateAxis(Axis ax)
        {
            ax.Chart = this;

            if (ax.Foreground == null)
                ax.InvalidateProperty(Axis.ForegroundProperty);
            if (ax.MajorGridStroke == null)
                ax.InvalidateProperty(Axis.MajorGridStrokeProperty);
            if (ax.MinorGridStroke == null)
                ax.InvalidateProperty(Axis.MinorGridStrokeProperty);
        }

        /// <summary>
        /// Runs on every render pass. It first makes sure Data has a renderer: the ChartType's
        /// subtype may supply one, otherwise a Renderer2D is created. A dirty renderer or a pending
        /// data change turns this into a full rebuild. Under forceRebuild, data is rebound only if
        /// dataChanged is set; then item names, legend and styles are refreshed and the view is
        /// rebuilt at the chart's Width and Height. rebuilding stays true throughout, so
        /// _data_DataChanged ignores changes the rebuild itself causes.
        /// </summary>
        private void RebuildChart()
        {
            rebuilding = true;
            ChartData data = Data;

            // initialize rendering engine if not set
            if (data != null)
            {
                IRenderer renderer = data.Renderer;
                if (renderer == null)
                {
                    ApplyChartType(ChartType);
                    renderer = data.Renderer;
                    if (renderer == null)
                    {
                        data.Renderer = renderer = new Renderer2D();
                    }
                }
                var brnd = renderer as BaseRenderer;
                if (brnd != null)
                {
                    brnd.StyleGen = StyleGenerator;
                    brnd.ChartType = ChartType;
                }

                renderer.Visual = this;
                if (renderer.Dirty || dataChanged)
                    forceRebuild = true;
            }

            // force rebuild
            if (forceRebuild)
            {
                forceRebuild = false;

                // rebuild renderer
                if (data != null)
                {
                    IRenderer renderer = data.Renderer;
                    if (renderer != null)
                    {
                        // set renderer up
                        if (View != null)
                            View.Renderer = renderer;

                        // rebuild renderer if dirty or forced
                        if (dataChanged)
                        {
                            dataChanged = false;
                            renderer.Dirty = false;
                            renderer.Clear();
                            RebuildRenderer(renderer);
                        }

                        // rebind renderer to items
                        if (renderer is BaseRenderer)
                        {
                            var br = (BaseRenderer)renderer;
                            var itemNames = Data.ItemNamesInternal;
                            // With aggregation on, duplicate item names collapse into one entry in
                            // first-seen order. Example: names A, B, A give A, B.
                            if (Data.Aggregate != Aggregate.None &&
                                itemNames != null)
                            {
                                var list = new List<object>();
                                foreach (var n in itemNames)
                                {
                                    if (!list.Contains(n))
                                        list.Add(n);
                                }
                                br.ItemNames = list.ToArray();
                            }
                            else
                            {
                                br.ItemNames = Data.ItemNamesInternal;
                            }
                            br.UpdateLegend(LegendItemsInternal);
                            br.Styles = Data.Styles;
                        }

                    }
                }

                if (View != null)
                {
                    // The ViewElement setter places the view's visual in the Grid. Width and
                    // Height are copied as they are, so an unset size passes NaN.
                    ViewElement = View.ViewElement;

                    // propagate size to view element
                    ViewElement.Width = Width;
                    ViewElement.Height = Height;

                    // rebuild view
                    View.Rebuild(Width, Height);
                }
            }
            rebuilding = false;
        }

        /// <summary>
        /// Provides the behavior for drawing.
        /// </summary>
        /// <param name="dc">A <see cref="DrawingContext" />, which you use for drawing.</param>
        protected override void OnRender(System.Windows.Media.DrawingContext dc)
        {
            // The legend gets the theme's Legend style only when it has none. The chart is then
            // rebuilt before base rendering, so all rebuild work happens on the repaint that
            // InvalidateChart requests.
            if ((_legend != null) && (_legend.Style == null))
            {
                _legend.Style = ActiveTheme["Legend"] as Style;
            }
            RebuildChart();
            base.OnRender(dc);
        }

        /// <summary>
        /// Provides information about the C1Chart license.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public void ShowAboutBox()
        {
            Util.Licensing.ProviderInfo.ShowAboutBox(this);
        }

    }
}
