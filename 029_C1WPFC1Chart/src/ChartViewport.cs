/*
 * Builds and displays a 3D chart scene and keeps 2D overlays in step with it. Rebuild only marks
 * the scene dirty. RebuildPort then runs RebuildCore, which finds the owning chart, re-adds the
 * lights, turns the renderer's output into geometry, labels and series elements, and adds the axis
 * visual. LayoutView projects the scene through the camera and the shared scale/rotate/translate
 * group `_tg`, which the trackball drives, fits the projected bounds into the available size
 * through RenderTransform, and repositions labels. Mouse moves on the host canvas hit-test the 3D
 * models, map a hit back to its element through `_cache`, and show that element as a small hover
 * square on the canvas.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.ComponentModel;
using Media3D = System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// Viewport3D that is also child 0 of its own lazily created canvas; the scene lives in Model
    /// and the labels, series and hover elements live on the canvas.
    /// </summary>
    internal class ChartViewport : Viewport3D
    {
        #region privates
        /// <summary>
        /// Backing field for Model, created on first access. It is the content of `_mv3` and holds
        /// the light group plus every generated geometry model.
        /// </summary>
        private Model3DGroup _modelgroup;
        /// <summary>
        /// Holds the light group. InitLights fills it with an ambient light and a directional light
        /// only when it has no children, so lights set by the user are kept.
        /// </summary>
        public static readonly DependencyProperty LightsProperty = DependencyProperty.Register("Lights", typeof(Model3DGroup), typeof(ChartViewport));

        /// <summary>
        /// Returns the same group on every call and creates it on first use, so InitLights can add
        /// to it even from the constructor.
        /// </summary>
        internal Model3DGroup Model
        {
            get
            {
                if (_modelgroup == null)
                {
                    _modelgroup = new Model3DGroup();
                }
                return _modelgroup;
            }
        }

        /// <summary>
        /// Children are kept in a fixed order: [0] scale from Perspective, [1] rotate, [2]
        /// translate, and an optional [3] for Transform. Perspective, LayoutView and the Transform
        /// setter index these positions directly, so the order must not change.
        /// </summary>
        private Transform3DGroup _tg;
        private View _view;
        /// <summary>
        /// Axis visual from View.BuildVisual. It shares `_tg`, so the axes rotate with the data,
        /// and it stays null until the first AddView.
        /// </summary>
        private ModelVisual3D _mview;
        /// <summary>
        /// Visual whose content is Model. It is created once and re-added to Children on each
        /// rebuild.
        /// </summary>
        internal ModelVisual3D _mv3;
        private MyCanvas _canvas;

        /// <summary>
        /// On first access this creates the canvas, links it back to this viewport, and places the
        /// viewport at (0,0) as child 0. CreateDataObjects later removes every canvas child from
        /// index 1 on, so it relies on that position. The transparent background lets the canvas
        /// receive mouse moves over empty areas. PreviewMouseMove drives hover hit testing.
        /// </summary>
        internal MyCanvas Canvas
        {
            get
            {
                if (_canvas == null)
                {
                    _canvas = new MyCanvas();
                    _canvas._vp = this;
                    _canvas.SizeChanged += _canvas_SizeChanged;
                    System.Windows.Controls.Canvas.SetLeft(this, 0);
                    System.Windows.Controls.Canvas.SetTop(this, 0);
                    _canvas.Children.Add(this);
                    _canvas.Background = new SolidColorBrush(Colors.Transparent);
                    _canvas.PreviewMouseMove += new MouseEventHandler(OnPreviewMouseMove);
                }
                return _canvas;
            }
        }

        /// <summary>
        /// Keeps the viewport exactly as large as the canvas, so LayoutView fits the scene into the
        /// whole canvas area.
        /// </summary>
        private void _canvas_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            Width = _canvas.ActualWidth;
            Height = _canvas.ActualHeight;
        }

        internal View View
        {
            get
            {
                return _view;
            }
        }

        /// <summary>
        /// Forwards mouse input to rotation. It is enslaved to this viewport only outside design
        /// mode.
        /// </summary>
        private Trackball _trackball;
        /// <summary>
        /// True in the designer. In that case the trackball stays disabled and mouse hover handling
        /// returns at once.
        /// </summary>
        private bool _design;
        /// <summary>
        /// Set when a parent arrives before the chart's rotate action can be reached. OnRender
        /// checks it and retries the attachment.
        /// </summary>
        private bool _needUpdateTrackball;

        /// <summary>
        /// 2D rectangle, in viewport coordinates, that the projected scene box covers. LayoutView
        /// computes it and uses it to fit the scene to the available size.
        /// </summary>
        internal Rect _bounds = new Rect();
        private bool _needRebuild;
        private AxisView _axisView;
        /// <summary>
        /// Perspective value, kept in the range 5..80. It is divided by the camera's field of view
        /// to give the uniform scale in `_tg` slot 0.
        /// </summary>
        private double _perspective = 45;
        /// <summary>
        /// The current renderer as a base 3D renderer and as a pie renderer. Each is null when the
        /// renderer is not of that type, and the two together decide how labels are created and
        /// arranged.
        /// </summary>
        private BaseRenderer3D _r3d;
        private PieRenderer3D _pr3d;
        /// <summary>
        /// Render size used by the last rebuild. It starts as Size.Empty, whose infinite dimensions
        /// never equal a real RenderSize, so the first RebuildPort always rebuilds.
        /// </summary>
        private Size _rsz = Size.Empty;

        /// <summary>
        /// Maps each generated geometry model to the element that owns it. HTResult uses it to turn
        /// a mesh hit into an element, and ArrangeLabels uses it to place element labels.
        /// </summary>
        private Dictionary<GeometryModel3D, FrameworkElement3D> _cache = new Dictionary<GeometryModel3D, FrameworkElement3D>();
        /// <summary>
        /// Per-series lookup from data index to element, filled in CreateDataObjects and read by
        /// GetObject.
        /// </summary>
        private Dictionary<IDataSeriesInfo, SeriesCache> _scache = new Dictionary<IDataSeriesInfo, SeriesCache>();
        /// <summary>
        /// Optional extra transform that occupies slot 3 of `_tg` when it is set.
        /// </summary>
        private Transform3D _transform;
        /// <summary>
        /// Model-to-2D transform: the viewport transform with only the scale·rotate·translate part
        /// of `_tg` prepended. The pie-label code in CreateDataObjects uses it.
        /// </summary>
        internal Matrix3D _sm = Matrix3D.Identity;
        /// <summary>
        /// Same as `_sm`, but with the whole `_mv3` transform prepended, including any extra
        /// Transform. ArrangeLabels projects label positions with it.
        /// </summary>
        internal Matrix3D _sm0 = Matrix3D.Identity;
        /// <summary>
        /// `_scale` is the fit factor chosen in LayoutView. `_kscale` divides the axis
        /// pixel-to-coordinate factor computed there.
        /// </summary>
        private double _scale = 2;
        private double _kscale = 2;

        /// <summary>
        /// Axis proportions supplied by the user. A zero in any component means the renderer's own
        /// ratio is used instead.
        /// </summary>
        private Media3D.Size3D _ratio = new Media3D.Size3D(0, 0, 0);
        #endregion privates

        /// <summary>
        /// Offsets that center the fitted scene horizontally (`_left`) or vertically (`_top`),
        /// computed in LayoutView.
        /// </summary>
        double _left;
        double _top;

        /// <summary>
        /// Sets up the view, the camera and the default lights. The trackball is only enslaved
        /// here; it attaches to a parent element later, in OnVisualParentChanged.
        /// </summary>
        public ChartViewport(ChartView cview)
        {
            _view = new View(cview);

            ClipToBounds = false;
            FlowDirection = System.Windows.FlowDirection.LeftToRight;

            InitCamera();
            InitLights();
            if (cview != null)
            {
                _design = DesignerProperties.GetIsInDesignMode(cview);
            }
            _trackball = new Trackball();
            if (!_design)
            {
                _trackball.Slaves.Add(this);
                _trackball.Enabled = true;
            }
        }

        /// <summary>
        /// Drops the old trackball and builds a fresh one, re-attaching it to the current parent
        /// when the chart's rotate action can be reached. Setting `_tg` to null makes the next
        /// RebuildCore build a new transform group with the perspective scale, which discards the
        /// current rotation. The camera goes back to its initial position.
        /// </summary>
        public void Reset()
        {
            _trackball.Detach(VisualParent as FrameworkElement);
            _trackball = new Trackball();
            if (View != null && View.ChartView != null && View.ChartView.Chart != null)
            {
                _trackball.Attach(VisualParent as FrameworkElement, View.ChartView.Chart.Actions.GetRotate3DAction());
            }
            if (!_design)
            {
                _trackball.Slaves.Add(this);
                _trackball.Enabled = true;
            }
            _tg = null;
            InitCamera();
            Children.Clear();
            Model.Children.Clear();
            // The owning chart is the logical parent or, once hosted in the canvas, the chart of
            // the view; the forced rebuild is what repopulates the cleared children.
            var ch = Parent as C1Chart;
            if (ch == null && View != null && View.ChartView != null)
            {
                ch = View.ChartView.Chart;
            }
            if (ch != null)
            {
                ch.forceRebuild = true;
                ch.InvalidateVisual();
            }
        }

        /// <summary>
        /// Moves the trackball's input hookup from the old parent to the new one. If the chart is
        /// not reachable yet, the attachment is deferred to OnRender through
        /// `_needUpdateTrackball`.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            if (oldParent != null && oldParent is FrameworkElement)
            {
                _trackball.Detach((FrameworkElement)oldParent);
            }
            if (Parent != null && Parent is FrameworkElement)
            {
                if (View != null && View.ChartView != null && View.ChartView.Chart != null)
                {
                    _trackball.Attach(VisualParent as FrameworkElement, View.ChartView.Chart.Actions.GetRotate3DAction());
                }
                else
                {
                    _needUpdateTrackball = true;
                }
            }
        }

        /// <summary>
        /// Detaches before attaching, so the trackball is never hooked to the same parent twice.
        /// </summary>
        internal void UpdateTrackball()
        {
            FrameworkElement f = VisualParent as FrameworkElement;
            if (f != null)
            {
                _trackball.Detach(f);
                if (View != null && View.ChartView != null && View.ChartView.Chart != null)
                {
                    _trackball.Attach(f, View.ChartView.Chart.Actions.GetRotate3DAction());
                }
            }
        }

        /// <summary>
        /// Places the camera at (-10,10,10) looking along (5,-5,-5), which points back at the
        /// origin, with a 45 degree field of view. LayoutView later moves the camera along this
        /// same ray.
        /// </summary>
        private void InitCamera()
        {
            var pc = new PerspectiveCamera();
            pc.Position = new Point3D(-10, 10, 10);
            pc.LookDirection = new Vector3D(5, -5, -5);
            pc.FieldOfView = 45;

            Camera = pc;
        }

        /// <summary>
        /// The setter clamps the value and updates only the scale in `_tg` slot 0. The camera's
        /// field of view is left unchanged. For example, setting 100 stores 80, which with a 45
        /// degree field of view gives a scale of about 1.78; setting 2 stores 5, which gives about
        /// 0.11. If `_tg` does not exist yet, the value takes effect when RebuildCore creates the
        /// group.
        /// </summary>
        internal double Perspective
        {
            get
            {
                return _perspective;
            }
            set
            {
                if (_perspective != value)
                {
                    _perspective = value;
                    if (_perspective < 5)
                    {
                        _perspective = 5;
                    }
                    if (_perspective > 80)
                    {
                        _perspective = 80;
                    }
                    double s = GetPerspectiveScale();
                    {
                        if (_tg != null)
                        {
                            ScaleTransform3D st = (ScaleTransform3D)_tg.Children[0];
                            st.ScaleX = st.ScaleY = st.ScaleZ = s;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the perspective divided by the camera's field of view, so the default 45/45
        /// gives 1. It returns 1 when the camera is not a PerspectiveCamera.
        /// </summary>
        private double GetPerspectiveScale()
        {
            double s = 1;
            PerspectiveCamera c = Camera as PerspectiveCamera;
            if (c != null)
            {
                s = _perspective / c.FieldOfView;
            }

            return s;
        }

        /// <summary>
        /// Builds the 8 corners of the box, with bit 0 of the index adding SizeX, bit 1 adding
        /// SizeY and bit 2 adding SizeZ. It transforms the corners by m and returns the X/Y
        /// bounding rectangle; the projected Z is dropped.
        /// </summary>
        private Rect GetBounds(Media3D.Rect3D box, Matrix3D m)
        {
            Media3D.Point3D[] pts = new Media3D.Point3D[8];
            for (int i = 0; i < pts.Length; i++)
            {
                pts[i] = box.Location;
            }
            pts[1].Offset(box.SizeX, 0, 0);
            pts[2].Offset(0, box.SizeY, 0);
            pts[3].Offset(box.SizeX, box.SizeY, 0);
            pts[4].Offset(0, 0, box.SizeZ);
            pts[5].Offset(box.SizeX, 0, box.SizeZ);
            pts[6].Offset(0, box.SizeY, box.SizeZ);
            pts[7].Offset(box.SizeX, box.SizeY, box.SizeZ);
            m.Transform(pts);

            double xmin = pts[0].X;
            double xmax = pts[0].X;
            double ymin = pts[0].Y;
            double ymax = pts[0].Y;
            for (int i = 1; i < pts.Length; i++)
            {
                if (pts[i].X > xmax)
                {
                    xmax = pts[i].X;
                }
                else if (pts[i].X < xmin)
                {
                    xmin = pts[i].X;
                }
                if (pts[i].Y > ymax)
                {
                    ymax = pts[i].Y;
                }
                else if (pts[i].Y < ymin)
                {
                    ymin = pts[i].Y;
                }
            }
            return new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
        }

        /// <summary>
        /// Adds the light group to Model on every call. RebuildCore clears Model just before
        /// calling it, so the lights appear in the scene once.
        /// </summary>
        private void InitLights()
        {
            if (Lights == null)
            {
                Lights = new Model3DGroup();
            }
            if (Lights.Children.Count == 0)
            {
                Lights.Children.Add(new AmbientLight(Color.FromArgb(255, 128, 128, 128)));
                Lights.Children.Add(new DirectionalLight(Colors.White, new Vector3D(0, -1, -2)));
            }
            Model.Children.Add(Lights);
        }

        /// <summary>
        /// Runs the expensive rebuild only when Rebuild has flagged it or the render size has
        /// changed since the last run. It then lays out with the current size.
        /// </summary>
        internal void RebuildPort()
        {
            if (_needRebuild || _rsz != RenderSize)
            {
                _rsz = RenderSize;
                RebuildCore();
                LayoutView(RenderSize);

                _needRebuild = false;
            }
        }

        /// <summary>
        /// Only marks the viewport dirty and invalidates the canvas. The geometry is rebuilt on the
        /// next RebuildPort call.
        /// </summary>
        internal void Rebuild()
        {
            _needRebuild = true;
            Canvas.InvalidateVisual();
        }

        /// <summary>
        /// The owning chart is found from the canvas's parent. That parent can be the chart itself,
        /// a panel whose parent is the chart, or an element inside such a panel. Without a chart
        /// the method returns and leaves the scene untouched. The chart's rebuilding flag stays set
        /// for the duration of the work.
        /// </summary>
        private void RebuildCore()
        {
            C1Chart ch = null;

            if (this.Canvas.Parent is C1Chart)
            {
                ch = (C1Chart)this.Canvas.Parent;
            }
            else if (this.Canvas.Parent is Panel)
            {
                Panel p = (Panel)this.Canvas.Parent;
                ch = p.Parent as C1Chart;
            }
            else
            {
                FrameworkElement fe = this.Canvas.Parent as FrameworkElement;
                if( fe != null)
                {
                    var p = (Panel)fe.Parent;
                    ch = p.Parent as C1Chart;
                }
            }

            if (ch == null)
            {
                return;
            }
            ch.rebuilding = true;

            Children.Clear();
            Model.Children.Clear();
            InitLights();

            // Created only once. On later rebuilds the same visual, still holding Model, is
            // re-added after Children.Clear.
            if (_mv3 == null)
            {
                _mv3 = new ModelVisual3D();
                _mv3.Content = Model;
            }
            
            Children.Add(_mv3);
            

            // The first build creates the group with the perspective scale and, if one is set, the
            // extra transform. Later builds clone the existing group, so the current scale,
            // rotation and translation carry over into a new instance. AddView then shares that
            // instance with the axis visual and subscribes to its Changed event.
            if (_tg == null)
            {
                _tg = new Transform3DGroup();
                double s = GetPerspectiveScale();
                _tg.Children.Add(new ScaleTransform3D(s, s, s));
                _tg.Children.Add(new RotateTransform3D());
                _tg.Children.Add(new TranslateTransform3D());
                if (_transform != null)
                {
                    _tg.Children.Add(_transform);
                }
            }
            else
            {
                _tg = _tg.Clone();
            }
            _mv3.Transform = _tg;

            // Without a chart view there is no renderer, so the scene holds only the lights and
            // the axis visual.
            if (ch.View != null)
            {
                CreateDataObjects(ch.View.Renderer);
            }

            AddView();
            ch.rebuilding = false;
        }

        /// <summary>
        /// First clears every canvas child except the viewport at index 0 (labels, series and hover
        /// elements) and empties both caches. It then asks the renderer for its 3D elements and
        /// rebuilds the scene, labels and axes from them. When the renderer is not an
        /// IView3DRenderer, the scene is left empty, although `_r3d` and `_pr3d` have already been
        /// updated.
        /// </summary>
        private void CreateDataObjects(IRenderer renderer)
        {
            Canvas.Children.RemoveRange(1, Canvas.Children.Count - 1);
            _cache.Clear();
            _scache.Clear();

            Media3D.Rect3D bounds = new Media3D.Rect3D();
            double t = 0;
            _r3d = renderer as BaseRenderer3D;
            _pr3d = renderer as PieRenderer3D;
            IView3DRenderer r = renderer as IView3DRenderer;
           
            if (r == null) {
                return;
            }
            {
                
                    var vps = r.GetViewportSettings();
                    _axisView = ((BaseRenderer)r).AxisView;

                    // Measured data bounds. They seed the axis limits below and are kept as
                    // bounds.
                    Media3D.Rect3D size = r.Measure(new Size(ActualWidth, ActualHeight));
                    bounds = size;

                    AxisPlane pX = _view.AxisX;
                    AxisPlane pY = _view.AxisY;
                    AxisPlane pZ = _view.AxisZ;

                    // All three axis planes share the view's chart, and the data series below come
                    // from the same chart.
                    C1Chart ch = pX.Chart = pY.Chart = pZ.Chart = _view.ChartView.Chart;

                    // Each series is removed from its current canvas parent before being added
                    // here, because a WPF element can have only one parent. Its children are
                    // cleared so that the elements generated for it can be placed afresh.
                    if (ch != null && ch.Data != null)
                    {
                        foreach (DataSeries ds in ch.Data.Children)
                        {
                            Canvas p = ds.Parent as Canvas;
                            ds.Children.Clear();
                            if (p != null)
                            {
                                p.Children.Remove(ds);
                            }
                            Canvas.Children.Add(ds);
                        }
                    }

                    // The user ratio replaces the renderer's only when all three components are
                    // nonzero. For example, (1,1,0) is ignored and the renderer's ratio is used.
                    Media3D.Size3D sz = r.GetRatio();
                    if (_ratio.X != 0 && _ratio.Y != 0 && _ratio.Z != 0)
                    {
                        sz = _ratio;
                    }
                    pX.Extension = sz.X;
                    pY.Extension = sz.Y;
                    pZ.Extension = sz.Z;

                    pX.ClearLabels();
                    pX.ResetLimits();
                    pY.ClearLabels();
                    pY.ResetLimits();

                    // After ResetLimits, X and Y limits are filled from the measured bounds only
                    // where they are still NaN and the measured size is positive. Z always takes
                    // the measured bounds.
                    if (size.SizeX > 0)
                    {
                        if (double.IsNaN(pX.Min))
                        {
                            pX.Min = size.X;
                        }
                        if (double.IsNaN(pX.Max))
                        {
                            pX.Max = size.X + size.SizeX;
                        }
                    }
                    if (size.SizeY > 0)
                    {
                        if (double.IsNaN(pY.Min))
                        {
                            pY.Min = size.Y;
                        }
                        if (double.IsNaN(pY.Max))
                        {
                            pY.Max = size.Y + size.SizeY;
                        }
                    }
                    {
                        _view.AxisZ.Min = size.Z;
                        _view.AxisZ.Max = size.Z + size.SizeZ;
                    }
                    t = 0;


                    // The renderer must have the view as its coordinate converter before Generate,
                    // which maps data values into scene coordinates.
                    r.CoordConverter = _view;
                    FrameworkElement3D[] objects;
                    {
                        objects = r.Generate(t);
                        if (objects != null)
                        {
                            foreach (FrameworkElement3D o in objects)
                            {
                                if (o != null)
                                {
                                    Media3D.GeometryModel3D m = o.Model;
                                    // Elements are grouped by series. An element with DataIndex 0
                                    // or more is stored in that series' cache, so GetObject can
                                    // find it by index.
                                    IDataSeriesInfo ds = o.DataSeries as IDataSeriesInfo;
                                    SeriesCache cache = null;
                                    if (ds != null)
                                    {
                                        if (!_scache.ContainsKey(ds))
                                        {
                                            cache = new SeriesCache();
                                            _scache.Add(ds, cache);
                                        }
                                        else
                                        {
                                            cache = _scache[ds];
                                        }
                                    }
                                    if (o.DataIndex >= 0)
                                    {
                                        cache[o.DataIndex] = o;
                                    }
                                    // Only elements with a model enter the scene and `_cache`. The
                                    // loaded event fires after the model has been added.
                                    if (m != null)
                                    {
                                        Model.Children.Add(m);
                                        _cache[m] = o;
                                        o.FirePlotElementLoaded(o, new RoutedEventArgs());
                                    }
                                    // For renderers other than BaseRenderer3D, each element's own
                                    // label and its label line go straight onto the canvas. With a
                                    // base renderer, labels come from its Labels collection
                                    // instead.
                                    if (_r3d == null)
                                    {
                                        if (o.Label != null)
                                        {
                                            Canvas.Children.Add((UIElement)o.Label);
                                            var label = PlotElement.GetLabelLine(o.Label);
                                            if (label != null)
                                            {
                                                Canvas.Children.Add(label);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (_r3d != null)
                        {
                            foreach (var kv in _r3d.Labels)
                            {
                                UIElement el = kv.Key as UIElement;
                                Canvas.Children.Add(el);
                                var label = PlotElement.GetLabelLine(el);
                                if (label != null)
                                {
                                    Canvas.Children.Add(label);
                                }
                            }
                        }
                        else
                        {
                            // Pie labels get an initial position at the center of their 3D box,
                            // projected through `_sm` and the current RenderTransform, then
                            // shifted by half their size. For example, a 40x20 label projected to
                            // (100,50) is placed at left 80, top 40. ArrangeLabels refines this
                            // after layout.
                            var prd = renderer as PieRenderer3D;
                            if (prd != null)
                            {
                                foreach (var kv in prd.Labels)
                                {
                                    UIElement el = kv.Key;
                                    if (el != null)
                                    {
                                        Point3D pt = _sm.Transform(new Point3D(kv.Value.X + 0.5 * kv.Value.SizeX, kv.Value.Y + 0.5 * kv.Value.SizeY, kv.Value.Z + 0.5 * kv.Value.SizeZ));
                                        Point p = this.RenderTransform.Value.Transform(new Point(pt.X, pt.Y));
                                        Size sz0 = Utils.GetSize(el);
                                        p = new Point(p.X - sz0.Width * 0.5, p.Y - sz0.Height * 0.5);
                                        System.Windows.Controls.Canvas.SetLeft(el, p.X);
                                        System.Windows.Controls.Canvas.SetTop(el, p.Y);
                                        Canvas.Children.Add(el);
                                    }
                                }
                            }
                        }

                        ((IAxis)_view.AxisX).ClearLabels();
                        ((IAxis)_view.AxisY).ClearLabels();
                        ((IAxis)_view.AxisZ).ClearLabels();
                        {
                            // Axes are adjusted by the renderer when it controls them. With a base
                            // renderer, the item names label the category axis: Y when Inverted, X
                            // otherwise. The other axes get numeric labels, and all three are
                            // built afterwards.
                            var s = r as IAxisController;
                            if (s != null)
                            {
                                s.AdjustAxis(_view.AxisY, 0);
                                s.AdjustAxis(_view.AxisX, 0);
                                s.AdjustAxis(_view.AxisZ, 0);
                            }
                            if (_r3d != null)
                            {
                                _view.AxisX.ClearLabels();
                                _view.AxisY.ClearLabels();
                                _view.AxisZ.ClearLabels();

                                if (_r3d.Inverted)
                                {
                                    _view.AxisX.CreateLabels(null);
                                    _view.AxisY.CreateLabels(_r3d.ItemNames);
                                }
                                else
                                {
                                    _view.AxisX.CreateLabels(_r3d.ItemNames);
                                    _view.AxisY.CreateLabels(null);
                                }
                                _view.AxisZ.CreateLabels(null);

                                _view.AxisX.Build();
                                _view.AxisY.Build();
                                _view.AxisZ.Build();
                            }
                        }
                    }
            }
        }

        /// <summary>
        /// Builds a new axis visual that shares `_tg`, so it rotates with the data. It is inserted
        /// at index 0, ahead of `_mv3` in Children, and only when the axis view is not None.
        /// Changes to `_tg` are routed to `_tg_Changed`.
        /// </summary>
        private void AddView()
        {
            _mview = _view.BuildVisual();
            _mview.Transform = _tg;
            _tg.Changed += new EventHandler(_tg_Changed);
            if ((int)_axisView != (int)(AxisView.None))
            {
                Children.Insert(0, _mview);
            }
        }

        /// <summary>
        /// Any change to `_tg`, such as a trackball rotation, schedules a new arrange, which runs
        /// LayoutView. Lights marked as attached to the camera receive the inverse of `_tg`, which
        /// cancels the group's rotation so they keep their direction relative to the camera. A
        /// non-invertible matrix, for example from a zero scale, leaves the lights unchanged.
        /// </summary>
        private void _tg_Changed(object sender, EventArgs e)
        {
            InvalidateArrange();

            ProjectionCamera pc = Camera as ProjectionCamera;
            if (pc != null)
            {
                Matrix3D m = this._tg.Value;
                if (m.HasInverse)
                {
                    m.Invert();
                    int n = Lights.Children.Count;
                    for (int i = 0; i < n; i++)
                    {
                        if (ChartView.GetAttachedToCamera(Lights.Children[i]))
                        {
                            Lights.Children[i].Transform = new MatrixTransform3D(m);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Performs the trackball attachment that OnVisualParentChanged deferred, once, on the
        /// first render after the chart became reachable.
        /// </summary>
        protected override void OnRender(DrawingContext dc)
        {
            if (_needUpdateTrackball)
            {
                _needUpdateTrackball = false;
                UpdateTrackball();
            }
            base.OnRender(dc);
        }

        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            LayoutView(sizeInfo.NewSize);
            base.OnRenderSizeChanged(sizeInfo);
        }

        /// <summary>
        /// The viewport's first visual child, returned as a Viewport3DVisual, or null when it is
        /// not one.
        /// </summary>
        internal Viewport3DVisual VPV
        {
            get
            {
                return GetVisualChild(0) as Viewport3DVisual;
            }
        }

        /// <summary>
        /// Computes the model-to-2D transforms, updates the axes, and fits the projected scene into
        /// sz through RenderTransform. First the camera is moved along its own ray so its distance
        /// from the origin equals the diagonal of the view bounds. For example, a 2x2x2 box has a
        /// diagonal of about 3.46, and the camera at (-10,10,10), about 17.32 away, is scaled by
        /// 0.2 to (-2,2,2).
        /// </summary>
        private Rect LayoutView(Size sz)
        {
            Rect r = Rect.Empty;

            ProjectionCamera pc = Camera as ProjectionCamera;
            if (pc != null)
            {
                PerspectiveCamera wpc = pc as PerspectiveCamera;
                if (wpc != null)
                {
                    Rect3D box = _view.GetBounds(false);
                    double diag = Math.Sqrt(box.Size.X * box.Size.X + box.Size.Y * box.Size.Y + box.Size.Z * box.Size.Z);
                    Point3D p1 = wpc.Position;
                    double d2 = ((Vector3D)p1).Length;
                    double f = diag / d2;
                    p1 = new Point3D(p1.X * f, p1.Y * f, p1.Z * f);
                    wpc.Position = p1;
                }

                _sm = Utils3D.GetViewportTransform(this);

                Matrix3D _m = Matrix3D.Identity;
                // A reference point whose length before (d) and after (d1) the viewport transform
                // gives the axes' pixel-to-coordinate factor d1/(d·`_kscale`). With the camera at
                // (-2,2,2), this point is (0,1,-1) and d is about 1.41.
                Point3D p = new Point3D(0, 1, -pc.Position.Y / pc.Position.Z);

                double d = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);
                p = _sm.Transform(p);
                double d1 = Math.Sqrt(p.X * p.X + p.Y * p.Y + p.Z * p.Z);

                _sm0 = _sm;

                if (_mv3 != null && _mv3.Transform != null)
                {
                    if (_tg != null)
                    {
                        _m = (_tg.Children[0].Value * _tg.Children[1].Value * _tg.Children[2].Value);
                    }
                    // `_sm` receives only the scale·rotate·translate part, while `_sm0` receives
                    // the full `_mv3` transform including any extra Transform.
                    _sm.Prepend(_m);
                    _sm0.Prepend(_mv3.Transform.Value);
                }

                // Skipped before the first AddView, and when the projection yields NaN.
                if (_mview != null && !double.IsNaN(d1))
                {
                    _view.AxisX._pix2coord = _view.AxisY._pix2coord = _view.AxisZ._pix2coord = (d1) / (d * _kscale);
                    _view.UpdateCube(pc.Position, _m, _sm);
                    _view.AxisX.SelectBestPosition(_sm, pc.Position);
                    _view.AxisY.SelectBestPosition(_sm, pc.Position);
                    _view.AxisZ.SelectBestPosition(_sm, pc.Position);

                    _bounds = GetBounds(_view.GetBounds(_axisView != AxisView.None), _sm);
                    if (!sz.IsEmpty)
                    {
                        double s1 = sz.Width / _bounds.Width;
                        double s2 = sz.Height / _bounds.Height;

                        double v1 = sz.Width / sz.Height;
                        double v2 = _bounds.Width / _bounds.Height;
                        {
                            _left = 0;
                            _top = 0;
                            // Fits by the tighter dimension and centers along the other one. For
                            // example, a 400x200 area (aspect 2) with 100x100 bounds (aspect 1)
                            // takes scale 200/100 = 2 and left 0.5·(400−200) = 100. The transform
                            // shifts the bounds' origin to 0, scales, then offsets by left/top.
                            if (v1 > v2)
                            {
                                _scale = s2;
                                _left = 0.5 * (sz.Width - _bounds.Width * _scale);
                            }
                            else
                            {
                                _scale = s1;
                                _top = 0.5 * (sz.Height - _bounds.Height * _scale);
                            }

                            TransformGroup tg = new TransformGroup();
                            tg.Children.Add(new TranslateTransform(-_bounds.X, -_bounds.Y));
                            tg.Children.Add(new ScaleTransform(_scale, _scale));
                            tg.Children.Add(new TranslateTransform(_left, _top));

                            r = new Rect(0, 0, sz.Width, sz.Height);
                            r = tg.TransformBounds(r);
                            RenderTransform = new MatrixTransform(tg.Value);
                            // Labels are placed only after the new RenderTransform is set, because
                            // their positions pass through it.
                            ArrangeLabels();
                        }
                    }
                }

            }
            return r;
        }

        /// <summary>
        /// Lays out with the final size before the base arrange, so the transforms and label
        /// positions match the size being arranged.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Size sz = finalSize;
            LayoutView(sz);

            sz = base.ArrangeOverride(finalSize);
            return sz;
        }

        /// <summary>
        /// The setter keeps `_tg` slot 3 in step: it appends the transform when the group has only
        /// three children, and otherwise replaces or removes slot 3. While `_tg` is null, the value
        /// is only stored, and RebuildCore adds it when the group is created.
        /// </summary>
        internal Transform3D Transform
        {
            get
            {
                return _transform;
            }
            set
            {
                _transform = value;
                if (_tg != null)
                {
                    if (_tg.Children.Count == 3)
                    {
                        if (_transform != null)
                        {
                            _tg.Children.Add(_transform);
                        }
                    }
                    else
                    {
                        if (_transform != null)
                        {
                            _tg.Children[3] = _transform;
                        }
                        else
                        {
                            _tg.Children.RemoveAt(3);
                        }
                    }
                }
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Changing the ratio triggers a full rebuild, because CreateDataObjects applies it to the
        /// axis extensions.
        /// </summary>
        public Size3D Ratio
        {
            get
            {
                return _ratio;
            }
            set
            {
                if (_ratio != value)
                {
                    _ratio = value;
                    Rebuild();
                }
            }
        }

        /// <summary>
        /// Converts pixels to coordinates using twice the X extension over the smaller factor. For
        /// example, extension 1 in a 400x200 area gives min(0.005, 0.01) = 0.005. A zero width or
        /// height makes the factor infinite, and it is then replaced by 0.01.
        /// </summary>
        internal double GetPixToCoord(Size sz)
        {
            double k = Math.Min(2 * View.AxisX.Extension / sz.Width, 2 * View.AxisX.Extension / sz.Height);
            if (double.IsInfinity(k))
            {
                k = 0.01;
            }
            return k;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Does a quick point hit test at the mouse position. When nothing is hit, the current
        /// hover element receives a leave and is forgotten. Otherwise a callback hit test lets
        /// HTResult decide which element is under the mouse.
        /// </summary>
        internal void DoHT()
        {
            Point p = Mouse.GetPosition(this);
            Point3D p3 = new Point3D(p.X, p.Y, 0);
            Vector3D vd = new Vector3D(p.X, p.Y, 10);
            PointHitTestParameters pht = new PointHitTestParameters(p);
            RayHitTestParameters rht = new RayHitTestParameters(p3, vd);
            HitTestResult r = VisualTreeHelper.HitTest(this, p);
            if (r == null)
            {
                if (_objUnderMouse != null)
                {
                    FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                }
                _objUnderMouse = null;
                return;
            }
            VisualTreeHelper.HitTest(this, null, HTResult, pht);
        }
        /// <summary>
        /// Last mouse position handled. It starts as NaN, which compares unequal to any point, so
        /// the first move is always processed.
        /// </summary>
        Point prev = new Point(double.NaN, double.NaN);

        /// <summary>
        /// Positions are taken in canvas coordinates. Hit testing and hover repositioning run only
        /// when the pointer has actually moved.
        /// </summary>
        protected void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_design)
            {
                return;
            }
            Point p = Mouse.GetPosition(this.Canvas);
            if (p != prev)
            {
                DoHT();
                UpdateTTRect();
                prev = p;
            }
        }

        /// <summary>
        /// Only the first result matters, because the callback returns Stop. A mesh hit on a model
        /// in `_cache` with a non-null element becomes the hover element, and re-hitting the same
        /// element fires nothing new. Every other outcome sends a leave to the previous element and
        /// clears it.
        /// </summary>
        private HitTestResultBehavior HTResult(HitTestResult rawresult)
        {
            RayHitTestResult rayResult = rawresult as RayHitTestResult;
            if (rayResult != null)
            {
                RayMeshGeometry3DHitTestResult rayMeshResult =
        rayResult as RayMeshGeometry3DHitTestResult;

                if (rayMeshResult != null)
                {
                    GeometryModel3D gmHit = rayMeshResult.ModelHit as GeometryModel3D;
                    if (_cache.ContainsKey(gmHit))
                    {
                        FrameworkElement3D el = _cache[gmHit];
                        if (el != null)
                        {
                            if (el != _objUnderMouse)
                            {
                                if (_objUnderMouse != null)
                                {
                                    FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                                }
                                _objUnderMouse = el;
                                FireDataMouseEnter(new Object3DEventArgs(_objUnderMouse));
                            }
                        }
                        else
                        {
                            if (_objUnderMouse != null)
                            {
                                FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                            }
                            _objUnderMouse = null;
                        }
                    }
                    else
                    {
                        if (_objUnderMouse != null)
                        {
                            FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                        }
                        _objUnderMouse = null;
                    }
                }
                else
                {
                    if (_objUnderMouse != null)
                    {
                        FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                    }
                    _objUnderMouse = null;
                }
            }
            else
            {
                if (_objUnderMouse != null)
                {
                    FireDataMouseLeave(new Object3DEventArgs(_objUnderMouse));
                }
                _objUnderMouse = null;
            }
            return HitTestResultBehavior.Stop;
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Linear search over all cached elements. It returns the first one matching both the
        /// series and the index, or null.
        /// </summary>
        private FrameworkElement3D GetObject3D(IDataSeriesInfo ds, int dataIndex)
        {
            Dictionary<GeometryModel3D, FrameworkElement3D>.ValueCollection els = _cache.Values;
            foreach (FrameworkElement3D el in els)
            {
                if (el.DataSeries == ds && el.DataIndex == dataIndex)
                {
                    return el;
                }
            }
            return null;
        }

        /// <summary>
        /// After layout, a base renderer places its own labels using `_sm0` and the
        /// RenderTransform. Otherwise, pie labels are centered horizontally on the top edge of
        /// their projected box. Every cached element's label is then centered on its projected
        /// LabelCenter, using the label's actual size when it is a FrameworkElement.
        /// </summary>
        internal void ArrangeLabels()
        {
            if (_r3d != null)
            {
                _r3d.ArrangeLabels(_sm0, RenderTransform.Value);
            }
            else
            {
                if (_pr3d != null)
                {
                    foreach (var kv in _pr3d.Labels)
                    {
                        UIElement el = kv.Key;
                        if (el != null)
                        {
                            Rect labelBounds = GetBounds2D(kv.Value, _sm0, RenderTransform.Value);
                            Point p = new Point(labelBounds.X + 0.5 * labelBounds.Width, labelBounds.Y);
                            Size sz02 = Utils.GetSize(el);

                            p = new Point(p.X - sz02.Width * 0.5, p.Y - sz02.Height * 0.5);
                            System.Windows.Controls.Canvas.SetLeft(el, p.X);
                            System.Windows.Controls.Canvas.SetTop(el, p.Y);
                        }
                    }
                }
                foreach (var kv in this._cache)
                {
                    Visual el = kv.Value.Label;
                    if (el != null)
                    {
                        Point3D pt = _sm0.Transform(kv.Value.LabelCenter);
                        Point p = this.RenderTransform.Transform(new Point(pt.X, pt.Y));
                        var fe = el as FrameworkElement;
                        if (fe != null)
                        {
                            p = new Point(p.X - fe.ActualWidth * 0.5, p.Y - fe.ActualHeight * 0.5);
                        }
                        System.Windows.Controls.Canvas.SetLeft((UIElement)kv.Value.Label, p.X);
                        System.Windows.Controls.Canvas.SetTop((UIElement)kv.Value.Label, p.Y);
                    }
                }
            }
        }

        /// <summary>
        /// Marks the element as under the mouse, turns it into a 30x30 square at the pointer, and
        /// shows it. It is added to the canvas only once. Subscribing to its own mouse moves keeps
        /// tracking working while this element lies over the viewport under the pointer.
        /// </summary>
        private void FireDataMouseEnter(Object3DEventArgs e)
        {
            if (e.Object != null)
            {
                e.Object.IsMouseOverInternal = true;
                _objUnderMouse = e.Object;
                UpdateTTRect();
                e.Object.Visibility = System.Windows.Visibility.Visible;
                if (!Canvas.Children.Contains(e.Object))
                {
                    e.Object.PreviewMouseMove += new MouseEventHandler(_rect_MouseMove);
                    Canvas.Children.Add(e.Object);
                }
            }
        }

        /// <summary>
        /// The single element currently shown as the hover square, or null.
        /// </summary>
        internal FrameworkElement3D _objUnderMouse;

        /// <summary>
        /// Centers a 30x30 square on the pointer. For example, a mouse at (100,80) gives left 85,
        /// top 65.
        /// </summary>
        private void UpdateTTRect()
        {
            Point p = Mouse.GetPosition(Canvas);
            Rect rect = new Rect(p.X - 15, p.Y - 15, 30, 30);
            if (_objUnderMouse != null)
            {
                System.Windows.Controls.Canvas.SetLeft(_objUnderMouse, rect.X);
                System.Windows.Controls.Canvas.SetTop(_objUnderMouse, rect.Y);
                _objUnderMouse.Width = rect.Width;
                _objUnderMouse.Height = rect.Height;
            }
        }

        /// <summary>
        /// Moves over the hover square re-run hit testing. The square follows the pointer while it
        /// is still the hover element and the pointer is over it; otherwise it receives a leave.
        /// </summary>
        private void _rect_MouseMove(object sender, MouseEventArgs e)
        {
            FrameworkElement3D el = (FrameworkElement3D)sender;
            DoHT();
            if (el == _objUnderMouse && el.IsMouseOver)
            {
                UpdateTTRect();
            }
            else
            {
                FireDataMouseLeave(new Object3DEventArgs(el));
            }
        }

        /// <summary>
        /// Undoes FireDataMouseEnter: it clears the mouse-over mark, unsubscribes the move handler,
        /// hides the element and removes it from the canvas. It does not reset `_objUnderMouse`;
        /// the callers do that.
        /// </summary>
        private void FireDataMouseLeave(Object3DEventArgs e)
        {
            if (e.Object != null)
            {
                e.Object.IsMouseOverInternal = false;
                e.Object.PreviewMouseMove -= new MouseEventHandler(_rect_MouseMove);
                e.Object.Visibility = System.Windows.Visibility.Hidden;
                if (Canvas.Children.Contains(e.Object))
                {
                    Canvas.Children.Remove(e.Object);
                }
            }
        }

        public Model3DGroup Lights
        {
            get
            {
                return (Model3DGroup)GetValue(LightsProperty);
            }
            set
            {
                SetValue(LightsProperty, value);
            }
        }

        /// <summary>
        /// Looks up the element by series first, then by data index, returning null when either is
        /// missing. Only objects from the last CreateDataObjects are present.
        /// </summary>
        public FrameworkElement3D GetObject(IDataSeriesInfo ds, int index)
        {
            if (_scache.ContainsKey(ds))
            {
                var cache = _scache[ds];
                if (cache.ContainsKey(index))
                {
                    return cache[index];
                }
            }
            return null;
        }

        /// <summary>
        /// Default thickness of each axis, 0.2 in scene units.
        /// </summary>
        private Size3D _axsize = new Size3D(0.2, 0.2, 0.2);

        /// <summary>
        /// A changed size is pushed to all three axes and triggers a rebuild, so the axis geometry
        /// is regenerated.
        /// </summary>
        internal Size3D AxisSize
        {
            get
            {
                return _axsize;
            }
            set
            {
                if (_axsize != value)
                {
                    _axsize = value;
                    _view.AxisX.AxisSize = _axsize.X;
                    _view.AxisY.AxisSize = _axsize.Y;
                    _view.AxisZ.AxisSize = _axsize.Z;
                    Rebuild();
                }
            }
        }

        /// <summary>
        /// Transforms the 8 corners of the box through the 3D matrix, keeps their X/Y, applies the
        /// 2D matrix, and returns the min/max rectangle. ArrangeLabels uses it to place pie labels.
        /// </summary>
        private Rect GetBounds2D(Media3D.Rect3D bounds, Matrix3D m3, Matrix m2)
        {
            Media3D.Point3D[] p = new Media3D.Point3D[8]{
                new Media3D.Point3D(bounds.X, bounds.Y, bounds.Z),
                new Media3D.Point3D(bounds.X,bounds.Y+bounds.SizeY, bounds.Z),
                new Media3D.Point3D(bounds.X,bounds.Y+bounds.SizeY, bounds.Z+bounds.SizeZ),
                new Media3D.Point3D(bounds.X,bounds.Y, bounds.Z+bounds.SizeZ),
                new Media3D.Point3D(bounds.X+bounds.SizeX,bounds.Y, bounds.Z),
                new Media3D.Point3D(bounds.X+bounds.SizeX,bounds.Y+bounds.SizeY, bounds.Z),
                new Media3D.Point3D(bounds.X+bounds.SizeX,bounds.Y+bounds.SizeY, bounds.Z+bounds.SizeZ),
                new Media3D.Point3D(bounds.X+bounds.SizeX,bounds.Y, bounds.Z+bounds.SizeZ)
            };
            m3.Transform(p);
            int n = p.Length;
            Point[] p2 = new Point[n];
            for (int i = 0; i < n; i++)
            {
                p2[i] = new Point(p[i].X, p[i].Y);
            }
            m2.Transform(p2);
            Point p1 = p2[0];
            Point p3 = p2[0];
            for (int i = 1; i < n; i++)
            {
                if (p2[i].X < p1.X)
                {
                    p1.X = p2[i].X;
                }
                if (p2[i].Y < p1.Y)
                {
                    p1.Y = p2[i].Y;
                }
                if (p2[i].X > p3.X)
                {
                    p3.X = p2[i].X;
                }
                if (p2[i].Y > p3.Y)
                {
                    p3.Y = p2[i].Y;
                }
            }
            return new Rect(p1.X, p1.Y, p3.X - p1.X, p3.Y - p1.Y);
        }
    }
}
