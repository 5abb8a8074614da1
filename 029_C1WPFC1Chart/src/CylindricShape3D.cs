/*
 * Cylinder geometry fitted to the shape's box; NPlanes, when set, feeds the segment count given to
 * CylMesh, otherwise CylMesh's own overload is used.
 */
using System.Windows;

namespace C1.WPF.C1Chart
{
    public class CylindricShape3D : Shape3D
    {
        internal override MeshInfo CreateMeshInfo()
        {
            if (!NPlanes.HasValue)
                return CylMesh.CreateMeshInfo(_loc, _sz);
            // Passes NPlanes + 1 over a full 0–360 degree range; for example NPlanes = 8 passes 9.
            return CylMesh.CreateMeshInfo(_loc, _sz, NPlanes.Value + 1, 0, 360, true);
        }

        public int? NPlanes
        {
            get { return (int?)GetValue(NPlanesProperty); }
            set { SetValue(NPlanesProperty, value); }
        }

        public static readonly DependencyProperty NPlanesProperty =
            DependencyProperty.Register("NPlanes", typeof(int?), typeof(CylindricShape3D), new PropertyMetadata(null));
    }
}
