/*
 * Builds a cylinder of radius r joining p1 and p2. It first creates an upright cylinder of height
 * |p2 - p1| centred on the midpoint through CylMesh, then rotates positions and normals so the
 * cylinder's axis turns from Utils3D.Up to the p1→p2 direction.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class TubeMesh
	{
		public static MeshInfo CreateMeshInfo(Point3D p1, Point3D p2, double r)
		{
			Point3D center = new Point3D(p1.X + 0.5*(p2.X - p1.X), p1.Y + 0.5*(p2.Y - p1.Y), p1.Z + 0.5*(p2.Z-p1.Z));
			Vector3D v = Point3D.Subtract(p2, p1);
			double dx = p2.X - p1.X;
			double dy = p2.Y - p1.Y;
			double dz = p2.Z - p1.Z;
			double L = Math.Sqrt(dx*dx + dy*dy + dz*dz);
			Point3D p0 = new Point3D(center.X-r, center.Y-0.5*L, center.Z-r);
			Size3D size = new Size3D(2*r, L, 2*r);
			MeshInfo mesh = CylMesh.CreateMeshInfo(p0, size);

			// transform mesh
			Vector3D v0 = Utils3D.Up;
			// AngleBetween returns degrees, which is the unit AxisAngleRotation3D takes. A zero
			// angle means the segment is already aligned with Up and needs no rotation.
			double a = Vector3D.AngleBetween(v0, v);
			if (a != 0)
			{
				Vector3D axis = Vector3D.CrossProduct(v0, v);
				// The rotation pivots on the midpoint, so the cylinder stays centred between the
				// two points.
				RotateTransform3D rt = new RotateTransform3D(new AxisAngleRotation3D(axis, a), center);
				for (int i = 0; i < mesh.Positions.Length; i++)
				{
					mesh.Positions[i] = rt.Transform(mesh.Positions[i]);
				}
				for (int i = 0; i < mesh.Normals.Length; i++)
				{
					mesh.Normals[i] = rt.Transform(mesh.Normals[i]);
				}
			}
			return mesh;
		}
	}
}
