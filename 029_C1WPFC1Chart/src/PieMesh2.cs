/*
 * Builds the triangle list for a doughnut slice (ring sector) of height pi.Height, centered on z =
 * 0. The sweep is split into steps in proportion to its size. Each step adds bottom, top,
 * outer-wall and inner-wall quads, two triangles each, and the first and last steps also close the
 * radial end faces. Vertices are not shared: each triangle has its own three positions, and the
 * index array is simply 0..n-1. Texture coordinates map the slice onto a unit disc centered at
 * (0.5, 0.5).
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    class PieMesh2
    {
        public static MeshInfo CreateMeshInfo(PieInfo pi)
        {
            MeshInfo mi = new MeshInfo();
            double sweep = pi.Sweep;
            double angle = pi.Angle;
            double h = pi.Height;
            double rx = pi.RadiusX;
            // Only RadiusX is used, so the ring is circular whatever RadiusY holds.
            double ry = rx;
            double rxIn = rx * pi.InnerRadius;
            double ryIn = ry * pi.InnerRadius;

            Point3D center = new Point3D(pi.Center.X, pi.Center.Y, 0);

            // nparts counts angle points, scaled from 180 per full circle: 360° gives 180 and 90°
            // gives 45, and anything under 2 is raised to 2 so there is at least one segment. The
            // segment count is nparts - 1, hence da; e.g. sweep -90 gives da = -90/44 ≈ -2.045°.
            int nparts = (int)Math.Round(Math.Abs(sweep) / 360 * _nparts);
            if (nparts < 2)
                nparts = 2;
            double da = sweep / (nparts - 1);
            double h2 = 0.5 * h;
            double start = angle;

            // Sized at 24 vertices per angle point, which covers the 24 wall vertices of each of
            // the nparts - 1 segments plus the 12 end-face vertices.
            int nptsv = nparts * 24;
            Point3D[] ps3d = new Point3D[nptsv];
            Point[] ts = new Point[nptsv];
            int k = 0;

            for (int i = 0; i < nparts - 1; i++)
            {
                double a0 = (start + da * i) * Math.PI / 180;
                double a1 = (start + da * (i + 1)) * Math.PI / 180;

                double c0 = Math.Cos(a0);
                double s0 = Math.Sin(a0);
                double x0 = center.X  + rx * c0;
                double y0 = center.Y  + ry * s0;

                double x0In = center.X + rxIn * c0;
                double y0In = center.Y + ryIn * s0;
                // Outer edge on the unit texture disc, e.g. angle 0 gives (1, 0.5); the inner edge
                // is scaled by InnerRadius, so 0.5 gives (0.75, 0.5).
                double xg0 = 0.5 + 0.5 * c0;
                double yg0 = 0.5 + 0.5 * s0;

                double xg0In = 0.5 + pi.InnerRadius * 0.5 * c0;
                double yg0In = 0.5 + pi.InnerRadius * 0.5 * s0;

                double c1 = Math.Cos(a1);
                double s1 = Math.Sin(a1);
                double x1 = center.X + rx * c1;
                double y1 = center.Y + ry * s1;

                double x1In = center.X + rxIn * c1;
                double y1In = center.Y + ryIn * s1;

                double xg1 = 0.5 + 0.5 * c1;
                double yg1 = 0.5 + 0.5 * s1;

                double xg1In = 0.5 + pi.InnerRadius * 0.5 * c1;
                double yg1In = 0.5 + pi.InnerRadius * 0.5 * s1;

                // Each quad below is two triangles. Bottom triangles wind opposite to the top
                // ones, and the inner wall opposite to the outer, so facing pairs have opposite
                // front sides.
                Point tg0 = new Point(xg0, yg0);
                Point tg0In = new Point(xg0In, yg0In);
                Point tg1 = new Point(xg1, yg1);
                Point tg1In = new Point(xg1In, yg1In);

                // bottom
                ps3d[k] = new Point3D(x0In, y0In, center.Z - h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z - h2);
                ts[k] = tg1; k++;
                ps3d[k] = new Point3D(x0, y0, center.Z - h2);
                ts[k] = tg0; k++;

                ps3d[k] = new Point3D(x0In, y0In, center.Z - h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x1In, y1In, center.Z - h2);
                ts[k] = tg1In; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z - h2);
                ts[k] = tg1; k++;

                // top
                ps3d[k] = new Point3D(x0In, y0In, center.Z + h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x0, y0, center.Z + h2);
                ts[k] = tg0; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z + h2);
                ts[k] = tg1; k++;

                ps3d[k] = new Point3D(x0In, y0In, center.Z + h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z + h2);
                ts[k] = tg1; k++;
                ps3d[k] = new Point3D(x1In, y1In, center.Z + h2);
                ts[k] = tg1In; k++;

                // outer cylinder
                ps3d[k] = new Point3D(x0, y0, center.Z - h2);
                ts[k] = tg0; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z - h2);
                ts[k] = tg1; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z + h2);
                ts[k] = tg1; k++;

                ps3d[k] = new Point3D(x0, y0, center.Z - h2);
                ts[k] = tg0; k++;
                ps3d[k] = new Point3D(x1, y1, center.Z + h2);
                ts[k] = tg1; k++;
                ps3d[k] = new Point3D(x0, y0, center.Z + h2);
                ts[k] = tg0; k++;

                // inner cylinder
                ps3d[k] = new Point3D(x0In, y0In, center.Z - h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x1In, y1In, center.Z + h2);
                ts[k] = tg1In; k++;
                ps3d[k] = new Point3D(x1In, y1In, center.Z - h2);
                ts[k] = tg1In; k++;

                ps3d[k] = new Point3D(x0In, y0In, center.Z - h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x0In, y0In, center.Z + h2);
                ts[k] = tg0In; k++;
                ps3d[k] = new Point3D(x1In, y1In, center.Z + h2);
                ts[k] = tg1In; k++;

                // start face
                if (i == 0)
                {
                    // Start face at the first angle a0, added only once. The end-face vertices get
                    // no texture coordinates, so their ts entries keep the default (0,0).
                    ps3d[k] = new Point3D(x0, y0, center.Z - h2); k++;
                    ps3d[k] = new Point3D(x0, y0, center.Z + h2); k++;
                    ps3d[k] = new Point3D(x0In, y0In, center.Z - h2); k++;
                    ps3d[k] = new Point3D(x0, y0, center.Z + h2); k++;
                    ps3d[k] = new Point3D(x0In, y0In, center.Z + h2); k++;
                    ps3d[k] = new Point3D(x0In, y0In, center.Z - h2); k++;
                }
                // end face
                if (i == nparts - 2)
                {
                    // End face at a1 of the last segment; when nparts is 2 the single segment gets
                    // both faces.
                    ps3d[k] = new Point3D(x1, y1, center.Z - h2); k++;
                    ps3d[k] = new Point3D(x1In, y1In, center.Z - h2); k++;
                    ps3d[k] = new Point3D(x1, y1, center.Z + h2); k++;
                    ps3d[k] = new Point3D(x1, y1, center.Z + h2); k++;
                    ps3d[k] = new Point3D(x1In, y1In, center.Z - h2); k++;
                    ps3d[k] = new Point3D(x1In, y1In, center.Z + h2); k++;
                }
            }

            // Since vertices are not shared, index i is position i and triangles are consecutive
            // triples.
            int[] tis = new int[nptsv];
            for (int i = 0; i < nptsv; i++)
            {
                tis[i] = i;
            }

            mi.Positions = ps3d;
            mi.TriangleIndices = tis;
            mi.TextureCoordinates = ts;
            return mi;
        }

        /// <summary>
        /// Builds the MeshInfo and converts it to a WPF mesh in one step.
        /// </summary>
        public static MeshGeometry3D CreateMesh(PieInfo pi)
        {
            return CreateMeshInfo(pi).CreateMesh();
        }

        /// <summary>
        /// Angle points per full 360°, shared by all calls.
        /// </summary>
        private static int _nparts = 180;
    }
}
