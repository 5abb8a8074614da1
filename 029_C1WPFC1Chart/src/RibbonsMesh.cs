/*
 * Builds a 3D ribbon mesh by chaining blocks from RibbonBlockMesh, one for each pair of points,
 * and merging them with MeshInfo.MergeMesh. One texture is stretched across the ribbon by giving
 * each block its own horizontal slice. CreateMeshInfo reads a connected run of points, while
 * CreateMeshInfo2 reads independent pairs.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    internal class RibbonsMesh
    {
        #region Static Methods
        /// <summary>
        /// Joins each point to the one before it. pts[0] is read unconditionally, so at least one
        /// point is required, and a single point yields the empty mesh. A pair with equal X is
        /// skipped, but it still uses up its 1/(n - 1) texture slice so that later blocks stay
        /// aligned.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D[] pts, double thickness, double r)
        {
            MeshInfo mesh = new MeshInfo();
            Point3D ptp = pts[0];
            int n = pts.Length;
            double tx = 0.0;
            double txx = 1.0 / (n - 1);
            for (int i = 1; i < n; i++)
            {
                Point3D pt = pts[i];
                if (ptp.X == pt.X)
                {
                    ptp = pt;
                    tx += txx;
                    continue;
                }
                MeshInfo m = RibbonBlockMesh.CreateMeshInfo(ptp, pt, thickness, r);
                // Slots 0 to 3 and 5 to 8 receive the rectangle from (tx, 0) to (tx + txx, 1) as
                // two sets of four corners listed in opposite order. Slot 4 keeps whatever
                // RibbonBlockMesh gave it.
                m.TextureCoordinates[0] = new Point(tx, 1);
                m.TextureCoordinates[1] = new Point(tx, 0);
                m.TextureCoordinates[2] = new Point(tx + txx, 0);
                m.TextureCoordinates[3] = new Point(tx + txx, 1);
                m.TextureCoordinates[5] = new Point(tx, 1);
                m.TextureCoordinates[6] = new Point(tx + txx, 1);
                m.TextureCoordinates[7] = new Point(tx + txx, 0);
                m.TextureCoordinates[8] = new Point(tx, 0);

                mesh = MeshInfo.MergeMesh(mesh, m);
                ptp = pt;
                tx += txx;
            }
            return mesh;
        }

        /// <summary>
        /// Returns MeshInfo.Empty for null, for fewer than two points or for an odd count. Pairs
        /// 0-1, 2-3, … are independent, and each gets 1/n of the texture, so 8 points give 4 slices
        /// of 0.25. A pair with equal X is skipped but still uses up its slice.
        /// </summary>
        public static MeshInfo CreateMeshInfo2(Point3D[] pts, double thickness, double r)
        {
            if (pts == null || pts.Length < 2 || pts.Length % 2 == 1)
                return MeshInfo.Empty;
            MeshInfo mesh = new MeshInfo();
            int n = pts.Length / 2;
            double tx = 0.0;
            double txx = 1.0 / n;
            for (int i = 0; i < n; i++)
            {
                Point3D pt1 = pts[2 * i];
                Point3D pt2 = pts[2 * i + 1];
                if (pt1.X == pt2.X)
                {
                    pt1 = pt2;
                    tx += txx;
                    continue;
                }
                MeshInfo m = RibbonBlockMesh.CreateMeshInfo(pt1, pt2, thickness, r);
                m.TextureCoordinates[0] = new Point(tx, 1);
                m.TextureCoordinates[1] = new Point(tx, 0);
                m.TextureCoordinates[2] = new Point(tx + txx, 0);
                m.TextureCoordinates[3] = new Point(tx + txx, 1);
                m.TextureCoordinates[5] = new Point(tx, 1);
                m.TextureCoordinates[6] = new Point(tx + txx, 1);
                m.TextureCoordinates[7] = new Point(tx + txx, 0);
                m.TextureCoordinates[8] = new Point(tx, 0);

                mesh = MeshInfo.MergeMesh(mesh, m);
                tx += txx;
            }
            return mesh;
        }

        /// <summary>
        /// Wraps the run builder's result in a WPF MeshGeometry3D.
        /// </summary>
        public static MeshGeometry3D CreateMesh(Point3D[] pts, double thickness, double r)
        {
            return CreateMeshInfo(pts, thickness, r).CreateMesh();
        }

        #endregion
    }
}
