/*
 * Generates an ellipsoid surface, or a patch of one, as a grid of vertices over two angles given
 * in degrees: phi from the top pole down and theta around the vertical axis. Each grid cell
 * becomes two triangles. The short overloads use a 30 by 30 grid and the full ranges phi 0-180 and
 * theta 0-360, which gives 31*31 = 961 vertices and 5400 indices.
 */
namespace C1.WPF.C1Chart
{
	using System;
	using System.Windows;
	using System.Windows.Media.Media3D;

	internal class SphereMesh
	{
		static int _tDiv = 30;
		static int _pDiv = 30;

		public static MeshInfo CreateMeshInfo(Point3D location, Size3D size, int tDiv, int pDiv, double phi0, double phi1, double theta0, double theta1)
		{
			MeshInfo minfo = new MeshInfo();
			Point3D center = Utils3D.FindCenter(location, size);
			Size3D radius = new Size3D(0.5*size.X, 0.5*size.Y, 0.5*size.Z);
			MeshGeometry3D mesh = new MeshGeometry3D();

			// Angular step per division, converted to radians.
			double th = Math.PI / 180 * (theta1-theta0) / tDiv;
			double ph = Math.PI / 180 * (phi1 - phi0) / pDiv;

			// vertices.
			int nvtx = (pDiv + 1) * (tDiv + 1);
			int ntri = pDiv * tDiv;
			Point3D[] verts = new Point3D[nvtx];
			Point[] tcoords = new Point[nvtx];
			Vector3D[] normals = new Vector3D[nvtx];
			int[] tindices = new int[6 * ntri];

			int nv = 0;
			for (int p = 0; p <= pDiv; p++)
			{
				double phi = Math.PI / 180 * phi0 + p * ph;
				for (int t = 0; t <= tDiv; t++)
				{
					double theta = Math.PI / 180 * theta0 + t * th;
					Point3D pv = GetPosition(theta, phi, radius);
					pv.Offset(center.X, center.Y, center.Z);

					verts[nv] = pv;
					normals[nv] = GetNormal(theta, phi, radius);
					tcoords[nv++] = GetTextureCoordinate(theta, phi);
				}
			}

			// triangle indices
			int ntr = 0;
			for (int p = 0; p < pDiv; p++)
			{
				for (int t = 0; t < tDiv; t++)
				{
					// b0 and b1 are the starting indices of grid rows p and p+1. Each cell (t, p)
					// gives two triangles from its four corners.
					int a0 = t;
					int a1 = t+1;

					int b0 = p * (tDiv + 1);
					int b1 = (p + 1) * (tDiv + 1);

					tindices[ntr++] = a0 + b0;
					tindices[ntr++] = a0 + b1;
					tindices[ntr++] = a1 + b0;

					tindices[ntr++] = a1 + b0;
					tindices[ntr++] = a0 + b1;
					tindices[ntr++] = a1 + b1;
				}
			}

			minfo.Positions = verts;
			minfo.TriangleIndices = tindices;
			minfo.TextureCoordinates = tcoords;
			minfo.Normals = normals;

			return minfo;
		}

		public static MeshInfo CreateMeshInfo(Point3D location, Size3D size)
		{
			return CreateMeshInfo(location, size, _tDiv, _pDiv, 0, 180, 0, 360);
		}
		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size)
		{
			return CreateMeshInfo(location, size, _tDiv, _pDiv, 0, 180, 0, 360).CreateMesh();
		}
		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size, int tDiv, int pDiv)
		{
			return CreateMeshInfo(location, size, tDiv, pDiv, 0, 180, 0, 360).CreateMesh();
		}

		static Point3D GetPosition(double theta, double phi, Size3D radius)
		{
			// Phi = 0 gives y = radius.Y, so the grid starts at the top pole. Theta = 0 lies along
			// +Z.
			double x = radius.X * Math.Sin(theta) * Math.Sin(phi);
			double y = radius.Y * Math.Cos(phi);
			double z = radius.Z * Math.Cos(theta) * Math.Sin(phi);
			return new Point3D(x, y, z);
		}
		static Vector3D GetNormal(double theta, double phi, Size3D radius)
		{
			// The normal is the position relative to the centre, before the centre offset.
			return (Vector3D)GetPosition(theta, phi, radius);
		}
		static Point GetTextureCoordinate(double theta, double phi)
		{
			// The angles here are in radians, so a full sphere maps u = theta/2π and v = phi/π
			// onto 0..1. For example, theta at 180° gives u = 0.5.
			return new Point(theta/(2*Math.PI), phi/Math.PI);
		}
	}

}
