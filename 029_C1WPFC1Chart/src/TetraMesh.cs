/*
 * Builds a regular tetrahedron centred in the box given by location and size. Its size comes from
 * r, the average of the three half-extents, which is used as the distance from the centre to the
 * apex. Each of the four faces has its own three vertices with a flat normal, so the mesh has 12
 * vertices and 4 triangles.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class TetraMesh
	{
		public static MeshGeometry3D CreateMesh(Point3D location, Size3D size)
		{
			return CreateMeshInfo(location, size).CreateMesh();
		}
		public static MeshInfo CreateMeshInfo(Point3D location, Size3D size)
		{
			MeshInfo mesh = new MeshInfo();
			double r = (size.X + size.Y + size.Z) / 6;
			Point3D[] v = new Point3D[4];

			// For a regular tetrahedron the base lies r/3 below the centre, so the apex-to-base
			// height r1 is 4r/3.
			double r4 = r/3;
			double r1 = r+r4;

			// s is the edge length, 3*height/√6, and t is the height of the base triangle, s*√3/2.
			// For example, a 3×3×3 box gives r = 1.5, r1 = 2, s ≈ 2.449 and t ≈ 2.121.
			double s = 3*r1 / Math.Sqrt(6);
			double t = s*0.5*Math.Sqrt(3.0);

			Point3D center = Utils3D.FindCenter(location, size);
			v[0] = new Point3D(center.X, center.Y+r, center.Z);
			// Base corners sit 2t/3 and t/3 from the base centroid in Z, so the centroid lies on
			// the vertical line through the apex.
			v[1] = new Point3D(center.X, center.Y-r4, center.Z+2*t/3);
			v[2] = new Point3D(center.X-0.5*s, center.Y-r4, center.Z-t/3);
			v[3] = new Point3D(center.X+0.5*s, center.Y-r4, center.Z-t/3);

			Point3D[] verts = new Point3D[12];
			Vector3D[] normals = new Vector3D[12];
			int[] tindices = new int[12];
			Point[] tcoords = new Point[12];
			// The face normal is the unnormalized cross product of two edges from the apex. The
			// operand order and the index order of each face set the winding.
			Vector3D vn = Vector3D.CrossProduct(Point3D.Subtract(v[2], v[0]), Point3D.Subtract(v[1], v[0]));

			verts[0] = v[0];	verts[1] = v[1]; verts[2] = v[2];
			tindices[0] = 0;	tindices[1] = 2; tindices[2] = 1;
			tcoords[0] = new Point(0, 0);
			tcoords[1] = new Point(0, 1);
			tcoords[2] = new Point(0.5, 0.5);
			normals[0] = normals[1] = normals[2] = vn;

			vn = Vector3D.CrossProduct(Point3D.Subtract(v[1], v[0]), Point3D.Subtract(v[3], v[0]));
			verts[3] = v[0];	verts[4] = v[1]; verts[5] = v[3];
			tindices[3] = 3;	tindices[4] = 4; tindices[5] = 5;
			tcoords[3] = new Point(1, 0);
			tcoords[4] = new Point(1, 1);
			tcoords[5] = new Point(0.5, 0.5);
			normals[3] = normals[4] = normals[5] = vn;

			vn = Vector3D.CrossProduct(Point3D.Subtract(v[3], v[0]), Point3D.Subtract(v[2], v[0]));
			verts[6] = v[0];	verts[7] = v[2]; verts[8] = v[3];
			tindices[6] = 6;	tindices[7] = 8; tindices[8] = 7;
			tcoords[6] = new Point(0, 0);
			tcoords[7] = new Point(0.5, 0.5);
			tcoords[8] = new Point(1, 0);
			normals[6] = normals[7] = normals[8] = vn;

			vn = Vector3D.CrossProduct(Point3D.Subtract(v[2], v[1]), Point3D.Subtract(v[3], v[1]));
			verts[9] = v[1]; verts[10] = v[2]; verts[11] = v[3];
			tindices[9] = 9; tindices[10] = 10; tindices[11] = 11;
			tcoords[9] = new Point(0, 1);
			tcoords[10] = new Point(0.5, 0.5);
			tcoords[11] = new Point(1, 1);
			normals[9] = normals[10] = normals[11] = vn;

			mesh.Positions = verts;
			mesh.TriangleIndices = tindices;
			mesh.TextureCoordinates = tcoords;
			mesh.Normals = normals;

			return mesh;
		}
	}
}
