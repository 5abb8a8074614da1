/*
 * Builds a slab between p1 and p2 that is 2*th thick in Y and 2*rad deep in Z. It orders the
 * points by X and passes the first four (lower) and last four (upper) corners to
 * BlockMesh.CreateMeshInfo.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class RibbonBlockMesh
	{
		public static MeshInfo CreateMeshInfo(Point3D p1, Point3D p2, double th, double rad)
		{
			if (p1.X > p2.X)
			{
				Point3D tmp = p1; p1 = p2; p2 = tmp;
			}

			Point3D[] origins = new Point3D[] {
				new Point3D(p1.X, p1.Y-th, p1.Z - rad),
				new Point3D(p1.X, p1.Y-th, p1.Z + rad),
				new Point3D(p2.X, p2.Y-th, p2.Z + rad),
				new Point3D(p2.X, p2.Y-th, p2.Z - rad),
				new Point3D(p1.X, p1.Y+th, p1.Z - rad),
				new Point3D(p1.X, p1.Y+th, p1.Z + rad),
				new Point3D(p2.X, p2.Y+th, p2.Z + rad),
				new Point3D(p2.X, p2.Y+th, p2.Z - rad)
			};
			return BlockMesh.CreateMeshInfo(origins);
		}
	}

}
