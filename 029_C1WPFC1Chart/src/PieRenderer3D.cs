/*
 * Lays out one 3D pie per data series in a grid and produces a 3D element for each nonzero slice.
 * Measure runs AnalyzeData and picks the row and column counts that give the largest pies, storing
 * them in _nrows and _ncols; GetRatio and Generate read those fields, so Measure must come first.
 * Generate turns each value into a PieInfo, using the chart's PieOptions starting angle and
 * direction. It loads the symbol template as a FrameworkElement3D, renders it with that info, and
 * attaches the data point, label and tooltip. It also fills Labels with one series label per
 * labelled series, keyed to the 3D bounds of its slices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    public class PieRenderer3D : BasePieRenderer, IView3DRenderer, IRenderer
    {
        /// <summary>
        /// Every instance starts with the shared default template, whose visual tree is a single
        /// Pie3D.
        /// </summary>
        public PieRenderer3D()	{
            Symbol = DefSymbol;
        }
        private static DataTemplate DefSymbol;

        public static readonly DependencyProperty HeightProperty;
        
        /// <summary>
        /// The default template is built and sealed once, so all instances share one read-only
        /// DataTemplate.
        /// </summary>
        static PieRenderer3D()
        {
            // Default 0.5; Generate clamps the value to 0..1.
            HeightProperty = DependencyProperty.Register(
                "Height", typeof(double), typeof(PieRenderer3D),
                new PropertyMetadata(0.5));

            DataTemplate templ = new DataTemplate();
            FrameworkElementFactory fac = new FrameworkElementFactory(typeof(Pie3D));
            templ.VisualTree = fac;
            templ.Seal();
            DefSymbol = templ;
        }

        #region Ext V 3.5.1 specific properties and members

        public double Height
        {
            get { return (double)(base.GetValue(HeightProperty)); }
            set { base.SetValue(HeightProperty, value); }
        }
        
        #endregion

        #region Overridden API
        private int _nrows;
        private int _ncols;

        /// <summary>
        /// Tries every column count j from 1 to nPies, with ceil(nPies/j) rows, and keeps the
        /// layout whose square cell (the smaller of cell width and height) is largest. Ties keep
        /// the smaller j, since only a strictly larger cell replaces the best. Example: 3 pies in
        /// 300×200. j=1 gives 66.7, j=2 gives 2 rows and 100, and j=3 also gives 100, so 2 columns
        /// and 2 rows are chosen. Returns false for no pies or an empty size, leaving nPies columns
        /// in 1 row.
        /// </summary>
        private bool PerformLayout(int nPies, Size sz)
        {
            _ncols = nPies;
            _nrows = 1;

            if (nPies < 1) return false;
            if (sz.Height <= 0 || sz.Width <= 0) return false;

            double wmax = 0;
            for (int j = 1; j <= nPies; j++)
            {
                int nrows = (nPies + j - 1) / j;

                double w = sz.Width / j, h = sz.Height / nrows;
                if (h < w) w = h;
                if (w > wmax)
                {
                    wmax = w;
                    _ncols = j;
                    _nrows = nrows;
                }
            }

            return true;
        }

        #region IView3DRenderer implementation
        Rect3D IView3DRenderer.Measure(Size sz)
        {
            Rect3D r = new Rect3D();

            this.AnalyzeData(false);

            // Reset so that with no data the grid stays empty and the returned box has zero width
            // and height.
            _nrows = _ncols = 0;

            int nseries = _dataInfo.nser, nelems = _dataInfo.npts;

            // Depth spans -0.5..0, and each pie gets a unit cell, so the box is centered on the
            // origin in X and Y; e.g. a 2×2 grid gives X from -1 to 1.
            r.Z = -0.5;
            r.SizeZ = 0.5;
            if (nseries > 0 && nelems > 0)
            {
                if (PerformLayout(nseries, sz))
                {
                    r.X = -0.5 * _ncols;
                    r.SizeX = _ncols;
                    r.Y = -0.5 * _nrows;
                    r.SizeY = _nrows;
                }
            }
            return r;
        }

        System.Windows.Media.Media3D.Size3D IView3DRenderer.GetRatio()
        {
            this.AnalyzeData(false);
            int nseries = _dataInfo.nser;
            int nelems = _dataInfo.npts;

            if (nseries > 0 && nelems > 0)
            {
                // Half the grid size on each axis when there is data, otherwise a unit ratio.
                return new System.Windows.Media.Media3D.Size3D( 0.5 * _ncols, 0.5 * _nrows, 0.5);
            }
            return new System.Windows.Media.Media3D.Size3D( 1.0, 1.0, 1.0 );
        }

        /// <summary>
        /// If the given template's content is not a FrameworkElement3D, falls back to the
        /// renderer's Symbol template. The style is applied before Render so the element renders
        /// with it. Returns null for a null template or when neither template yields a 3D element.
        /// </summary>
        private FrameworkElement3D CreateObjectFromTemplate(DataTemplate templ, Style style, RenderContext rc)
        {
            if (templ == null) return null;

            FrameworkElement3D fel3d = templ.LoadContent() as FrameworkElement3D;

            if (fel3d == null)	{
                templ = Symbol as DataTemplate;
                if (templ != null)
                    fel3d = templ.LoadContent() as FrameworkElement3D;
            }

            if (fel3d != null) {
                if (style != null) fel3d.Style = style;
                ((IPlotElement)fel3d).Render(rc);
            }

            return fel3d;
        }

        FrameworkElement3D[] IView3DRenderer.Generate(double dz)
        {
            // Series labels are rebuilt on every call.
            this.Labels.Clear();
            int nseries = _dataInfo.nser, nelems = _dataInfo.npts;

            // Returns null, not an empty array, when there is no data.
            if (nseries == 0 || nelems == 0) return null;

            List<FrameworkElement3D> l = new List<FrameworkElement3D>();

            int r = 0, c = 0;

            double height = Height;

            if (height < 0) height = 0;
            if (height > 1) height = 1;

            // Radius scales 0.5, half of a unit grid cell.
            double r0 = 0.5 * Radius;
            double offs = Offset;
            double startingAngle = 0.0;
            SweepDirection direction = SweepDirection.Clockwise;

            C1Chart lpc = Chart;
            if (lpc != null)
            {
                startingAngle = PieOptions.GetStartingAngle(lpc);
                direction = PieOptions.GetDirection(lpc);
            }
            for (int iSeries = 0; iSeries < nseries; iSeries++)
            {
                // Cell center for column c and row r, shifted so the grid is centered on the
                // origin; with 2 columns, c = 0 gives x = -0.5 and c = 1 gives 0.5.
                Point3D center = new Point3D(
                    c - 0.5 * _ncols + 0.5, r - 0.5 * _nrows + 0.5, dz);
                IDataSeriesInfo idsi = this.Series[iSeries];
                DataSeries ds = idsi as DataSeries;
                double sum = _dataInfo.SumsAbs[iSeries];

                double[,] vals = idsi.GetValues();
                // Angles are in degrees; the starting angle is negated, and clockwise slices get
                // negative sweeps below.
                double angle0 = -startingAngle;
                if (offs > 0)
                {
                    r0 = 0.5 * Radius * (1 - offs);
                    offs = Offset * 0.5;
                }

                // Row 0 of the values holds the slice values; the second dimension is the element
                // count.
                int nElems = (vals == null) ? 0 : vals.GetLength(1);

                Rect3D rct = Rect3D.Empty;
                for (int iElement = 0; iElement < nElems; iElement++)
                {
                    double val = vals[0, iElement];
                    // NaN and zero values make no slice and do not advance angle0.
                    if (double.IsNaN(val) || val == 0) continue;

                    ShapeStyle style = StyleGen.GetStyle(iElement);

                    // Sweep is the slice's share of the series' absolute sum; values 1 and 3 with
                    // sum 4 give 90° and 270°, and negative values count by magnitude.
                    double angle1 = Math.Abs(val) / sum * 360;
                    if (angle1 == 0) continue;

                    if (direction == SweepDirection.Clockwise)
                        angle1 = -angle1;

                    Point3D center1 = center;

                    // An exploded slice moves its center by offs along its mid-angle; angle0 = 0
                    // with angle1 = -90 shifts it by (0.707·offs, -0.707·offs).
                    if (offs > 0)
                    {
                        double a1 = (angle0 + 0.5 * angle1) * Math.PI / 180;
                        center1.X += offs * Math.Cos(a1);
                        center1.Y += offs * Math.Sin(a1);
                    }
                    PieRenderContext prc = new PieRenderContext();
                    prc.PieInfo = new PieInfo(new Point(center1.X, center1.Y), r0, r0, InnerRadius,
                        angle0, angle1, height, 0);

                    // ds.SymbolStyle is read directly, so every series here has to be a
                    // DataSeries.
                    FrameworkElement3D fel3d = CreateObjectFromTemplate(
                        Symbol as DataTemplate, ds.SymbolStyle, prc);

                    if (fel3d != null) {
                        // Bounds are gathered for every created slice, including those of hidden
                        // series, and later place the series label.
                        rct.Union(fel3d.Model.Bounds);

                        fel3d.SetShape(style);
                        fel3d.DataSeries = idsi;
                        fel3d.DataIndex = iElement;

                        DataPoint dp = ds.CreateDataPoint(iSeries, iElement);
                        fel3d.DataPoint = dp;

                        // Each point label is loaded from the series template with its DataPoint
                        // as DataContext.
                        if (ds.PointLabelTemplate != null) {
                            Visual lbl = ds.PointLabelTemplate.LoadContent() as Visual;
                            (lbl as FrameworkElement).DataContext = dp;
                            fel3d.Label = lbl;
                            fel3d.Name = ds.GetElementName(iSeries, iElement);
                        }

                        // Only visible series get a tooltip and have their elements returned.
                        Visibility vis = ds.Visibility;

                        if (vis == Visibility.Visible) {
                            AttachTooltip(ds, fel3d);
                            l.Add(fel3d);
                        }
                    }
                
                    // The next slice starts where this one ended, so skipped values leave no gap.
                    angle0 += angle1;
                }

                // Fills the grid row by row, one series per cell, matching the layout from
                // Measure.
                c++;
                if (c >= _ncols)
                {
                    c = 0;
                    r++;
                }

                // The label comes from the chart's series label template with the series as
                // DataContext, or else a TextBlock that copies the renderer visual's font
                // settings.
                if (!string.IsNullOrEmpty(ds.Label)) {
                    DataTemplate templ = (Chart != null) ? PieOptions.GetSeriesLabelTemplate(Chart) : null;
                    UIElement lbl = null;
                    if (templ != null) {
                        lbl = templ.LoadContent() as UIElement;
                        if (lbl as FrameworkElement != null) (lbl as FrameworkElement).DataContext = ds;
                    }
                    if (lbl == null) {
                        TextBlock tb = new TextBlock();
                        tb.Text = ds.Label;
                        Control ctl = (this as IRenderer).Visual as Control;
                        if (ctl != null) {
                            tb.FontFamily = ctl.FontFamily;
                            tb.FontSize = ctl.FontSize;
                            tb.FontStretch = ctl.FontStretch;
                            tb.FontStyle = ctl.FontStyle;
                            tb.FontWeight = ctl.FontWeight;
                        }
                        lbl = tb;
                    }
                    // Keyed by the label element, with the union of this series' slice bounds;
                    // that stays Rect3D.Empty when no slice produced an element.
                    Labels.Add(
                       lbl,
                       rct);
                }
            }

            return l.ToArray();
        }

        /// <summary>
        /// No axis adjustment is done for pies.
        /// </summary>
        internal override void AdjustAxisInternal(IAxis ax, double delta) {}

        IChartViewportSettings IView3DRenderer.GetViewportSettings()
        {
            return new PieViewPort();
        }
        private class PieViewPort : IChartViewportSettings
        {
            #region IChartViewportSettings implementation

            public bool ShowPlanes { get { return false; } }
            /// <summary>
            /// A new camera is created on every read.
            /// </summary>
            public Camera Camera
            {
                get
                {
                    PerspectiveCamera cam = new PerspectiveCamera();

                    cam.Position = new Point3D(0, -5, 5);
                    cam.LookDirection = new Vector3D(0, 0, 0);
                    cam.FieldOfView = 45;
                    
                    return cam;
                }
            }
            #endregion
        }
        #endregion
        #endregion
        /// <summary>
        /// Created lazily; Generate clears and refills it on each call.
        /// </summary>
        internal Dictionary<UIElement, Rect3D> Labels {
            get {
                if (_lbls == null)
                    _lbls = new Dictionary<UIElement, Rect3D>();
                return _lbls;
            }
        }
        private Dictionary<UIElement, Rect3D> _lbls;
    }
}
