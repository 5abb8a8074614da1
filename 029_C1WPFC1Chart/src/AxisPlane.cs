/*
 * Draws one axis of a 3D chart (its line, major ticks, value labels and title) on a 2D canvas,
 * then shows that canvas in 3D as a rectangle painted with a VisualBrush of itself. Build makes a
 * ValueLabel for each value inside [_min, _max] and calls Arrange. Arrange measures the labels,
 * lays out the title, sets the canvas size in normalized units and moves the four mesh corners;
 * OnRender then draws the line and ticks. Values map to canvas x from _dx to _dx + 2*_ext, so the
 * half-label margin _dx lies outside the axis on both sides. SelectBestPosition takes the view
 * matrix and camera position each time the view changes, moves the plane to an edge of the box and
 * flips or rotates the labels so they read correctly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    internal class AxisPlane : AxisCanvas, IAxis
    {
        /// <summary>
        /// One scale followed by one rotation, shared by every label Viewbox and the title.
        /// SelectBestPosition therefore flips or turns all of them at once by changing Scale and
        /// Rotate.
        /// </summary>
        internal class LabelTransform
        {
            ScaleTransform _st = new ScaleTransform(1, 1);
            RotateTransform _rt = new RotateTransform(0);
            TransformGroup _trans = new TransformGroup();

            public LabelTransform()
            {
                _trans.Children.Add(_st);
                _trans.Children.Add(_rt);
            }
            public ScaleTransform Scale
            {
                get { return _st; }
            }
            public RotateTransform Rotate
            {
                get { return _rt; }
            }
            public Transform Transform
            {
                get { return _trans; }
            }
        }

        /// <summary>
        /// Gives the extensions of all three axes and the far and near corner indices used to
        /// choose a placement.
        /// </summary>
        internal View _view;

        Pen _pen;
        Pen _tickpen;
        Brush _fg;
        /// <summary>
        /// _dx is half the widest label's width in canvas units, set by Arrange. _annoHeight and
        /// _titleHeight are the heights of the label row and the title, set by CalcH.
        /// </summary>
        double _dx, _annoHeight = 0.1, _titleHeight = 10;

        /// <summary>
        /// Four pairs of corner indices: entries 2j and 2j+1 belong to candidate placement j. The
        /// constructor fills them by axis type, and SelectBestPosition checks them against the
        /// view's far and near points.
        /// </summary>
        int[] _ipos = new int[8];

        LabelTransform _labelTransform = new LabelTransform();

        /// <summary>
        /// _ext is half the axis length, so the axis spans -_ext.._ext. _left and _right are the
        /// canvas edges including the _dx margin; Arrange sets them and GetPoints reads them.
        /// </summary>
        double _ext = 1, _left = -1, _right = 1;
        /// <summary>
        /// Total depth of the canvas (labels, title and ticks) in normalized units; CalcH treats
        /// values of zero or below as 0.2.
        /// </summary>
        double _axsize = 0.2;

        bool _lineAtTop = true;
        bool _tickAtTop = true;

        /// <summary>
        /// Major tick height in canvas units, rescaled by CalcH.
        /// </summary>
        double _tickRH = 0;

        ValueLabel[] _vls;
        Viewbox _vbTitle;

        internal double _pix2coord = 10.0;

        /// <summary>
        /// ClipToBounds keeps labels and ticks inside the canvas that the VisualBrush paints. An
        /// axis type not handled by the switch leaves every corner pair at zero.
        /// </summary>
        internal AxisPlane(Axis ax, View view, AxisType axisType)
            : base(ax)
        {
            _view = view;
            this.ClipToBounds = true;

            switch (axisType)
            {
                case AxisType.X:
                    _ipos[0] = 0;
                    _ipos[1] = 4;
                    _ipos[2] = 1;
                    _ipos[3] = 5;
                    _ipos[4] = 2;
                    _ipos[5] = 6;
                    _ipos[6] = 3;
                    _ipos[7] = 7;
                    break;
                case AxisType.Y:
                    _ipos[0] = 0;
                    _ipos[1] = 2;
                    _ipos[2] = 4;
                    _ipos[3] = 6;
                    _ipos[4] = 5;
                    _ipos[5] = 7;
                    _ipos[6] = 1;
                    _ipos[7] = 3;
                    break;
                case AxisType.Z:
                    _ipos[0] = 0;
                    _ipos[1] = 1;
                    _ipos[2] = 2;
                    _ipos[3] = 3;
                    _ipos[4] = 6;
                    _ipos[5] = 7;
                    _ipos[6] = 4;
                    _ipos[7] = 5;
                    break;
            }

        }

        /// <summary>
        /// Gives each value's distance from the start of the axis (0..2*_ext). It removes _dx from
        /// ToNormal, and values outside [_min, _max] become NaN so the array stays index-aligned
        /// with _vals. Returns null when there are no values.
        /// </summary>
        internal double[] GetNormalValues()
        {
            if (_vals != null)
            {
                int s = _vals.Count;
                double[] ret = new double[s];
                for (int i = 0; i < s; i++)
                {
                    if (_vals[i] >= _min && _vals[i] <= _max)
                    {
                        ret[i] = ToNormal(_vals[i]) - _dx;
                    }
                    else
                    {
                        ret[i] = double.NaN;
                    }
                }
                return ret;
            }
            return null;
        }

        internal double Extension
        {
            get { return _ext; }
            set { _ext = value; }
        }

        public Brush Foreground
        {
            get { return _fg; }
            set { _fg = value; }
        }

        /// <summary>
        /// Canvas x of a value, including the _dx margin. Example: _min 0, _max 10, _ext 1, _dx
        /// 0.1; value 5 gives 0.1 + 2*0.5 = 1.1, and value 0 gives 0.1, or 2.1 when reversed.
        /// </summary>
        double ToNormal(double val)
        {
            if (ReversedInternal)
                return _dx + 2 * _ext * (1 - (val - _min) / (_max - _min));
            return _dx + 2 * _ext * (val - _min) / (_max - _min);
        }

        /// <summary>
        /// Centered coordinate from -_ext to _ext without the margin. With _ext 1, _min gives -1,
        /// or +1 when reversed.
        /// </summary>
        internal double Convert(double val)
        {
            if (ReversedInternal)
                return _ext - 2 * _ext * (val - _min) / (_max - _min);
            return -_ext + 2 * _ext * (val - _min) / (_max - _min);
        }
       
        /// <summary>
        /// Created on first use with the Foreground brush of that moment and a thickness of 0.01
        /// canvas units, then cached.
        /// </summary>
        Pen Pen
        {
            get
            {
                if (_pen == null)
                {
                    _pen = new Pen(Foreground, 0.01);
                }
                return _pen;
            }
        }

        /// <summary>
        /// The thickness is refreshed on every read as 0.01 * MajorTickThickness. The brush is
        /// replaced by MajorTickStroke when that is set; otherwise it keeps the Foreground brush
        /// captured when the pen was made.
        /// </summary>
        Pen TickPen
        {
            get
            {
                if (_tickpen == null)
                {
                    _tickpen = new Pen(Foreground, 0.02);
                }
                _tickpen.Thickness = 0.01 * _axis.MajorTickThickness;
                if (_axis.MajorTickStroke != null)
                {
                    _tickpen.Brush = _axis.MajorTickStroke;
                }
                return _tickpen;
            }
        }

        internal double AxisSize
        {
            get { return _axsize; }
            set { _axsize = value; }
        }

        private double AnnoHeight
        {
            get { return _annoHeight; }
            set { _annoHeight = value; }
        }

        internal double TitleHeight
        {
            get { return _titleHeight; }
            set { _titleHeight = value; }
        }

        /// <summary>
        /// A change calls Arrange, because the title position and the label offsets depend on
        /// whether the line is at the top or the bottom.
        /// </summary>
        internal bool LineAtTop
        {
            get { return _lineAtTop; }
            set 
            {
                if (_lineAtTop != value)
                {
                    _lineAtTop = value;
                    Arrange();
                }
            }
        }

        internal bool TickAtTop
        {
            get { return _tickAtTop; }
            set 
            {
                if (_tickAtTop != value)
                {
                    _tickAtTop = value;
                    InvalidateVisual();
                }
            }
        }

        internal LabelTransform AnnoTransform
        {
            get { return _labelTransform; }
        }

        /// <summary>
        /// Estimates how many labels fit along the axis. It formats two probe values padded 10%
        /// beyond the range, measures the larger, applies the rotated bounding box, scales it to
        /// label height and divides the axis length by that width. Example: probe 40x10, no angle,
        /// AnnoHeight 0.1, Extension 1: aw1 = 40*0.1/10 = 0.4, result (int)(2/0.4) = 5.
        /// </summary>
        public override int GetAnnoNumber()
        {
            double diff = Max - Min;
            int prec = Utils.NicePrecision(diff);
            // Math.Round accepts only 0..15 digits, so any other precision falls back to 0.
            if (prec < 0 || prec > 15)
                prec = 0;

            double dif = 0.1 * diff;
            double x1 = Math.Round(Min - dif, prec);
            double x2 = Math.Round(Max + dif, prec);

            // The ValueLabel constructor adds each probe's Viewbox to Children, so both are
            // removed again below.
            ValueLabel v1 = new ValueLabel(x1, Format(x1), this, 0);
            ValueLabel v2 = new ValueLabel(x2, Format(x2), this, 1);

            Size s1 = v1.GetSize();
            Size s2 = v2.GetSize();

            Size max1 = new Size(Math.Max(s1.Width, s2.Width), Math.Max(s1.Height, s2.Height));

            // Recomputes AnnoHeight from the probe size before it is used below.
            CalcH(max1);
            double corr = 1;
            if (AnnoAngleInternal != 0)
            {
                double w = max1.Width;
                double h = max1.Height;
                double ang = (Math.PI / 180) * AnnoAngleInternal;
                // Bounding box of the rotated label. At 90 degrees a 40x10 label becomes 10x40, so
                // corr = 0.25 and ah = 0.1/0.25 = 0.4, giving aw1 = 10*0.4/40 = 0.1.
                max1.Width = h * Math.Abs(Math.Sin(ang)) + w * Math.Abs(Math.Cos(ang));
                max1.Height = h * Math.Abs(Math.Cos(ang)) + w * Math.Abs(Math.Sin(ang));
                corr = max1.Width / max1.Height;
            }
            double ah = AnnoHeight / corr;
            double aw1 = max1.Width * ah / max1.Height;

            Children.Remove(v1.Viewbox);
            Children.Remove(v2.Viewbox);

            int iret = (int)(2.0 * Extension / aw1);
            return iret;
        }

        double CalcH()
        {
            return CalcH(Size.Empty);
        }

        /// <summary>
        /// Adds the label row height, the title height and the tick height in label units, then
        /// splits AxisSize among them in proportion. Example: labels 20, title 10, tick 10 give h =
        /// 40; with AxisSize 0.2, AnnoHeight = 0.1, TitleHeight = 0.05 and _tickRH = 0.05.
        /// </summary>
        double CalcH(Size max)
        {
            double h = 0;

            int cnt = _vls != null ? _vls.Length : 0;
           
            // Size.Empty means measure the current labels; GetAnnoNumber passes its probe size
            // instead.
            if (max.IsEmpty)
            {
                max = new Size();
                for (int i = 0; i < cnt; i++)
                {
                    if (_vls[i] != null)
                    {
                        Size s = _vls[i].GetSize();


                        if (s.Width > max.Width)
                            max.Width = s.Width;
                        if (s.Height > max.Height)
                            max.Height = s.Height;

                    }
                }
            }

            if (AnnoAngleInternal != 0)
            {
                double w = max.Width;
                double ht = max.Height;
                double ang = (Math.PI / 180) * AnnoAngleInternal;
                max.Width = ht * Math.Abs(Math.Sin(ang)) + w * Math.Abs(Math.Cos(ang));
                max.Height = ht * Math.Abs(Math.Cos(ang)) + w * Math.Abs(Math.Sin(ang));
            }

            h += max.Height;

            Size ts = new Size();
            if (TitleInternal != null)
            {
                 ts = Utils.GetSize(TitleInternal);
                h += ts.Height;
            }

            h += MajorTickHeightInternal;

            double ax = AxisSize;
            if (ax <= 0)
                ax = 0.2;

            AnnoHeight = max.Height / h * ax;
            // When no title Viewbox has been built, TitleHeight is 0 even though the title's
            // height still counts in h.
            TitleHeight = _vbTitle != null ? ts.Height * ax / h : 0.0;

            _tickRH = MajorTickHeightInternal * ax / h;

            return h;
        }

        /// <summary>
        /// Measures the labels again, computes _dx, places the title, sets Width and Height,
        /// positions each label (raising AnnoCreated), copies the new corners into the mesh and
        /// redraws. It reads _vals and _vls, so Build must have filled them first.
        /// </summary>
        internal void Arrange()
        {
            CalcH();

            int cnt = _vls != null ? _vls.Length : 0;

            if (_axis.AnnoPosition == AnnoPosition.None)
                cnt = 0;

            Size max = new Size();
            for (int i = 0; i < cnt; i++)
            {
                if (_vls[i] != null)
                {
                    Size s = _vls[i].GetSize();    
            
                    if ( s.Width > max.Width )
                        max.Width = s.Width;
                    if ( s.Height > max.Height )
                        max.Height = s.Height;
                }
            }
            double corr = 1;
            if (AnnoAngleInternal != 0)
            {
                double w = max.Width;
                double h = max.Height;
                double ang = (Math.PI / 180) * AnnoAngleInternal;
                max.Width = h * Math.Abs(Math.Sin(ang)) + w * Math.Abs(Math.Cos(ang));
                max.Height = h * Math.Abs(Math.Cos(ang)) + w * Math.Abs(Math.Sin(ang));
                // corr is the rotated height divided by the unrotated height; it scales the label
                // row and drives the vertical shift below.
                corr = max.Height / h;
            }
            double ah = corr;
            double tickh = _tickRH;
            double y = 0.0;
            if (max.Height == 0)
                _dx = 0;
            else
            {
                y = AnnoHeight;
                y *= ah;
                // Half the widest label scaled to row height y. Example: max 40x10, no angle,
                // AnnoHeight 0.1: _dx = 40*0.1/10*0.5 = 0.2.
                _dx = max.Width * y / max.Height * 0.5;
            }

            double th = 0.0;
            if (_vbTitle != null)
            {
                _vbTitle.Height = TitleHeight;
                _vbTitle.Width = 2 * _ext;
                FrameworkElement fe = TitleInternal as FrameworkElement;
                if (fe != null)
                {
                    _vbTitle.HorizontalAlignment = fe.HorizontalAlignment;
                    _vbTitle.VerticalAlignment = fe.VerticalAlignment;
                }
                Canvas.SetLeft(_vbTitle, _dx);
                // With the line at the top, the title sits below the tick band and label row;
                // otherwise it starts at the top of the canvas and the labels follow it.
                if (LineAtTop)
                    Canvas.SetTop(_vbTitle, y + tickh);
                else
                    Canvas.SetTop(_vbTitle, 0);

                th = _vbTitle.Height;
                y += th;
            }

            this.Height = y + tickh;

            // The canvas covers the axis plus _dx on each side: _ext 1 and _dx 0.2 give a Width of
            // 2.4.
            _left = -_ext - _dx;
            _right = _ext + _dx;
            this.Width = (_right - _left);
            for (int i = 0; i < cnt; i++)
            {
                if (_vls[i] != null)
                {

                    UIElement el = _vls[i].Element;
                    Viewbox vb = _vls[i].Viewbox;
                    // Labels whose index is past the current value count are not repositioned.
                    if ( i < _vals.Count)
                    {
                        AnnoCreatedEventArgs args = new AnnoCreatedEventArgs(this, el, i, _vals[i]);
                        Axis.FireAnnoCreated(args);
                        if (args.Cancel)
                            el = null;
                        else
                            el = args.Label;

                        if (el != null && vb != null )
                        {
                            Size s = el.DesiredSize;
                            // Scales the label to the row height and keeps its aspect ratio:
                            // DesiredSize 40x10 with AnnoHeight 0.1 becomes 0.4x0.1, centered on
                            // the value's x.
                            double corr1 = AnnoHeight / s.Height;
                            s.Height = AnnoHeight;
                            s.Width *= corr1;
                            double x = ToNormal(_vals[i]);
                            double xp = 0.0;
                            double offset = 0.5 * s.Width;
                            // Labels go below the tick band when the line is at the top, and below
                            // the title otherwise.
                            double oy = LineAtTop ? tickh : th;

                            Visibility vis = Visibility.Visible;
                            // On the Z axis, a label that would cross either canvas edge is
                            // collapsed rather than clipped.
                            if (this.AxisType == AxisType.Z)
                            {
                                if (x - offset < 0 || x + offset > this.Width)
                                {
                                    vis = System.Windows.Visibility.Collapsed;
                                }
                            }

                            Canvas.SetLeft(vb, x - offset);
                            // Shifts the box up by half of the height gained through rotation;
                            // with no angle, ah is 1 and there is no shift.
                            Canvas.SetTop(vb, xp + oy - 0.5 * (1 - ah) * s.Height);
                            vb.Width = s.Width; 
                            vb.Height = s.Height;
                            vb.Visibility = vis;
                        }
                    }
                }
            }

            // Changes the existing mesh in place, so the plane already in the scene follows the
            // new size. Reading AxPlane here creates the plane after Build has reset it.
            Point3D[] pts = GetPoints();
            MeshGeometry3D g = AxPlane.Model.Geometry as MeshGeometry3D;
            g.Positions[0] = pts[0];
            g.Positions[1] = pts[1];
            g.Positions[2] = pts[2];
            g.Positions[3] = pts[3];

            InvalidateVisual();
        }

        /// <summary>
        /// Reuses one Viewbox for the title and gives it the shared label transform, so the title
        /// flips and rotates with the labels.
        /// </summary>
        void BuildTitle()
        {
            if (TitleInternal != null)
            {
                if (_vbTitle == null)
                    _vbTitle = new Viewbox();

                DetachTitle(TitleInternal as FrameworkElement, _vbTitle);
                _vbTitle.Child = TitleInternal;
                _vbTitle.DataContext = this;
                _vbTitle.RenderTransformOrigin = new Point(0.5, 0.5);
                _vbTitle.RenderTransform = AnnoTransform.Transform; 
                Children.Add(_vbTitle);
            }
        }

        /// <summary>
        /// Resets the plane and children, snapshots the values and labels, and uses the shorter
        /// count of the two. Only values inside [_min, _max] get a ValueLabel; the remaining
        /// entries stay null and every later loop skips them.
        /// </summary>
        internal void Build()
        {
            _plane = null;
            Children.Clear();

            double[] vals = _vals.ToArray();
            object[] lbls = _lbls.ToArray();

            int cnt  = vals != null ? vals.Length : 0;
            cnt = lbls != null ? Math.Min(cnt, lbls.Length) : 0;

            _vls = new ValueLabel[cnt];

            for (int i = 0; i < cnt; i++)
            {
                if ( vals[i] >= _min && vals[i] <= _max)
                    _vls[i] = new ValueLabel(vals[i], lbls[i], this, i);
            }

            BuildTitle();

            Background = new SolidColorBrush(Colors.Transparent);
            Arrange();
        }

		protected override void OnRender(DrawingContext dc)
		{
			base.OnRender(dc);
            // The line runs from _dx to _dx + 2*_ext and is inset by half the pen thickness so
            // clipping does not cut it. Ticks are drawn inward from the same edge, _tickRH long,
            // only for values inside the range.
            if (Visible && _vals != null)
            {
                int iy = _vals.Count;
                double th2 = Pen.Thickness * 0.5;

                double tickh = _tickRH;

                Pen tickpen = TickPen;
                if (LineAtTop)
                {
                    dc.DrawLine(Pen, new Point(_dx, th2), new Point(_ext * 2 + _dx, th2));
                    for (int i = 0; i < iy; i++)
                    {
                        if (_vals[i] >= _min && _vals[i] <= _max)
                        {
                            double x = ToNormal(_vals[i]);
                            dc.DrawLine(tickpen, new Point(x, 0), new Point(x, tickh));
                        }
                    }
                }
                else 
                {
                    dc.DrawLine(Pen, new Point(_dx, Height - th2), new Point(_ext * 2 + _dx, Height - th2));

                    for (int i = 0; i < iy; i++)
                    {
                        if (_vals[i] >= _min && _vals[i] <= _max)
                        {
                            double x = ToNormal(_vals[i]);
                            dc.DrawLine(tickpen, new Point(x, Height - tickh), new Point(x, Height));
                        }
                    }
                }
            }
		}

        Plane _plane;

        /// <summary>
        /// Created lazily as a rectangle on the current corners, with this canvas as a VisualBrush
        /// on both faces. AutoLayoutContent is false, so the brush does not lay out the canvas
        /// itself.
        /// </summary>
        internal Plane AxPlane
        {
            get
            {
                if (_plane == null)
                {
                    VisualBrush brush = new VisualBrush(this);
                    brush.AutoLayoutContent = false;

                    MaterialGroup g = new MaterialGroup();
                    DiffuseMaterial m = new DiffuseMaterial(brush);
                    g.Children.Add(m);

                    Point3D[] pts = GetPoints();
                    _plane = new Plane(pts[0], pts[1], pts[2], pts[3], g);
                    _plane.BackMaterial = g;
                }
                return _plane;
            }
        }

        /// <summary>
        /// One candidate placement: an optional translation, two optional extra transforms that
        /// SelectBestPosition compares, and the LineAtTop value to apply with it.
        /// </summary>
        private struct AxisTransform
        {
            public TranslateTransform3D Translate;
            public Transform3D Rotate1;
            public Transform3D Rotate2;
            public bool LineAtTop;
            public bool TickAtTop;
            public AxisTransform(TranslateTransform3D trans, Transform3D rot1, Transform3D rot2, bool lineAtTop, bool tickAtTop)
            {
                Translate = trans;
                Rotate1 = rot1;
                Rotate2 = rot2;
                LineAtTop = lineAtTop;
                TickAtTop = tickAtTop;
            }
        }

        /// <summary>
        /// Corners of the plane in 3D. The axis runs along its own coordinate from _left to _right,
        /// and the plane extends Height outward from the box edge: along +z for X and Y, and along
        /// -x for Z. An unknown axis type returns null.
        /// </summary>
        private Point3D[] GetPoints()
        {
            double dx = _view.AxisX.Extension;
            double dy = _view.AxisY.Extension;
            double dz = _view.AxisZ.Extension;
            AxisType at = AxisType;

            switch (at)
            {
                case AxisType.X:
                    return new Point3D[]{
                    new Point3D(_left, -dy, dz),
                    new Point3D(_right, -dy, dz),
                    new Point3D(_right, -dy, dz + Height),
                    new Point3D(_left, -dy, dz + Height),
                    };
                case AxisType.Y:
                    return new Point3D[]{
                    new Point3D(dx, _left, dz ),
                    new Point3D(dx, _right, dz ),
                    new Point3D(dx, _right, dz + Height),
                    new Point3D(dx, _left, dz + Height),
                    };
                case AxisType.Z:
                    return new Point3D[]{
                    new Point3D(-dx, -dy, _left),
                    new Point3D(-dx, -dy, _right),
                    new Point3D(-dx - Height, -dy, _right),
                    new Point3D(-dx - Height, -dy, _left),
                    };
            }
            return null;
        }

        /// <summary>
        /// Returns the transform that moves the plane to candidate edge npos (0..3) of the box.
        /// Rotate1 is null in every case, so the first candidate matrix is the translation alone.
        /// Any other npos, such as 4, returns a default struct with nulls, which means no
        /// transform.
        /// </summary>
        private AxisTransform GetAxisTransform(int npos)
        {
            double dx = _view.AxisX.Extension;
            double dy = _view.AxisY.Extension;
            double dz = _view.AxisZ.Extension;

            switch (AxisType)
            {
                case AxisType.X:
                    switch (npos)
                    {
                        case 0:
                            return new AxisTransform(
                                new TranslateTransform3D(0, 0, -2 * dz - Height),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Left, 90), new Point3D(0, -dy, -dz)),
                                false, false
                                );
                        case 1:
                            return new AxisTransform(
                                null,
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Left, -90), new Point3D(0, -dy, dz)),
                                 true, true
                                );
                        case 2:
                            return new AxisTransform(
                                new TranslateTransform3D(0, 2 * dy, -2 * dz - Height),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Left, -90), new Point3D(0, dy, -dz)),
                                 false, false
                                );
                        case 3:
                            // Shifts by Height before turning about a pivot that is also moved by
                            // Height, so the plane swings about its shifted edge.
                            Transform3DGroup grp = new Transform3DGroup();
                            grp.Children.Add(
                                new TranslateTransform3D(0, Height, 0)
                                );
                            grp.Children.Add(
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Left, -90), new Point3D(0, dy + Height, dz))
                                );
                            return new AxisTransform(
                                new TranslateTransform3D(0, 2 * dy, 0),
                                null,
                                grp,
                                 false, false
                                );
                    }
                    break;
                case AxisType.Y:
                    switch (npos)
                    {
                        case 0:
                            return new AxisTransform(
                                new TranslateTransform3D(-2 * dx, 0, -2 * dz - Height),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Up, 90), new Point3D(-dx, 0, -dz)),
                                false, true
                                );
                        case 1:
                            return new AxisTransform(
                                new TranslateTransform3D(0, 0, -2 * dz - Height),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Up, -90), new Point3D(dx, 0, -dz)),
                                false, true
                                );
                        case 2:
                            return new AxisTransform(
                                null,
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Up, 90), new Point3D(dx, 0, dz)),
                                true, true
                                );
                        case 3:
                            return new AxisTransform(
                                new TranslateTransform3D(-2 * dx, 0, 0),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Up, -90), new Point3D(-dx, 0, dz)),
                                true, true
                                );
                    }
                    break;
                case AxisType.Z:
                    switch (npos)
                    {
                        case 0:
                            return new AxisTransform(
                                null,
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Front, 90), new Point3D(-dx, -dy, 0)),
                                true, true
                                );
                        case 1:
                            return new AxisTransform(
                                new TranslateTransform3D(0, 2 * dy, 0),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Front, -90), new Point3D(-dx, dy, 0)),
                                 true, true
                                );
                        case 2:
                            return new AxisTransform(
                                new TranslateTransform3D(2 * dx + Height, 2 * dy, 0),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Front, 90), new Point3D(dx, dy, 0)),
                                 false, true
                                );
                        case 3:
                            return new AxisTransform(
                                new TranslateTransform3D(2 * dx + Height, 0, 0),
                                null,
                                new RotateTransform3D(new AxisAngleRotation3D(Dirs.Front, -90), new Point3D(dx, -dy, 0)),
                                 false, true
                                );
                    }
                    break;
            }
            return new AxisTransform();
        }

        /// <summary>
        /// Takes the first candidate whose corner pair contains neither the far nor the near point.
        /// If none qualifies, j ends at 4 and the plane gets an identity placement. It builds m1
        /// (translation plus Rotate1) and m2 (translation plus Rotate2), and keeps the one whose
        /// P0–P3 edge is longer in X/Y after m. It then flips the label scale when the plane faces
        /// away from the camera, and turns the labels by 180 degrees when that edge points up.
        /// </summary>
        internal void SelectBestPosition(System.Windows.Media.Media3D.Matrix3D m, System.Windows.Media.Media3D.Point3D campos)
        {
            if (_plane == null)
                return;

            int npos = _view.FarPoint;
            int nnear = _view.NearPoint;

            int j = 0;
            for (; j < 4; j++)
            {
                int i = 2 * j;
                if (_ipos[i] != npos && _ipos[i] != nnear &&
                    _ipos[i + 1] != npos && _ipos[i + 1] != nnear)
                    break;
            }
            AxisTransform tr = GetAxisTransform(j);

            // LineAtTop may call Arrange, which rewrites the mesh corners before the new transform
            // is set.
            LineAtTop = tr.LineAtTop;

            System.Windows.Media.Media3D.Point3D p1 = _plane.P0;
            System.Windows.Media.Media3D.Point3D p2 = _plane.P3;
            System.Windows.Media.Media3D.Point3D p3 = _plane.P1;

            System.Windows.Media.Media3D.Matrix3D m1 = new System.Windows.Media.Media3D.Matrix3D();
            System.Windows.Media.Media3D.Matrix3D m2 = new System.Windows.Media.Media3D.Matrix3D();

            if (tr.Translate != null)
            {
                m1.Append(tr.Translate.Value);
                m2.Append(tr.Translate.Value);
            }

            if (tr.Rotate1 != null)
            {
                m1.Append(tr.Rotate1.Value);
            }
            if (tr.Rotate2 != null)
            {
                m2.Append(tr.Rotate2.Value);
            }

            System.Windows.Media.Media3D.Point3D pp1 = m.Transform(m1.Transform(p1));
            System.Windows.Media.Media3D.Point3D pp2 = m.Transform(m1.Transform(p2));

            double dx1 = pp1.X - pp2.X;
            double dy1 = pp1.Y - pp2.Y;

            System.Windows.Media.Media3D.Point3D pp21 = m.Transform(m2.Transform(p1));
            System.Windows.Media.Media3D.Point3D pp22 = m.Transform(m2.Transform(p2));

            double dx2 = pp21.X - pp22.X;
            double dy2 = pp21.Y - pp22.Y;

            System.Windows.Media.Media3D.Transform3D ttt = null;

            bool rota = false;
            if (dx1 * dx1 + dy1 * dy1 > dx2 * dx2 + dy2 * dy2)
            {
                ttt = new System.Windows.Media.Media3D.MatrixTransform3D(m1);
                // A positive Y difference means the projected edge runs upward, so the labels
                // would read upside down; rota adds 180 degrees below.
                if (pp1.Y - pp2.Y > 0)
                    rota = true;
            }
            else
            {
                ttt = new System.Windows.Media.Media3D.MatrixTransform3D(m2);
                if (pp21.Y - pp22.Y > 0)
                    rota = true;
            }
            _plane.ModelGroup.Transform = ttt;

            p1 = m.Transform(ttt.Transform(p1));
            p2 = m.Transform(ttt.Transform(p2));
            p3 = m.Transform(ttt.Transform(p3));

            System.Windows.Media.Media3D.Vector3D normal = System.Windows.Media.Media3D.Vector3D.CrossProduct(
                System.Windows.Media.Media3D.Point3D.Subtract(p2, p1),
                System.Windows.Media.Media3D.Point3D.Subtract(p3, p1)
                );
            System.Windows.Media.Media3D.Vector3D cam = System.Windows.Media.Media3D.Point3D.Subtract(campos, p1);

            double angle = System.Windows.Media.Media3D.Vector3D.AngleBetween(normal, cam);
            // The normal comes from the transformed corners. If it points away from the camera by
            // more than 90 degrees the text is kept as is; otherwise it is mirrored with ScaleX =
            // -1.
            if (Math.Abs(angle) > 90)
                AnnoTransform.Scale.ScaleX = 1;
            else
                AnnoTransform.Scale.ScaleX = -1;

            if (rota)
                AnnoTransform.Rotate.Angle = 180 + AnnoAngleInternal;
            else
                AnnoTransform.Rotate.Angle = 0 - AnnoAngleInternal;
        }
    }
}
