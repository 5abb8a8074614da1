/*
 * Turns eight corner points into a six-faced block mesh made of twelve triangles. Corners k and
 * k+4 must be joined by an edge: 0-3 and 4-7 form the left and right faces, and the other faces
 * pair them up.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class BlockMesh
	{
		public static MeshInfo CreateMeshInfo(Point3D[] pts0)
		{
			if (pts0.Length != 8)
				throw new ArgumentException("Array must have 8 points.");

			// Each corner is stored three times (indices i, i+8, i+16). Left and right faces use
			// the first copy, bottom and top the second, and front and back the third, so no
			// vertex index is shared between faces of different groups.
			int nv = 24;
			Point3D[] verts = new Point3D[nv];
			int[] ti = new int[36];

			int i;
			for (i = 0; i < nv; i++)
			{
				verts[i] = pts0[i%8];
			}

			// left
			ti[0] = 0; ti[1] = 2; ti[2] = 1;
			ti[3] = 0; ti[4] = 3; ti[5] = 2;

			// right
			ti[6] = 4; ti[7] = 5; ti[8] = 6;
			ti[9] = 4; ti[10] = 6; ti[11] = 7;

			// bottom
			ti[12] = 8; ti[13] = 12; ti[14] = 11;
			ti[15] = 12; ti[16] = 15; ti[17] = 11;

			// top
			ti[18] = 9; ti[19] = 10; ti[20] = 13;
			ti[21] = 13; ti[22] = 10; ti[23] = 14;

			// front
			ti[24] = 16; ti[25] = 21; ti[26] = 20;
			ti[27] = 16; ti[28] = 17; ti[29] = 21;

			// back
			ti[30] = 18; ti[31] = 19; ti[32] = 23;
			ti[33] = 18; ti[34] = 23; ti[35] = 22;

			MeshInfo mesh = new MeshInfo();
			mesh.Positions = verts;
			mesh.TriangleIndices= ti;
			// Texture coordinates are allocated but left at their default (0,0). No normals are
			// assigned here.
			mesh.TextureCoordinates = new Point[nv];
			return mesh;
		}
	}
}
