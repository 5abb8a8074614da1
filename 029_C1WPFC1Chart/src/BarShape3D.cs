/*
 * Box-shaped bar geometry built from the location and size set by Shape3D.Render, with rounded
 * edges while EdgeSmoothing is positive.
 */
using System.Windows;

namespace C1.WPF.C1Chart
{
    public class BarShape3D : Shape3D
    {
        internal override MeshInfo CreateMeshInfo()
        {
            if (this._sz.IsEmpty) return MeshInfo.Empty;

            // A zero-height bar gets a tiny height of 0.001 so the box is not flat, and loc.Y
            // moves up by half of that, 0.0005.
            if (this._sz.Y == 0)
            {
                this._sz.Y = 0.001;
                this._loc.Y += 0.5 * this._sz.Y;
            }

            if (EdgeSmoothing > 0)
                return SmoothedBarMesh.CreateMeshInfo(_loc, _sz, EdgeSmoothing);

            return BarMesh.CreateMeshInfo(_loc, _sz);
        }

        public double EdgeSmoothing
        {
            get { return (double)GetValue(EdgeSmoothingProperty); }
            set { SetValue(EdgeSmoothingProperty, value); }
        }

        /// <summary>
        /// Defaults to 0.2, so bars are edge-smoothed unless this is set to 0 or less.
        /// </summary>
        public static readonly DependencyProperty EdgeSmoothingProperty =
            DependencyProperty.Register(
            "EdgeSmoothing", typeof(double), typeof(BarShape3D), new PropertyMetadata(0.2)
        );
    }
}
