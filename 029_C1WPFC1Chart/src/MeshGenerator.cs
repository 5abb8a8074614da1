/*
 * Extrudes a 2D PathGeometry outline into a closed solid between location.Y and location.Y +
 * size.Y. The path is sampled at nparts+1 evenly spaced length fractions, and each sample is
 * mapped from the path's bounds into the X-Z box given by location and size. Each segment between
 * samples adds a side quad of two triangles plus one bottom and one top triangle. These cap
 * triangles fan out from two centre vertices at indices 0 and 1. Sampling state (x1, z1, normal,
 * u, d) carries over from one segment to the next, so each quad starts where the previous one
 * ended.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class MeshGenerator
	{
		public static MeshInfo Create(PathGeometry pg, Point3D location, Size3D size, int nparts)
        {
			Point3D center = Utils3D.FindCenter(location, size);
			double y1 = location.Y;
            double y2 = location.Y + size.Y;
			MeshInfo mesh = new MeshInfo();

			// Two centre vertices plus the two start vertices, then six per segment: four for the
			// side quad and two for the caps. Each segment adds four triangles, so 12 indices.
			int nvtx = nparts*6 + 4;
			Point3D[] verts = new Point3D[nvtx];
			Vector3D[] normals = new Vector3D[nvtx];
			Point[] tcoords = new Point[nvtx];
			int[] tindices = new int[nparts*4*3];

			Point p1, p2;
			Rect bounds = pg.Bounds;
			pg.GetPointAtFractionLength(0, out p1, out p2);

			// Maps path coordinates linearly onto the box. For example, with bounds.X = 10, Width
			// = 20, p1.X = 15, location.X = 0 and size.X = 4, x1 = 5/20*4 = 1.
			double x1 = location.X + (p1.X - bounds.X) / bounds.Width * size.X;
			double z1 = location.Z + (p1.Y - bounds.Y) / bounds.Height * size.Z;

			int ntr = 0;
			int nv = 0;

			normals[nv] = Utils3D.Down;
			tcoords[nv] = new Point(0.5, 0);
			verts[nv++] = new Point3D(center.X, y1, center.Z);

			normals[nv] = Utils3D.Up;
			tcoords[nv] = new Point(0.5, 1);
			verts[nv++] = new Point3D(center.X, y2, center.Z);

			// The side normal is derived from the tangent that GetPointAtFractionLength returns in
			// p2.
			Point normal = Utils.GetNormal(p2);
			double dx = x1 - center.X;
			double dz = z1 - center.Z;
			double d = Math.Sqrt(dx * dx + dz * dz);
			// Texture v depends on the distance from the centre relative to the height: d =
			// dist/(2*dist + height). For example, dist 1 and height 2 give d = 0.25.
			d = d / (2 * d + size.Y);
			double u = 0;

			// These two start vertices, at indices 2 and 3, are the previous cap vertices for the
			// first segment's cap triangles (nv-8 and nv-7 when k = 0).
			normals[nv] = Utils3D.Down;
			tcoords[nv] = new Point(u, 1 - d);
			verts[nv++] = new Point3D(x1, y1, z1);

			normals[nv] = Utils3D.Up;
			tcoords[nv] = new Point(u, d);
			verts[nv++] = new Point3D(x1, y2, z1);

			for (int k = 0; k < nparts; k++)
			{
				pg.GetPointAtFractionLength((double)(k + 1) / (double)nparts, out p1, out p2);

				double x2 = location.X + (p1.X - bounds.X) / bounds.Width * size.X;
				double z2 = location.Z + (p1.Y - bounds.Y) / bounds.Height * size.Z;

				normals[nv] = new Vector3D(normal.X, y1, normal.Y);
				tcoords[nv] = new Point(u, 1 - d);
				verts[nv++] = new Point3D(x1, y1, z1);

				normals[nv] = new Vector3D(normal.X, y2, normal.Y);
				tcoords[nv] = new Point(u, d);
				verts[nv++] = new Point3D(x1, y2, z1);

				dx = x2 - center.X;
				dz = z2 - center.Z;
				double d2 = Math.Sqrt(dx * dx + dz * dz);
				d2 = d2 / (2 * d2 + size.Y);
				double u2 = (k + 1.0) / nparts;
				Point normal2 = Utils.GetNormal(p2);

				normals[nv] = new Vector3D(normal2.X, y2, normal2.Y);
				tcoords[nv] = new Point(u2, d2);
				verts[nv++] = new Point3D(x2, y2, z2);

				normals[nv] = new Vector3D(normal2.X, y1, normal2.Y);
				tcoords[nv] = new Point(u2, 1 - d2);
				verts[nv++] = new Point3D(x2, y1, z2);

				// Side quad: the previous bottom, previous top, new top and new bottom vertices,
				// split into two triangles.
				tindices[ntr++] = nv - 4;
				tindices[ntr++] = nv - 3;
				tindices[ntr++] = nv - 2;

				tindices[ntr++] = nv - 4;
				tindices[ntr++] = nv - 2;
				tindices[ntr++] = nv - 1;

				normals[nv] = Utils3D.Down;
				tcoords[nv] = new Point(u2, d2);
				verts[nv++] = new Point3D(x2, y1, z2);

				normals[nv] = Utils3D.Up;
				tcoords[nv] = new Point(u2, 1 - d2);
				verts[nv++] = new Point3D(x2, y2, z2);

				// Cap fans: the bottom triangle joins the new bottom cap vertex, centre 0 and the
				// previous bottom cap vertex. The top triangle joins the previous top cap vertex,
				// centre 1 and the new top cap vertex. nv-8 and nv-7 are the previous segment's
				// cap vertices.
				tindices[ntr++] = nv - 2;
				tindices[ntr++] = 0;
				tindices[ntr++] = nv - 8;
				tindices[ntr++] = nv - 7;
				tindices[ntr++] = 1;
				tindices[ntr++] = nv - 1;

				x1 = x2;
				z1 = z2;
				normal = normal2;
				u = u2;
				d = d2;
			}

			mesh.Positions = verts;
			mesh.TriangleIndices = tindices;
			mesh.TextureCoordinates = tcoords;
			mesh.Normals = normals;

			return mesh;
        }
    }
}
