using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class TubesMesh
	{
		/// <summary>
		/// Joins consecutive points with tubes of radius r and merges them into one mesh. A single
		/// point yields the empty starting MeshInfo, and an empty array throws on pts[0].
		/// </summary>
		public static MeshInfo CreateMeshInfo(Point3D[] pts, double r)
		{
			MeshInfo mesh = new MeshInfo();
			Point3D p1 = pts[0];
			for(int i = 1, n = pts.Length; i < n; i++)
			{
				Point3D p2 = pts[i];
				MeshInfo mi1 = TubeMesh.CreateMeshInfo(p1, p2, r);
				mesh = MeshInfo.MergeMesh(mesh, mi1);
				p1 = p2;
			}
			return mesh;
		}
		public static MeshGeometry3D CreateMesh(Point3D[] pts, double r)
		{
			return CreateMeshInfo(pts, r).CreateMesh();
		}
	}
}
