/*
 * Draws a series as a tube through its 3D points. Render only stores the context's points and sets
 * the radius to 0.7 of the bounds' depth. CreateMeshInfo smooths the points with a spline when
 * Smoothed is on, then sweeps a tube through them. It does not call Shape3D.Render, so _loc and
 * _sz are not taken from the context here.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	public class TubesShape3D : Shape3D
	{
        protected double _rad = 0.3;
		private bool _smoothed;

        public bool Smoothed
        {
            get { return _smoothed; }
            set { _smoothed = value; }
        }

		protected Point3D[] _pts;

		protected override void  Render(RenderContext rc)
		{
			_pts = rc.Points3D;
            // E.g. a depth of 0.5 gives a radius of 0.35.
            _rad = 0.7 * rc.Bounds.SizeZ; 
		}

		internal override MeshInfo CreateMeshInfo()
		{
			// Needs at least two points; the spline result replaces _pts, which Center also reads.
			if (Smoothed && _pts != null && _pts.Length > 1)
			{
				Spline3D sp3 = new Spline3D(_pts);
				_pts = sp3.Calculate();
			}
			return TubesMesh.CreateMeshInfo(_pts, _rad);
		}

        public override Point3D Center
        {
            get
            {
                // Keeps the box's X and Y but takes Z from the first point, so the center sits at
                // the series' data depth.
                Point3D p = base.Center;
                if (_pts != null && _pts.Length > 0)
                {
                    // center depends on the data
                    return new Point3D(p.X, p.Y, _pts[0].Z);
                }
                return p;
            }
        }
	}
}
