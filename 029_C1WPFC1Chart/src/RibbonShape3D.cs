/*
 * Draws a series as a ribbon. After the base tube render supplies the points and radius, it
 * optionally smooths them with a spline and clips them to the view bounds. It then builds a ribbon
 * mesh of width Thickness × radius.
 */
using System.Windows;

namespace C1.WPF.C1Chart
{
    public class RibbonShape3D : TubesShape3D
    {
        public double Thickness
        {
            get { return _thickness; }
            set { _thickness = value; }
        }

        protected override void Render(RenderContext rc)
        {
            base.Render(rc);
            // Smoothing runs here, before clipping; CreateMeshInfo is overridden, so the
            // TubesShape3D smoothing step does not run again.
            if (Smoothed && _pts != null && _pts.Length > 1)
            {
                Spline3D sp3 = new Spline3D(_pts);
                _pts = sp3.Calculate();
            }
            double xmin = rc.ViewBounds.X, xmax = rc.ViewBounds.X + rc.ViewBounds.SizeX;
            double ymin = rc.ViewBounds.Y, ymax = rc.ViewBounds.Y + rc.ViewBounds.SizeY;
            _pts = ClippingUtils.ClipRibbon(_pts, new Rect(xmin, ymin, xmax - xmin, ymax - ymin));
        }
        internal override MeshInfo CreateMeshInfo()
        {
            return RibbonsMesh.CreateMeshInfo2(_pts, _thickness * _rad, _rad);
        }
        /// <summary>
        /// A fraction of the radius; with radius 0.3, width is 0.03.
        /// </summary>
        private double _thickness = 0.1;
    }
}
