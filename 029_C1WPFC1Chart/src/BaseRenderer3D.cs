/*
 * Turns chart series data into 3D plot elements and keeps their point labels in place on a 2D
 * canvas. BaseRenderer3D routes the explicit IView3DRenderer calls to internal virtual or abstract
 * members, builds elements from data templates, and holds a map from each label visual to its 3D
 * anchor. Renderer3D.Measure stores the data extent in _rect, and AdjustAxisInternal reads that
 * field to decide which axes get labels. Generate reads _dataInfo without calling AnalyzeData, so
 * GetRatio or Measure must run first; Generate also clears and refills Labels. ArrangeLabels then
 * projects those anchors with the view matrices.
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
    /// <summary>
    /// Base for 3D renderers: subclasses supply Measure and Generate, and may override GetRatio and
    /// GetViewportSettings, while this class exposes them through IView3DRenderer.
    /// </summary>
    public abstract class BaseRenderer3D : BaseRenderer, IView3DRenderer
    {
        /// <summary>
        /// Maps each point-label visual to the 3D point it belongs to; Generate fills it and
        /// ArrangeLabels reads it.
        /// </summary>
        Dictionary<Visual, Point3D> _lbls;        
        /// <summary>
        /// Returns the data extent in data coordinates for the given size; Renderer3D also caches
        /// the result for axis labelling.
        /// </summary>
        internal abstract Rect3D Measure(Size sz);
        /// <summary>
        /// Builds the plot elements; the argument is the Z position of the first series row in
        /// Renderer3D.
        /// </summary>
        internal abstract FrameworkElement3D[] Generate(double dz);

        internal Dictionary<Visual, Point3D> Labels
        {
            get
            {
                // Created on first access, so callers such as Generate and ArrangeLabels never see
                // null.
                if (_lbls == null)
                {
                    _lbls = new Dictionary<Visual, Point3D>();
                }
                return _lbls;
            }
        }

        #region IView3DRenderer Members

        /// <summary>
        /// Unit box proportions by default; Renderer3D stretches X or Z from the series and point
        /// counts.
        /// </summary>
        internal virtual Size3D GetRatio()
        {
            return new Size3D(1, 1, 1);
        }
        /// <summary>
        /// Explicit interface members forward to internal members, so subclasses override them
        /// without making them public.
        /// </summary>
        Rect3D IView3DRenderer.Measure(Size sz)
        {
            return Measure(sz);
        }

        FrameworkElement3D[] IView3DRenderer.Generate(double dz)
        {
            return Generate(dz);
        }

        Size3D IView3DRenderer.GetRatio()
        {
            return GetRatio();
        }

        IChartViewportSettings IView3DRenderer.GetViewportSettings()
        {
            return GetViewportSettings();
        }

        /// <summary>
        /// Null by default, meaning this renderer gives no viewport settings of its own.
        /// </summary>
        internal virtual IChartViewportSettings GetViewportSettings()
        {
            return null;
        }

        /// <summary>
        /// Returns null for a null template; otherwise loads the content, applies the style and
        /// renders it with the shared context, so the element is styled before Render runs.
        /// </summary>
        protected FrameworkElement3D CreateObjectFromTemplate( DataTemplate templ, Style style, RenderContext rc)
        {
            if (templ == null)
            {
                return null;
            }

            FrameworkElement3D e = templ.LoadContent() as FrameworkElement3D;

            // fall back to the renderer's symbol template
            if (e == null)
            {
                // If the series template did not produce a FrameworkElement3D, the renderer's
                // Symbol template is tried; if that also fails, null is returned.
                templ = Symbol as DataTemplate;
                if (templ != null)
                {
                    e = templ.LoadContent() as FrameworkElement3D;
                }
            }

            if (e != null)
            {
                if (style != null)
                {
                    e.Style = style;
                }
                ((IPlotElement)e).Render(rc);
            }
            return e;
        }

        /// <summary>
        /// Rewrites mesh positions in place, mapping only the axes whose flags are set through
        /// CoordConverter and leaving the rest unchanged.
        /// </summary>
        private void ConvertGeometry(MeshGeometry3D geometry, bool x, bool y, bool z)
        {
            Point3DCollection pts = geometry.Positions;
            int n = pts.Count;
            for (int i = 0; i < n; i++)
            {
                Point3D p = pts[i];
                if (x)
                    p.X = CoordConverter.ConvertX(pts[i].X);
                if (y)
                    p.Y = CoordConverter.ConvertY(pts[i].Y);
                if (z)
                    p.Z = CoordConverter.ConvertZ(pts[i].Z);
                // Point3D is a struct, so the changed copy has to be written back into the
                // collection for the change to stick.
                pts[i] = p;
            }
        }

        #endregion
    }

    /// <summary>
    /// Cartesian 3D renderer
    /// </summary>
    /// <remarks>
    /// Assumes flat Z-axis at this time.
    /// </remarks>
    public class Renderer3D : BaseRenderer3D
    {
        const int NumberOfSidesForRoundObjects = 96;

        #region ** dependent properties

        /// <summary>
        /// Identifies the <see cref="IsClustered"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsClusteredProperty =
            DependencyProperty.Register("IsClustered", typeof(bool), typeof(Renderer3D), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="SizeAtTop"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SizeAtTopProperty =
            DependencyProperty.Register("SizeAtTop", typeof(double), typeof(Renderer3D), new PropertyMetadata(1.0));

        #endregion

        #region ** fields

        /// <summary>
        /// One sealed template shared by all instances, built once by the static constructor.
        /// </summary>
        static DataTemplate DefSymbol;
        #endregion

        #region ** object model

        /// <summary>
        /// Gets or sets a value that determines whether series should be
        /// displayed side by side on the x-axis.
        /// </summary>
        public bool IsClustered
        {
            // Defaults to false; when true, all series share one Z row and sit side by side along
            // X.
            get { return (bool)GetValue(IsClusteredProperty); }
            set { this.SetValue(IsClusteredProperty, value); }
        }
        /// <summary>
        /// Gets or sets a number indicating how wide the top of the 
        /// plot elements is relative to the bottom.
        /// </summary>
        /// <remarks>
        /// Provides better visualization of stacked series.
        /// </remarks>
        public double SizeAtTop
        {
            // Defaults to 1.0. At 1 the taper formulas in Generate give 1 at both ends, so the
            // elements are not squeezed.
            get { return (double)GetValue(SizeAtTopProperty); }
            set { this.SetValue(SizeAtTopProperty, value); }
        }
        #endregion


        #region ** constructor

        /// <summary>
        /// Builds a template whose root is a Bar3D and seals it, so every renderer can share it as
        /// the default Symbol.
        /// </summary>
        static Renderer3D()
        {
            DataTemplate dt = new DataTemplate();
            FrameworkElementFactory fe = new FrameworkElementFactory(typeof(Bar3D));
            dt.VisualTree = fe;
            dt.Seal();
            DefSymbol = dt;
        }

        public Renderer3D()
        {
            // Each new renderer starts with the default bar template until Symbol is set.
            Symbol = DefSymbol;
        }
        #endregion

        #region ** implementation
        /// <summary>
        /// Extent from the last Measure call, Empty until then; AdjustAxisInternal checks its
        /// sizes, so Measure must run before axes get labels.
        /// </summary>
        private Rect3D _rect = Rect3D.Empty;

        /// <summary>
        /// Chooses the box proportions from the series count (x) and point count (y) after
        /// analysing the data; with no series or no points it falls back to the unit ratio.
        /// </summary>
        internal override Size3D GetRatio()
        {
            AnalyzeData(IsStacked);
            double x = _dataInfo.nser;
            double y = _dataInfo.npts;
            // Caps the stretch: clustered or stacked with 25 points gives X = min(10, 25) = 10.
            const double maxratio = 10;
            if (x > 0 && y > 0)
            {
                if (IsClustered || IsStacked)
                {
                    return new Size3D(Math.Min(maxratio, y), 1, 1);
                }
                else
                {
                    // Separate rows: with 2 series and 6 points, X becomes 3. With 4 series and 2
                    // points, Z becomes 2.
                    if (x < y)
                    {
                        return new Size3D(Math.Min(maxratio, y / x), 1, 1);
                    }
                    else
                    {
                        // With 3 series and 3 points, x < y is false and Z = min(10, 1) = 1, so
                        // the box stays a cube.
                        return new Size3D(1, 1, Math.Min(maxratio, x / y));
                    }
                }
            }
            return base.GetRatio();
        }

        /// <summary>
        /// Computes the data extent: X from the X values or point indices, padded by half a cluster
        /// width; Z with one unit per row; Y from the value range, chosen by the stacking mode.
        /// </summary>
        internal override Rect3D Measure(Size sz)
        {
            AnalyzeData(IsStacked);

            Rect3D rect = new Rect3D();
            
            // Padding is used only when NClustered reports clustering for the symbol. For example,
            // 5 points with no X values and w = 0.4 give X = -0.4 and SizeX = 4.8.
            double w = NClustered(Utils.GetIsClustered(false, Symbol))[0] > 0 ? 0.5 * GetClusterWidth() : 0.0;
            // Origin value; when it is not NaN, it is pulled into the Y minimum so bars reach it.
            double nan = GetOrigin();

            if (_dataInfo.nser > 0 && _dataInfo.npts > 0)
            {
                if (_dataInfo.ndim >= 2)
                {
                    rect.X = _dataInfo.MinX;
                    rect.SizeX = _dataInfo.MaxX - _dataInfo.MinX;
                }
                else
                {
                    rect.X = 0;
                    // Without X values the points sit at indices 0 to npts - 1.
                    rect.SizeX = (double)(_dataInfo.npts - 1);
                }
                rect.X -= w;
                rect.SizeX += 2 * w;

                // Rows are centred on whole numbers starting at 0, so the row depth is 1 when
                // series share a row and nser otherwise.
                rect.Z = -0.5;
                rect.SizeZ = IsClustered || IsStacked ? 1 : _dataInfo.nser;
                double minv = 0d;
                double maxv = 0d;

                if (IsStacked100)
                {
                    // Min and max are multiplied by 100 for the percent scale; if they are equal,
                    // the range falls back to 0 to 100.
                    minv = _dataInfo.MinVals[0] * 100;
                    maxv = _dataInfo.MaxVals[0] * 100;
                    if (minv == maxv)
                    {
                        minv = 0;
                        maxv = 100;
                    }
                    rect.Y = minv;
                    rect.SizeY = maxv - minv;
                }
                else if (IsStacked)
                {
                    minv = _dataInfo.MinVals[0];
                    maxv = _dataInfo.MaxVals[0];
                    // Stacked ranges always include zero, so every stack grows from the baseline.
                    if (maxv < 0) maxv = 0;
                    if (minv > 0) minv = 0;
                    rect.Y = minv;
                    rect.SizeY = maxv - minv;
                }
                else
                {
                    minv = _dataInfo.MinVals[0];
                    maxv = _dataInfo.MaxVals[0];
                    if (!double.IsNaN(nan))
                    {
                        minv = Math.Min(minv, nan);
                    }
                    // A flat range is widened by 10% each way, so 5 becomes 4.5 to 5.5. When both
                    // are 0, d is 0, SizeY stays 0 and the Y axis gets no labels.
                    if (minv == maxv)
                    {
                        double d = Math.Abs(minv * 0.1);
                        minv -= d;
                        maxv += d;
                    }

                    rect.Y = minv;
                    rect.SizeY = maxv - minv;
                }
            }

            if (Inverted)
            {
                // Inverted swaps X and Y, with their sizes, and leaves Z unchanged.
                rect = new Rect3D(rect.Y, rect.X, rect.Z, rect.SizeY, rect.SizeX, rect.SizeZ);
            }

            _rect = rect;
            return rect;
        }

       /// <summary>
       /// Makes the axis visible and adds labels only when _rect has a positive size on it.
       /// ItemNames label the category axis: X normally, Y when inverted.
       /// </summary>
       internal override void  AdjustAxisInternal( IAxis ax, double delta)
        {
            ax.Visible = true;

            switch (ax.AxisType)
            {
                case AxisType.Y:
                    if (_rect.SizeY > 0)
                    {
                        // Tick values and texts come from the axis range; only the label texts are
                        // replaced by ItemNames.
                        ValueLabels vl = ValueLabels.Create(ax.Min, ax.Max, ax);
                        if (ItemNames != null && Inverted)
                        {
                            ax.AddLabels(vl.Vals, ItemNames);
                        }
                        else
                        {
                            ax.AddLabels(vl.Vals, vl.Lbls);
                        }
                    }
                    break;
                case AxisType.X:
                    if (_rect.SizeX > 0)
                    {
                        ValueLabels vl = ValueLabels.Create(ax.Min, ax.Max, ax);
                        if (ItemNames != null && !Inverted)
                        {
                            ax.AddLabels(vl.Vals, ItemNames);
                        }
                        else
                        {
                            ax.AddLabels(vl.Vals, vl.Lbls);
                        }
                    }
                    break;
                case AxisType.Z:
                    if (_rect.SizeZ > 0)
                    {
                        // In separate-row mode SizeZ equals the series count, so this adds one Z
                        // label per series.
                        int n = (int)_rect.SizeZ;
                        if (IsClustered || IsStacked)
                        {
                            n = 0;
                        }
                        if (n > 0)
                        {
                            double[] vals = new double[n];
                            string[] lbls = new string[n];
                            for (int i = 0; i < n; i++)
                            {
                                // Each row label sits at its row index plus delta. A blank series
                                // label becomes "Series " plus the index.
                                vals[i] = i + delta;
                                string label = Series[i].Label;
                                if (!string.IsNullOrEmpty(label))
                                    lbls[i] = label;
                                else
                                    lbls[i] = "Series " + i.ToString();
                            }
                            ax.AddLabels(vals, lbls);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks every series and point, turns values into view coordinates, builds one element per
        /// point plus an optional connection element per series, and records label anchors. It
        /// returns null, not an empty array, when there is no data.
        /// </summary>
        internal override FrameworkElement3D[] Generate(double zshift)
        {
            Labels.Clear();
            
            int nser = _dataInfo.nser;
            int npts = _dataInfo.npts;

            // guard..

            if (nser == 0 || npts == 0)
            {
                return null;
            }

            // convenient way of viewing plot elements

            List<FrameworkElement3D> res = new List<FrameworkElement3D>();

            // cache some vars

            double sx = SizeX * 0.5;            // plot element size
            double sx2 = sx;
            // Value baseline in view coordinates, taken from the value axis at 0.
            double yorg = -1;                   // Y origin is XZ plane (as vertical plot elements are flat along XZ)
            double x = 0;                       // X iterator
            double y = zshift;                  // Y iterator
            double acy = 0;                     // adjusted x (for clustering)

            // convert to screen coordinates

            if (Inverted)
            {
                sx = Math.Abs(CoordConverter.ConvertY(sx) - CoordConverter.ConvertY(0));
                yorg = CoordConverter.ConvertX(0);
            }
            else
            {
                sx = Math.Abs(CoordConverter.ConvertX(sx) - CoordConverter.ConvertX(0));
                yorg = CoordConverter.ConvertY(0);
            }
            sx2 = Math.Abs(CoordConverter.ConvertZ(sx2) - CoordConverter.ConvertZ(0));

            // Using the smaller of the two half-widths keeps the footprint square in view space.
            sx = sx2 = Math.Min(sx, sx2);       // equal size

            if (IsClustered)
            {
                // Clustering divides the slot among the series, so each series gets an equal
                // share.
                sx = sx2 = sx / nser;              // cluster width
            }

            // Running total per point over the series drawn so far (in percent for 100% stacking);
            // drives the stacked heights and the taper.
            double[] pp = new double[npts];     // previous original Y values
            // Separate positive and negative running sums, used only for the bounds of stacked
            // elements.
            double[] sp = IsStacked ? new double[npts] : null; // previous positive stacked values 
            double[] sn = IsStacked ? new double[npts] : null; // previous negative stacked values 

            for (int s = 0; s < nser; s++)
            {
                IDataSeriesInfo dsinfo = Series[s];
                DataSeries ds = dsinfo as DataSeries;

                // create shape style if needed...
                if (ds.SymbolShape == null)
                {
                    // The generated style is stored on the series, so it stays the same when the
                    // chart is generated again.
                    ds.SymbolShape = StyleGen.Next();
                }
                ShapeStyle ss = ds.SymbolShape;
                // cache some vars
                double[,] vals = dsinfo.GetValues();
                // Row 0 holds the values and row 1, when present, the X values; columns are
                // points.
                int maxp = vals != null ? vals.GetLength(1) : 0;
                int valcnt = vals != null ? vals.GetLength(0) : 0;

                // shared context
                RenderContext mc = new RenderContext(this, ds, maxp);
                mc.ViewBounds = CoordConverter.ViewBounds;
               
                FrameworkElement3D ret = null;

                for (int np = 0; np < maxp; np++)
                {


                    // update style generator
                    if (ColorScheme == ColorScheme.Point)
                    {
                        // With the Point scheme, the style follows the point index, so the same
                        // index gets the same look in every series.
                        ss = StyleGen.GetStyle(np);
                    }


                    double dx = 0;

                    // The category defaults to the point index; it is replaced by the X value when
                    // the series has one.
                    x = acy;
                   

                    double cy = CoordConverter.ConvertZ(y);
                    if (valcnt >= 2)
                    {
                        x = vals[1, np];
                    }
                    double sy = vals[0, np];

                    // Decided before NaN values are zeroed, so a NaN point in a stack gets zero
                    // height and still has no label.
                    bool nullpoint = double.IsNaN(sy) || double.IsNaN(x);

                    if (IsStacked && double.IsNaN(sy))
                    {
                        sy = 0;
                    }

                    // convert to wpf values
                    if (Inverted)
                    {
                        dx = CoordConverter.ConvertX(sy) - yorg;
                        x = CoordConverter.ConvertY(x);
                    }
                    else
                    {
                        dx = CoordConverter.ConvertY(sy) - yorg;
                        x = CoordConverter.ConvertX(x);
                    }

                    // plot element size
                    double sizely = 1;
                    double sizetop = SizeAtTop;

                    // Stacking: each element starts at the previous total, and the taper shrinks
                    // with height. For example, with SizeAtTop 0.5, Stacked 10, a previous total
                    // of 4 and a value of 3: the bottom is 0.5 + 0.6 × 0.5 = 0.8 and the top is
                    // 0.5 + 0.3 × 0.5 = 0.65, which is where the next series starts.
                    if (IsStacked)
                    {
                        if (s > 0)
                        {
                            mc.SetPrevious(pp[np]);
                        }
                        if (Inverted)
                        {
                            yorg = CoordConverter.ConvertX(pp[np]);
                        }
                        else
                        {
                            yorg = CoordConverter.ConvertY(pp[np]);
                        }

                        // calculate top size
                        if (s == 0)
                        {
                            sizely = 1; // len sz at btm
                        }
                        else
                        {
                            // size (note pp is prev original)
                            if (IsStacked100) // 100%, use normalized pp
                            {
                                sizely = sizetop + (1 - pp[np] * 0.01) * (1 - sizetop);
                            }
                            else
                            {
                                // A zero in Stacked for this point leaves the bottom at 1 and the
                                // top at SizeAtTop, avoiding a division by zero.
                                if (_dataInfo.Stacked[0, np] != 0)
                                {
                                    sizely = sizetop + (1 - pp[np] / _dataInfo.Stacked[0, np]) * (1 - sizetop);
                                }
                                // else, leave at sizetop
                            }
                        }

                        if (IsStacked100) // normalize
                        {
                            if (_dataInfo.Stacked[0, np] != 0)
                            {
                                pp[np] += 100 * sy / _dataInfo.Stacked[0, np];
                            }
                        }
                        else
                        {
                            pp[np] += sy;
                        }
                        

                        // calculate size for top
                        if (s == nser - 1)
                        {
                            // The top series always ends at SizeAtTop exactly.
                            sizetop = SizeAtTop;
                        }
                        else
                        {
                            if (IsStacked100)  // 100%, use normalized pp
                            {
                                sizetop += (1 - pp[np] * 0.01) * (1 - sizetop);
                            }
                            else
                            {
                                if (_dataInfo.Stacked[0, np] != 0)
                                {
                                    sizetop += (1 - pp[np] / _dataInfo.Stacked[0, np]) * (1 - sizetop);
                                }
                                // else leave at sizetop.
                            }
                        }

                        if (Inverted)
                        {
                            // Height spans from the previous running total to the new one.
                            dx = CoordConverter.ConvertX(pp[np]) - yorg;
                        }
                        else
                        {
                            dx = CoordConverter.ConvertY(pp[np]) - yorg;
                        }
                    }

                    else if (IsClustered)
                    {
                        // Spreads the series evenly around the point. With 3 series the offsets
                        // are -2sx, 0 and +2sx.
                        x += 2 * sx * s - sx * (nser - 1);
                    }


                    // cache template
                    DataTemplate plocalTempl = ds.Symbol as DataTemplate;
                    // The renderer's Symbol is used only when the series keeps its default symbol;
                    // otherwise there may be no template.
                    if (plocalTempl == null && ds.IsDefaultSymbol)
                    {
                        plocalTempl = Symbol as DataTemplate;
                    }

                    // The anchor point swaps axes when inverted; mc.Current then serves as the
                    // label anchor and as the centre of the fallback shape.
                    if (Inverted)
                    {
                        mc.SetPoint(np, yorg + dx, x, cy);
                    }
                    else
                    {
                        mc.SetPoint(np, x, yorg + dx, cy);
                    }

                    // hook label up...
                    DataPoint pt = ds.CreateDataPoint(s, np);
                    Visual lbl = null;
                    // Null points get no label. Each label gets the data point as its DataContext
                    // and is anchored at the current point.
                    if (ds.PointLabelTemplate != null && !nullpoint)
                    {
                        lbl = ds.PointLabelTemplate.LoadContent() as Visual;
                        if (lbl != null)
                        {
                            FrameworkElement flbl = lbl as FrameworkElement;
                            if (flbl != null)
                            {
                                flbl.DataContext = pt;
                            }
                            Labels.Add(lbl, mc.Current);
                        }
                    }

                    // An element is built only when there is a template or a tooltip to attach.
                    if (plocalTempl != null || ds.PointToolTip != null)
                    {
                        Rect3D r = Rect3D.Empty;

                        // Stacked bounds use separate positive and negative sums, so negative
                        // values stack down from zero on their own. For example, 3 then -2 give 0
                        // to 3 and 0 to -2. This replaces the yorg and dx set above.
                        if (IsStacked)
                        {
                            double vl = vals[0, np];
                            if (double.IsNaN(vl))
                            {
                                vl = 0;
                            }
                            double vp = vl >= 0 ? sp[np] : sn[np];
                            double vq = vl >= 0 ? sp[np] + vl : sn[np] + vl;
                            if (IsStacked100)
                            {
                                vp = 100 * vp / _dataInfo.Stacked[0, np];
                                vq = 100 * vq / _dataInfo.Stacked[0, np];
                            }
                            if (Inverted)
                            {
                                yorg = CoordConverter.ConvertX(vp);
                                dx = CoordConverter.ConvertX(vq) - yorg;
                            }
                            else
                            {
                                yorg = CoordConverter.ConvertY(vp);
                                dx = CoordConverter.ConvertY(vq) - yorg;
                            }
                            if (vl >= 0)
                            {
                                sp[np] += vl;
                            }
                            else
                            {
                                sn[np] += vl;
                            }
                        }
                        // A negative height becomes a box starting at the lower end with a
                        // positive size. The box is built in the normal layout and swapped for
                        // inverted charts.
                        if (dx < 0)
                        {
                            r = new Rect3D(new Point3D(x - sx, yorg + dx, cy - sx2), new Size3D(2 * sx, -dx, 2 * sx2));
                        }
                        else
                        {
                            r = new Rect3D(new Point3D(x - sx, yorg, cy - sx2), new Size3D(2 * sx, dx, 2 * sx2));
                        }
                        if (Inverted)
                        {
                            r = new Rect3D(r.Y, r.X, r.Z, r.SizeY, r.SizeX, r.SizeZ);
                        }

                        mc.Bounds = r;

                        if (plocalTempl != null)
                        {
                            ret = CreateObjectFromTemplate(
                                plocalTempl,
                                ds.SymbolStyle,
                                mc);

                            if (ret != null)
                            {
                                ret.Label = lbl;
                                ret.DataContext = pt;
                                ret.DataPoint = pt;
                                ret.SetShape(ss);
                                ret.Name = ds.GetElementName(s, np);

                                // Applies the bottom and top taper computed above to the element's
                                // mesh.
                                ret.TransformMesh = new SqueezeMeshTransform(sizely, sizetop);
                                // Hidden series still get their elements built and labels
                                // recorded, but the elements are not returned.
                                if (ds.Visibility == Visibility.Visible)
                                {
                                    res.Add(ret);
                                    AttachTooltip(ds, ret);
                                }
                            }
                        }
                        else
                        {
                            // create non-user objects...
                            BarShape3D bshape = new BarShape3D();
                            bshape.EdgeSmoothing = 0;
                            bshape.Style = PlotStyle.Point;
                            ret = new FrameworkElement3D(bshape);

                            ret.DataPoint = pt;

                            ret.Material = new SpecularMaterial(Brushes.Transparent, 0);
                            ret.Fill = Brushes.White;

                            double szx = ((BaseRenderer)mc.Renderer).SizeX;

                            Point3D origin = mc.Current;

                            if (IsStacked)
                            {
                                // Sizes are fractions of SizeX: with SizeX 1, a stacked box is
                                // 0.25 × 0.25 × 1.05.
                                bshape._sz = new Size3D(0.25 * szx, 0.25 * szx, 1.05 * szx);
                            }
                            else
                            {
                                bshape._sz = new Size3D(0.15 * szx, 0.15 * szx, 1.05 * szx);
                            }

                            bshape._loc = new Point3D(origin.X - 0.5 * bshape._sz.X, origin.Y - 0.5 * bshape._sz.Y, origin.Z - 0.5 * bshape._sz.Z);

                            res.Add(ret);
                            AttachTooltip(ds, ret);
                        }
                    }

                    // Advances the default category index to the next point.
                    acy++;
                }

                if (vals != null)
                {
                    // The series connection template comes first, then the renderer's; a null
                    // template yields no element.
                    DataTemplate lineTempl = ds.Connection as DataTemplate;

                    if (lineTempl == null)
                    {
                        lineTempl = Connection as DataTemplate;
                    }

                    // Gives the connection a depth of one share per series; for a connection
                    // element the point index is -1.
                    mc.Bounds = new Rect3D(0, 0, 0, 0, 0, 1d / nser);
                    ret = CreateObjectFromTemplate(
                        lineTempl,
                        ds.ConnectionStyle,
                        mc);

                    if (ret != null)
                    {
                        ret.DataPoint = new DataPoint(ds, s, -1, null);
                        if (ds.ConnectionShape == null)
                        {
                            ds.ConnectionShape = StyleGen.Next(false);
                        }
                        ret.SetShape(ds.ConnectionShape);
                        if (ds.Visibility == Visibility.Visible)
                        {
                            res.Add(ret);
                        }
                    }
                }

                if (!IsClustered && !IsStacked)
                {
                    // Only separate-row mode moves the next series to a new Z row; clustered and
                    // stacked series share the starting row.
                    y++;
                }
                // Resets the default category index so the next series starts again at 0.
                acy = 0; // needed for clustering
            }
                    
            return res.ToArray();
        }

        internal override AxisView AxisView
        {
            get
            {
                // Identifies this renderer's axis layout to its callers.
                return C1.WPF.C1Chart.AxisView.Cartseian3D;
            }
        }
        /// <summary>
        /// Places each label on the canvas: it projects the 3D anchor with m3, maps its X and Y
        /// through m2, then centres the label on that point using its size. Visuals that are not
        /// UIElements are skipped.
        /// </summary>
        internal override void ArrangeLabels(Matrix3D m3, Matrix m2)
        {
            foreach (KeyValuePair<Visual, Point3D> kvp in Labels)
            {
                UIElement fe = kvp.Key as UIElement;
                if (fe != null)
                {
                    // transform shared 3D matrix into 2D matrix
                    Point3D plblp = m3.Transform(kvp.Value);
                    Point plblp2 = m2.Transform(new Point(plblp.X, plblp.Y));
                    Size lblsz = Utils.GetSize(fe);

                    plblp2 = new Point(plblp2.X - lblsz.Width * 0.5, plblp2.Y - lblsz.Height * 0.5);

                    // put label there

                    Canvas.SetLeft(fe, plblp2.X);
                    Canvas.SetTop(fe, plblp2.Y);
                }
            }
        }

        #endregion
    }
}
