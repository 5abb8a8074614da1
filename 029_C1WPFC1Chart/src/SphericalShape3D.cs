/*
 * Sphere mesh fitted to the box set by Shape3D.Render.
 */
namespace C1.WPF.C1Chart
{
    public class SphericalShape3D : Shape3D
    {
        internal override MeshInfo CreateMeshInfo()
        {
            return SphereMesh.CreateMeshInfo(_loc, _sz);
        }
    }
}
