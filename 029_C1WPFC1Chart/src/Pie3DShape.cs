/*
 * Draws one 3D pie slice. Render only stores the PieInfo from a PieRenderContext. CreateMeshInfo
 * then picks a mesh builder from it: a ring mesh when InnerRadius is positive, otherwise a plain
 * or edge-smoothed wedge. Center is a point on the middle of the outer arc, not the pie's center.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    public class Pie3DShape : Shape3D
    {
        private PieInfo _pi;

        public PieInfo PieInfo
        {
            get { return _pi; }
            set { _pi = value; }
        }
        internal override MeshInfo CreateMeshInfo()
        {
            // Inner radius is checked first, so doughnut slices are never edge-smoothed.
            if (this.PieInfo.InnerRadius > 0)
                return PieMesh2.CreateMeshInfo(this.PieInfo);

            if (EdgeSmoothing > 0)
                return PieMesh.CreateMeshSmoothInfo(this.PieInfo, EdgeSmoothing);

            return PieMesh.CreateMeshInfo(this.PieInfo);
        }

        /// <summary>
        /// Does not call base.Render, so _loc and _sz are not set from the context here; a context
        /// of any other type leaves PieInfo unchanged.
        /// </summary>
        protected override void Render(RenderContext rc)
        {
            PieRenderContext prc = rc as PieRenderContext;
            if (prc != null)
            {
                PieInfo = prc.PieInfo;
            }
        }

        public override Point3D Center
        {
            get
            {
                // Mid-angle of the slice in degrees, then in radians. Example: Angle = 0 and Sweep
                // = -90 give -45°, so the point is Center plus (0.707·RadiusX, -0.707·RadiusY).
                double angl =  this.PieInfo.Angle + 0.5 * this.PieInfo.Sweep;
                angl = Math.PI / 180 * angl;
                double x = this.PieInfo.Center.X + this.PieInfo.RadiusX * Math.Cos(angl);
                double y = this.PieInfo.Center.Y + this.PieInfo.RadiusY * Math.Sin(angl); 
                return new Point3D(x, y, 0);
            }
        }

        public double EdgeSmoothing
        {
            get { return (double)GetValue(EdgeSmoothingProperty); }
            set { SetValue(EdgeSmoothingProperty, value); }
        }

        /// <summary>
        /// Default 0.0 turns smoothing off.
        /// </summary>
        public static readonly DependencyProperty EdgeSmoothingProperty =
            DependencyProperty.Register(
            "EdgeSmoothing", typeof(double), typeof(Pie3DShape), new PropertyMetadata(0.0));
    }
}
