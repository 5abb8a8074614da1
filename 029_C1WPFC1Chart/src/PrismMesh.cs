/*
 * Builds an upright elliptic prism filling the box given by location and size, with nparts side
 * facets (48 by default). Its base is approximated by points at evenly spaced angles on an ellipse
 * with radii size.X/2 and size.Z/2. Each facet gets four side vertices that share one flat normal,
 * plus two cap vertices. The caps are triangle fans around the bottom and top centre vertices at
 * indices 0 and 1. Texture u runs around the prism from 0 to 1.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class PrismMesh
	{
		static int _nparts = 48;

		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size)
		{
			return CreateMesh(location, size, _nparts);
		}
		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size, int nparts)
		{
			double h = size.Y;
			double rx = 0.5 * size.X;
			double rz = 0.5 * size.Z;

			Point3D center = new Point3D(location.X + size.X * 0.5, location.Y + size.Y * 0.5, location.Z + size.Z * 0.5);
			MeshGeometry3D mesh = new MeshGeometry3D();
			// Six vertices per facet plus the two cap centres. Each facet adds four triangles: two
			// side and two cap.
			int nvtx = nparts * 6 + 2;
			int ntri = nparts*4*3;
			Point3D[] verts = new Point3D[nvtx];
			int[] tindices = new int[ntri];
			Point[] tcoords = new Point[nvtx];
			Vector3D[] normals = new Vector3D[nvtx];

			double h2 = h * 0.5;
			int nv = 0;
			int ntr = 0;

			Vector3D upNormal = new Vector3D(0,1,0);
			Vector3D downNormal = new Vector3D(0, -1, 0);

			verts[nv] = new Point3D(center.X, center.Y - h2, center.Z);
			tcoords[nv] = new Point(0.5, 1);
			normals[nv++] = downNormal;
			verts[nv] = new Point3D(center.X, center.Y + h2, center.Z);
			tcoords[nv] = new Point(0.5, 0);
			normals[nv++] = upNormal;

            Point3D p1, p2;
            Vector3D n;


			// The rim starts at angle 0. py1 is the texture v term dist/(2*dist + h) for that
			// start point, where dist is rx. For example, rx = 1 and h = 2 give 0.25.
			double x1 = center.X + rx;
			double z1 = center.Z;
			double py1 = (rx/(2*rx +h));
			double py2 = 0;
			for (int k = 1; k <= nparts; k++)
			{
				double a = 2 * Math.PI * k / nparts;
				double x2 = center.X + rx * Math.Cos(a);
				double z2 = center.Z + rz * Math.Sin(a);
				double da = x2 - center.X;
				double db = z2 - center.Z;
				double ex = Math.Sqrt(da * da + db * db);
				ex = ex / (2 * ex + h);
				double px2 = (double)k / (double)nparts; ;

				// The facet normal points from the centre toward the midpoint of the facet's rim
				// edge. It is not normalized.
				n = new Vector3D(0.5 * (x1 + x2) - center.X, 0, 0.5 * (z1 + z2) - center.Z);

				verts[nv] = new Point3D(x1, center.Y - h2, z1);
				tcoords[nv] = new Point(py2, 1 - py1);
				normals[nv++] = n;
				verts[nv] = new Point3D(x1, center.Y + h2, z1);
				tcoords[nv] = new Point(py2, py1);
				normals[nv++] = n;
				p1 = new Point3D(x2, center.Y - h2, z2);
				verts[nv] = p1;
				tcoords[nv] = new Point(px2, 1 - ex);
				normals[nv++] = n;
				p2 = new Point3D(x2, center.Y + h2, z2);
				verts[nv] = p2;
				tcoords[nv] = new Point(px2, ex);
				normals[nv++] = n;
				// Side quad triangles: bottom1, top1, top2 and bottom1, top2, bottom2.
				tindices[ntr++] = nv - 4;
				tindices[ntr++] = nv - 3;
				tindices[ntr++] = nv - 1;

				tindices[ntr++] = nv - 4;
				tindices[ntr++] = nv - 1;
				tindices[ntr++] = nv - 2;
                // The cap vertices reuse the new rim points with vertical normals, so the caps
                // shade flat while the sides keep the facet normal.
                verts[nv] = p1;
				tcoords[nv] = new Point(px2, 1 - ex);
                normals[nv++] = downNormal;
                verts[nv] = p2;
				tcoords[nv] = new Point(px2, ex);
                normals[nv++] = upNormal; 

                // For the first facet there is no earlier cap vertex yet. It uses the last facet's
                // cap vertices (nvtx-2 and nvtx-1) instead. That facet ends at angle 2π, which is
                // the same point as the start at angle 0, so this closes both fans.
                if (k > 1)
                {
                    tindices[ntr++] = 0;
                    tindices[ntr++] = nv - 8;
                    tindices[ntr++] = nv - 2;
                    tindices[ntr++] = 1;
                    tindices[ntr++] = nv - 1;
                    tindices[ntr++] = nv - 7;
                }
                else
                {
                    tindices[ntr++] = 0;
                    tindices[ntr++] = nvtx - 2;
                    tindices[ntr++] = nv - 2;
                    tindices[ntr++] = 1;
                    tindices[ntr++] = nv - 1;
                    tindices[ntr++] = nvtx - 1;
                }

				x1 = x2;
				z1 = z2;
				py1 = ex;
				py2 = px2;
			}

			mesh.Positions = new Point3DCollection(verts);
			mesh.TriangleIndices = new Int32Collection(tindices);
			mesh.TextureCoordinates = new PointCollection(tcoords);
			mesh.Normals = new Vector3DCollection(normals);

			return mesh;
		}

		/// <summary>
		/// Returns the vector from the rim point at the mid angle of a1 and a2 to the centre.
		/// </summary>
		static Vector3D GetNormal(Point3D center, double a1, double a2, double rx, double rz)
		{
			double a = 0.5 * (a1 + a2);
			double dx = center.X + rx * Math.Cos(a);
			double dz = center.Z + rz * Math.Sin(a);
			return Point3D.Subtract(center, new Point3D(dx, center.Y, dz));
		}
	}
}
