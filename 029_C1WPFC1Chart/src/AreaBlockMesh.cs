/*
 * Builds the eight corner points of box-shaped blocks for area charts and hands them to
 * BlockMesh.CreateMeshInfo, which triangulates them. The corners come in two groups of four, and
 * corner k of the first group is joined by an edge to corner k of the second group, as BlockMesh
 * expects. Every face is extruded through depth by offsetting Z by plus and minus rad.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal class AreaBlockMesh
	{
		public static MeshInfo CreateMeshInfo4(Point3D p1, Point3D p2, Point3D p3, Point3D p4, double rad, bool inverted)
		{
			// The first four corners come from p4 and p3 and the last four from p2 and p1, so p4
			// is paired with p1 and p3 with p2 across the block.
			Point3D[] origins= new Point3D[] {
				new Point3D(p4.X, p4.Y, p4.Z - rad),
				new Point3D(p4.X, p4.Y, p4.Z + rad),
				new Point3D(p3.X, p3.Y, p3.Z + rad),
				new Point3D(p3.X, p3.Y, p3.Z - rad),
				new Point3D(p2.X, p2.Y, p2.Z - rad),
				new Point3D(p2.X, p2.Y, p2.Z + rad),
				new Point3D(p1.X, p1.Y, p1.Z + rad),
				new Point3D(p1.X, p1.Y, p1.Z - rad)
			};
			return BlockMesh.CreateMeshInfo(origins);
		}
		public static MeshInfo CreateMeshInfo(Point3D p1, Point3D p2, double origin1, double origin2, double rad, bool inverted)
		{
			// When inverted, the block spans X between the origin values and the data X. Otherwise
			// it spans Y between the origin values and the data Y.
			if (inverted)
			{
				// X equals
				if(p1.Y < p2.Y)
				{
					Point3D tmp = p1; p1 = p2; p2 = tmp;
					double tmpo = origin1; origin1 = origin2; origin2 = tmpo;
				}
				// The first four corners lie at the origin X and the last four at the data X.
				Point3D[] origins = new Point3D[] {
				    new Point3D(origin1, p1.Y, p1.Z - rad),
				    new Point3D(origin1, p1.Y, p1.Z + rad),
				    new Point3D(origin2, p2.Y, p2.Z + rad),
				    new Point3D(origin2, p2.Y, p2.Z - rad),
				    new Point3D(p1.X, p1.Y, p1.Z - rad),
				    new Point3D(p1.X, p1.Y, p1.Z + rad),
				    new Point3D(p2.X, p2.Y, p2.Z + rad),
				    new Point3D(p2.X, p2.Y, p2.Z - rad)
			    };
				return BlockMesh.CreateMeshInfo(origins);
			}
			else
			{
				// Y equals
				if (p1.X > p2.X)
				{
					Point3D tmp = p1; p1 = p2; p2 = tmp;
					double tmpo = origin1; origin1 = origin2; origin2 = tmpo;
				}
				// Makes the origin the lower Y of each pair, so the first four corners are always
				// the bottom face. For example, origin1 = 5 and p1.Y = 3 become origin1 = 3 and
				// p1.Y = 5. Point3D is a struct, so this changes only the local copy.
				if (origin1 > p1.Y)
				{
					double tmpo = origin1; origin1 = p1.Y; p1.Y = tmpo;
				}
				if (origin2 > p2.Y)
				{
					double tmpo = origin2; origin2 = p2.Y; p2.Y = tmpo;
				}

				Point3D[] origins = new Point3D[] {
				    new Point3D(p1.X, origin1, p1.Z - rad),
				    new Point3D(p1.X, origin1, p1.Z + rad),
				    new Point3D(p2.X, origin2, p2.Z + rad),
				    new Point3D(p2.X, origin2, p2.Z - rad),
				    new Point3D(p1.X, p1.Y, p1.Z - rad),
				    new Point3D(p1.X, p1.Y, p1.Z + rad),
				    new Point3D(p2.X, p2.Y, p2.Z + rad),
				    new Point3D(p2.X, p2.Y, p2.Z - rad)
			    };
				return BlockMesh.CreateMeshInfo(origins);
			}
		}
	}
}
