/*
 * Base for chart 3D shapes. Render copies the context's bounds into _loc and _sz, adjusts them for
 * point or bar style, and marks the cached mesh stale. Geometry then builds the mesh through the
 * overridable CreateMeshInfo on first use and turns it into a WPF mesh. A shape whose size ends up
 * as Size3D.Empty yields no geometry, which is how shapes outside the view are dropped. Subclasses
 * supply CreateMeshInfo and may replace Render.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	public abstract class Shape3D : DependencyObject, IGeometry3D, ISupportRender
	{
		protected internal Point3D _loc = new Point3D();
		protected internal Size3D _sz = new Size3D();
        private Matrix3D _transf = Matrix3D.Identity;
        private PlotStyle _style = PlotStyle.Bar;
        private MeshInfo _mi = new MeshInfo();

        /// <summary>
        /// Rebuilt only when marked empty and the size is not Size3D.Empty; otherwise the cached
        /// info, possibly empty, is returned.
        /// </summary>
        private MeshInfo MeshInfo
        {
            get
            {
                if (_mi.IsEmpty && !_sz.IsEmpty)
                {
                    _mi = CreateMeshInfo();
                    // The transform is applied once, when the cached MeshInfo is rebuilt.
                    if (!Transform.IsIdentity)
                        _mi.Transform(Transform);
                }
                return _mi;
            }
        }

        #region ISupportRender implementation
        void ISupportRender.Render(RenderContext rc)
        {
            Render(rc);
        }
        #endregion

		#region IGeometry3D implementation
		/// <summary>
		/// A new Geometry3D is built from the cached info on every read; null when that info is
		/// empty.
		/// </summary>
		public Geometry3D Geometry
		{
			get
			{
                MeshInfo mi = MeshInfo;
                if (!mi.IsEmpty)
                {
                    return mi.CreateMesh();
                }
				return null;
			}
		}
		#endregion

        internal virtual MeshInfo CreateMeshInfo()
        {
            return _mi;
        }

        /// <summary>
        /// Applied in the MeshInfo getter after CreateMeshInfo; Render sets it to a 90° rotation
        /// for inverted bars.
        /// </summary>
        internal Matrix3D Transform
        {
            get { return _transf; }
            set { _transf = value; }
        }
        public virtual PlotStyle Style
        {
            get { return _style; }
            set { _style = value; }
        }

        protected virtual void Render(RenderContext rc)
        {
            // Starts from the context's bounds; the style cases refine them.
            this._loc = rc.Bounds.Location;
            this._sz = rc.Bounds.Size;
            this._mi.IsEmpty = true;

            Renderer3D rn = rc.Renderer as Renderer3D;
            Point3D center = this.Center;
            switch (Style)
            {
            // A point is hidden when its center lies outside the view; otherwise it becomes a cube
            // of the renderer's SizeX centered on rc.Current. With SizeX = 0.2 and current
            // (1,1,1), loc is (0.9,0.9,0.9) and each side is 0.2.
            case PlotStyle.Point:
                Rect3D viewMap = rc.ViewBounds;
                if (!viewMap.Contains(center))
                {
                    _sz = Size3D.Empty;
                    return;
                }
                else
                {
                    Point3D cur = rc.Current;
                    double size = (rc.Renderer as BaseRenderer).SizeX;
                    double h2 = 0.5 * size;
                    this._loc = new Point3D(cur.X - h2, cur.Y - h2, cur.Z - h2);
                    this._sz = new Size3D(size, size, size);
                }
                break;
            case PlotStyle.Bar:
                // Along Y (X when inverted), the center moves to the middle of the view if the bar
                // overlaps it, so the containment test depends only on the other coordinates.
                Point3D vml = rc.ViewBounds.Location;
                Size3D vms = rc.ViewBounds.Size;

                if (rn != null)
                {
                    if (rn.Inverted)
                    {
                        if (_loc.X + _sz.X >= vml.X && _loc.X < vml.X + vms.X)
                            center.X = vml.X + 0.5 * vms.X;
                    }
                    else if (_loc.Y + _sz.Y >= vml.Y && _loc.Y < vml.Y + vms.Y)
                        center.Y = vml.Y + 0.5 * vms.Y;
                    if (!rc.ViewBounds.Contains(center))
                    {
                        _sz = Size3D.Empty;
                        return;
                    }
                }

                // Clips the bar's extent on that axis to [x, x + w]. With view Y 0..10: loc.Y -2
                // and size 5 become loc 0 and size 3; loc 8 and size 5 become size 2; loc 12 hides
                // the bar.
                if (rn != null)
                {
                    double x, w;
                    x = vml.Y; w = vms.Y;
                    if (rn.Inverted)
                    {
                        x = vml.X; w = vms.X;
                        if (_loc.X < x)
                        {
                            _sz.X = _sz.X - (x - _loc.X);
                            _loc.X = x;
                        }
                        else if (_loc.X > x + w)
                        {
                            _sz = Size3D.Empty;
                            return;
                        }
                        if (_loc.X + _sz.X > x + w)
                        {
                            _sz.X = x + w - _loc.X;
                        }
                    }
                    else
                    {
                        if (_loc.Y < x)
                        {
                            _sz.Y = _sz.Y - (x - _loc.Y);
                            _loc.Y = x;
                        }
                        else if (_loc.Y > x + w)
                        {
                            _sz = Size3D.Empty;
                            return;
                        }
                        if (_loc.Y + _sz.Y > x + w)
                        {
                            _sz.Y = x + w - _loc.Y;
                        }
                    }

                    // Inverted bars are built upright: X and Y sizes are swapped around the same
                    // center, and the 90° turn about Z through that center, applied when the mesh
                    // is built, lays them back down.
                    if (rn.Inverted)
                    {
                        center = this.Center;
                        _loc = new Point3D(
                            center.X - 0.5 * _sz.Y,
                            center.Y - 0.5 * _sz.X,
                            center.Z - 0.5 * _sz.Z
                            );
                        _sz = new Size3D(_sz.Y, _sz.X, _sz.Z);
                        RotateTransform3D rtf = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), 90), center);
                        this.Transform = rtf.Value;
                    }
                }
                break;
            }
            this._mi.IsEmpty = true;

        }
        public virtual Point3D Center
        {
            get
            {
                return Utils3D.FindCenter(_loc, _sz);
            }
        }
    }
}
