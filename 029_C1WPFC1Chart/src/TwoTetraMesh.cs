using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class TwoTetraMesh
	{
		/// <summary>
		/// Builds two identical tetrahedra and turns the second 180° about the X axis through the
		/// box centre, so its apex points down. It then merges both into one mesh. The normals are
		/// rotated too, so the flipped faces keep consistent shading.
		/// </summary>
		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size)
		{
			MeshInfo mesh1 = TetraMesh.CreateMeshInfo(location, size);
			MeshInfo mesh2 = TetraMesh.CreateMeshInfo(location, size);
			Point3D center = Utils3D.FindCenter(location, size);
			RotateTransform3D rt1 = null;
			rt1 = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1,0,0), 180), center);

			for (int i = 0; i < mesh2.Positions.Length; i++)
			{
				mesh2.Positions[i] = rt1.Transform(mesh2.Positions[i]);
			}
			for (int i = 0; i < mesh2.Normals.Length; i++)
			{
				mesh2.Normals[i] = rt1.Transform(mesh2.Normals[i]);
			}
			MeshInfo mesh = MeshInfo.MergeMesh(mesh1, mesh2);
			return mesh.CreateMesh();
		}
	}
}
