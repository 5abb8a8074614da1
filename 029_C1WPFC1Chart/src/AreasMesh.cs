/*
 * Builds one 3D mesh from a chain of blocks, one for each pair of data points, by creating each
 * block with AreaBlockMesh and folding it into a running MeshInfo with MeshInfo.MergeMesh. Each
 * block is given its own horizontal slice of the texture, so a single texture stretches across the
 * whole series while its vertical axis runs from 0 to 1 inside every block. The three builders
 * differ only in how they read points: as one connected run, as independent pairs from an
 * AreaInfo, or as independent groups of four whose texture is interpolated from the block's corner
 * positions by GetTx.
 */
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    internal class AreasMesh
    {
        #region Static Methods

        /// <summary>
        /// Treats pts as one ordered run in which each step joins the previous point to the current
        /// one, with origins[i - 1] and origins[i] as the matching base values. pts[0] is read
        /// unconditionally, so at least one point is required. With exactly one point the loop
        /// never runs and the result is the empty merged mesh. Example: 5 points give txx = 0.25,
        /// so the block from point 2 to point 3 (i = 3) starts at tx = 0.5 and covers texture X 0.5
        /// to 0.75.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D[] pts, double[] origins, double r, bool inverted)
        {
            MeshInfo mesh = new MeshInfo();
            Point3D ptp = pts[0];
            int n = pts.Length;
            double tx = 0.0;
            double txx = 1.0 / (n - 1);
            for (int i = 1; i < n; i++)
            {
                Point3D pt = pts[i];
                // A pair with equal X would give a block of zero width, so it is skipped. tx still
                // advances, so every later block keeps the texture slice that matches its position
                // in the run.
                if (ptp.X == pt.X)
                {
                    ptp = pt;
                    tx += txx;
                    continue;
                }
                MeshInfo m = AreaBlockMesh.CreateMeshInfo(ptp, pt, origins[i - 1], origins[i], r, inverted);
                // Texture slots 8 to 15 of the block are overwritten as two sets of four corners,
                // 9-10-14-13 and 8-11-15-12. Each set is mapped onto the rectangle from (tx, 0) to
                // (tx + txx, 1), so the block mesh must carry at least 16 texture coordinates.
                m.TextureCoordinates[9] = new Point(tx, 0);
                m.TextureCoordinates[10] = new Point(tx + txx, 0);
                m.TextureCoordinates[14] = new Point(tx + txx, 1);
                m.TextureCoordinates[13] = new Point(tx, 1);
                m.TextureCoordinates[8] = new Point(tx, 0);
                m.TextureCoordinates[12] = new Point(tx, 1);
                m.TextureCoordinates[15] = new Point(tx + txx, 1);
                m.TextureCoordinates[11] = new Point(tx + txx, 0);
                // The merged result replaces mesh, so blocks accumulate in run order.
                mesh = MeshInfo.MergeMesh(mesh, m);
                ptp = pt;
                tx += txx;
            }
            return mesh;
        }

        /// <summary>
        /// Same geometry as the run builder, converted to a WPF MeshGeometry3D through
        /// MeshInfo.CreateMesh.
        /// </summary>
        public static MeshGeometry3D CreateMesh(Point3D[] pts, double[] origins, double r, bool inverted)
        {
            return CreateMeshInfo(pts, origins, r, inverted).CreateMesh();
        }

        /// <summary>
        /// Reads Points as independent pairs (0-1, 2-3, …) with one origin per point, so
        /// neighbouring blocks need not meet. It returns MeshInfo.Empty when there are no points,
        /// or when Origins is null or differs in length from Points. An odd trailing point is
        /// dropped by the integer division. Unlike the run builder it does not skip equal-X pairs,
        /// and each pair gets 1/n of the texture width: 6 points give 3 blocks of width 1/3.
        /// </summary>
        public static MeshInfo CreateMeshInfo(AreaInfo ai, double r, bool inverted)
        {
            Point3D[] ptss = ai.Points;
            double[] origins = ai.Origins;
            if (ptss == null || ptss.Length == 0)
                return MeshInfo.Empty;
            MeshInfo mesh = new MeshInfo();
            int n = ptss.Length / 2;
            if (ptss == null || origins == null || ptss.Length != origins.Length)
                return MeshInfo.Empty;
            double tx = 0.0;
            double txx = 1.0 / n;
            for (int j = 0; j < n; j++)
            {
                Point3D pt1 = ptss[j * 2];
                Point3D pt2 = ptss[j * 2 + 1];
                MeshInfo m = AreaBlockMesh.CreateMeshInfo(pt1, pt2, origins[j * 2], origins[j * 2 + 1], r, inverted);
                m.TextureCoordinates[9] = new Point(tx, 0);
                m.TextureCoordinates[10] = new Point(tx + txx, 0);
                m.TextureCoordinates[14] = new Point(tx + txx, 1);
                m.TextureCoordinates[13] = new Point(tx, 1);
                m.TextureCoordinates[8] = new Point(tx, 0);
                m.TextureCoordinates[12] = new Point(tx, 1);
                m.TextureCoordinates[15] = new Point(tx + txx, 1);
                m.TextureCoordinates[11] = new Point(tx + txx, 0);
                mesh = MeshInfo.MergeMesh(mesh, m);
                pt1 = pt2;
                tx += txx;
            }
            return mesh;
        }

        /// <summary>
        /// Reads Points in groups of four, and each group becomes one block from
        /// AreaBlockMesh.CreateMeshInfo4. Points beyond the last full group are ignored, and fewer
        /// than four points give MeshInfo.Empty. Each block gets 1/n of the texture width, just as
        /// the pair builder does.
        /// </summary>
        public static MeshInfo CreateMeshInfo4(AreaInfo ai, double r, bool inverted)
        {
            Point3D[] ptss = ai.Points;
            if (ptss == null || ptss.Length == 0)
                return MeshInfo.Empty;
            MeshInfo mesh = new MeshInfo();
            int n = ptss.Length / 4;
            if (n < 1)
                return MeshInfo.Empty;
            double tx = 0.0;
            double txx = 1.0 / n;
            for (int k = 0; k < n; k++)
            {
                Point3D pt0 = ptss[k * 4];
                Point3D pt1 = ptss[k * 4 + 1];
                Point3D pt2 = ptss[k * 4 + 2];
                Point3D pt3 = ptss[k * 4 + 3];

                // Finds the group's X range. Starting from pt0, the else-if is enough, because a
                // value below xmin cannot also lie above xmax.
                double xmin = pt0.X;
                double xmax = pt0.X;

                foreach (Point3D ptt in new Point3D[] {pt1, pt2, pt3 })
                {
                    if(ptt.X < xmin)
                    {
                        xmin = ptt.X;
                    }
                    else if (ptt.X > xmax)
                    {
                        xmax= ptt.X;
                    }
                }

                // NaN marks a bound that is not yet set. min1 and max1 collect the Y range of the
                // corners lying at xmin; min2 and max2 collect the Y range of all other corners.
                // GetTx later compares against these to choose the bottom or top texture edge.
                double min1=double.NaN, max1=double.NaN, min2=double.NaN, max2=double.NaN;

                foreach(Point3D ptt in new Point3D[] { pt0, pt1, pt2, pt3 })
                {
                    if(ptt.X == xmin)
                    {
                        if (double.IsNaN(min1) || ptt.Y < min1)
                        {
                            min1= ptt.Y;
                        }
                        if (double.IsNaN(max1) || ptt.Y > max1)
                        {
                            max1 = ptt.Y;
                        }
                    }
                    else
                    {
                        if (double.IsNaN(min2) || ptt.Y < min2)
                        {
                            min2 = ptt.Y;
                        }
                        if (double.IsNaN(max2) || ptt.Y > max2)
                        {
                            max2 = ptt.Y;
                        }
                    }
                }

                MeshInfo m = AreaBlockMesh.CreateMeshInfo4(pt0,pt1,pt2,pt3, r, inverted);
                
                // 2
                Point pt;
                // Four positions of the block, in slots 10, 9, 13 and 14, are mapped through
                // GetTx. Each result is copied into five more slots, so all 24 slots from 0 to 23
                // receive one of these four values.
                pt = GetTx(m.Positions[10].X, m.Positions[10].Y, xmin, xmax, min1, max1, min2, max2, tx, txx);
                m.TextureCoordinates[10] = m.TextureCoordinates[2] = m.TextureCoordinates[18] = m.TextureCoordinates[3] = m.TextureCoordinates[11] = m.TextureCoordinates[19] = pt;

                // 1
                pt = GetTx(m.Positions[9].X, m.Positions[9].Y, xmin, xmax, min1, max1, min2, max2, tx, txx);
                m.TextureCoordinates[9] = m.TextureCoordinates[1] = m.TextureCoordinates[17] = m.TextureCoordinates[0] = m.TextureCoordinates[8] = m.TextureCoordinates[16] = pt;

                // 4
                pt = GetTx(m.Positions[13].X, m.Positions[13].Y, xmin, xmax, min1, max1, min2, max2, tx, txx);
                m.TextureCoordinates[13] = m.TextureCoordinates[5] = m.TextureCoordinates[21] = m.TextureCoordinates[4] = m.TextureCoordinates[12] = m.TextureCoordinates[20] = pt;

                // 3
                pt = GetTx(m.Positions[14].X, m.Positions[14].Y, xmin, xmax, min1, max1, min2, max2, tx, txx);
                m.TextureCoordinates[14] = m.TextureCoordinates[6] = m.TextureCoordinates[22] = m.TextureCoordinates[7] = m.TextureCoordinates[15] = m.TextureCoordinates[23] = pt;

                // The merged result replaces mesh, and tx moves on to the next slice.
                mesh = MeshInfo.MergeMesh(mesh, m);
                tx += txx;
            }
            return mesh;
        }

        /// <summary>
        /// Maps a position inside one group to a texture point. X is placed between xt and xt + dxt
        /// in proportion to where x lies within [xmin, xmax]. Y is 0 when y equals the lowest Y on
        /// its own side and 1 otherwise. The comparisons are exact, so 0 is chosen only when the
        /// coordinates match the corner values exactly. Example: xt 0.25, dxt 0.25, xmin 2, xmax 4
        /// and x 3 give X = 0.375.
        /// </summary>
        static Point GetTx(double x,double y, double xmin, double xmax, double y1min,double y1max,double y2min, double y2max, double xt, double dxt)
        {
            Point retVal = new Point();
            // A group with no X extent would divide by zero further down, so every position gets X
            // = xt and Y stays at the default 0.
            if (xmin == xmax)
                retVal.X = xt;
            else if (x == xmin)
            {
                // Positions on the xmin side sit at the slice's left edge and take their Y choice
                // from the xmin corners.
                retVal.X = xt;
                if (y == y1min)
                    retVal.Y = 0;
                else
                    retVal.Y = 1;
            }
            else
            {
                retVal.X = xt + dxt * (x - xmin) / (xmax - xmin);
                if (y == y2min)
                    retVal.Y = 0;
                else
                    retVal.Y = 1;
            }
            return retVal;
        }
        #endregion
    }
}
