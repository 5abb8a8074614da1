/*
 * Squeezes a mesh horizontally by scaling each point's X-Z distance from the bounding-box centre.
 * The scale factor varies linearly with height, from k1 at the bottom of the bounds to k2 at the
 * top. For example, k1 = 1 and k2 = 0 taper a cylinder into a cone. TransformMesh applies the
 * stored factors through the static Squeeze.
 */
namespace C1.WPF.C1Chart
{
	using System;
	using System.Windows.Media.Media3D;

	internal class SqueezeMeshTransform : ITransformMesh
	{
		private double _k1;
		private double _k2;

		public SqueezeMeshTransform(double k1, double k2)
		{
			_k1 = k1;
			_k2 = k2;
		}
		public void TransformMesh(MeshGeometry3D mesh)
		{
			Squeeze(mesh, _k1, _k2);
		}
		public static void Squeeze(MeshGeometry3D mesh, double k1, double k2)
		{
			if (mesh == null)
				return;

			// Bounds and centre are read once before any point moves, so every point's factor
			// refers to the original shape.
			Rect3D rect = mesh.Bounds;

			Point3D center = Utils3D.FindCenter(rect);
			Point3DCollection pts = mesh.Positions;
			Vector3DCollection normals = mesh.Normals;

			int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                Point3D pt = pts[i];
                // The height fraction (pt.Y - rect.Y)/SizeY is 0 at the bottom and 1 at the top.
                // Halfway up, with k1 = 1 and k2 = 0, k = 0.5.
                double k = k1 + (k2 - k1) * (pt.Y - rect.Y) / rect.SizeY;
                double dx = pt.X - center.X;
                double dz = pt.Z - center.Z;
                double a = Math.Atan2(dz, dx);
                double r2 = Math.Sqrt(dx * dx + dz * dz)*k;
                pt.X = center.X + r2 * Math.Cos(a);
                pt.Z = center.Z + r2 * Math.Sin(a);
                // Point3D is a struct, so the changed copy has to be written back into the
                // collection.
                pts[i] = pt;
            }
		}
	}

}
