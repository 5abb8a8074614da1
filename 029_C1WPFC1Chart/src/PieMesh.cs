/*
 * Builds 3D meshes for a circular sector extruded along Z, in the form of unindexed triangle
 * lists: every three consecutive positions form one triangle, so no vertex is shared. The arc is
 * cut into thin wedges. Each wedge adds a bottom cap triangle, a top cap triangle and a
 * two-triangle side quad, and the first and last wedges also close the sector with flat end faces.
 * CreateMeshSmoothInfo builds the same shape with rounded rim edges. Texture coordinates place
 * each angle on a circle of radius 0.5 around (0.5, 0.5).
 */
using System;
using System.Windows.Media.Media3D;
using System.Windows;

namespace C1.WPF.C1Chart
{
    internal class PieMesh
    {
        /// <summary>
        /// Rim points for a full 360-degree turn. A sector receives a share of them in proportion
        /// to its sweep, with a floor of 2.
        /// </summary>
        static int _nparts = 180; 
        /// <summary>
        /// Vertex slots reserved per rim point by CreateMeshInfo. A wedge writes exactly 12, and
        /// the one rim point beyond the wedge count pays for the two end faces of 6 vertices each.
        /// </summary>
        const int NSmooth = 12;

        #region Static Methods

        /// <summary>
        /// Builds the sharp-edged sector together with its OutlinePoints. Sweep and Angle are in
        /// degrees, and only RadiusX sets the radius. Because the centre's Z is 0, the sector spans
        /// Z from -Height/2 to +Height/2.
        /// </summary>
        public static MeshInfo CreateMeshInfo(PieInfo pi)
        {
            MeshInfo mesh = new MeshInfo();
            double sweep = pi.Sweep;
            double angle = pi.Angle;
            double height = pi.Height;
            double radx = pi.RadiusX;
            Point3D center = new Point3D(pi.Center.X, pi.Center.Y, 0);

            // Example: a sweep of 90 gives 45 rim points, which make 44 wedges of 90/44 ≈ 2.05
            // degrees each. A sweep of 1 gives Math.Round(0.5), which rounds to the even value 0,
            // so the floor of 2 produces one wedge covering the whole degree. A negative sweep
            // keeps its sign in asweep, so the wedges run toward decreasing angles.
            int nparts = (int)Math.Round(Math.Abs(sweep) / 360 * _nparts);
            if (nparts < 2)
            {
                nparts = 2;
            }
            // nparts rim points bound nparts - 1 wedges, hence the divisor.
            double asweep = sweep / (nparts - 1);
            double z = 0.5 * height;
            double ra = angle;
            // Exactly n positions are written: 12 for each of the nparts - 1 wedges plus 6 for
            // each of the two end faces, which totals 12 * nparts. Any change to the number of
            // vertices per wedge or per face must keep this count in step.
            int n = nparts * NSmooth;
            Point3D[] pts = new Point3D[n];
            int ip = 0;

            // Only cap centres and side vertices receive texture coordinates. Every other slot
            // keeps the default Point (0, 0).
            Point[] t = new Point[n];
            // Sized exactly for the edges written: 4 per wedge, 8 for the start face and 6 for the
            // end face, which gives 4 * nparts + 10 entries. Entries are written in pairs, and
            // each pair holds the two ends of one rim, radial or vertical edge.
            Point3D[] outp = new Point3D[(nparts + 2) * 4 + 2];
            int io = 0;
            for (int i = 0; i < nparts - 1; i++)
            {
                // ta and tb are the wedge's start and end angles in radians. t3 and t4 place those
                // angles on the texture circle, so 0 degrees maps to (1, 0.5) and 90 degrees to
                // (0.5, 1).
                double ta = (ra + asweep * i) * (Math.PI / 180);
                double x1 = center.X + radx * Math.Cos(ta);
                double y1 = center.Y + radx * Math.Sin(ta);
                double tb = (ra + asweep * (i + 1)) * (Math.PI / 180);
                double x2 = center.X + radx * Math.Cos(tb);
                double y2 = center.Y + radx * Math.Sin(tb);

                Point t3 = new Point(0.5 + 0.5 * Math.Cos(ta), 0.5 + 0.5 * Math.Sin(ta));
                Point t4 = new Point(0.5 + 0.5 * Math.Cos(tb), 0.5 + 0.5 * Math.Sin(tb));

                // The bottom cap triangle lists centre, end, start, while the top cap lists
                // centre, start, end, so the two caps wind in opposite directions. Their rim
                // points also go into outp as the bottom and top arc edges of this wedge.
                t[ip] = new Point(0.5,0.5);
                pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                outp[io++] = pts[ip++] = new Point3D(x2, y2, center.Z - z);
                outp[io++] = pts[ip++] = new Point3D(x1, y1, center.Z - z);
                t[ip] = new Point(0.5, 0.5);
                pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                outp[io++] = pts[ip++] = new Point3D(x1, y1, center.Z + z);
                outp[io++] = pts[ip++] = new Point3D(x2, y2, center.Z + z);
                // Side quad between the two rim points, built as the triangles (start bottom, end
                // bottom, end top) and (start bottom, end top, start top) and textured by angle
                // only.
                t[ip] = t3;
                pts[ip++] = new Point3D(x1, y1, center.Z - z);
                t[ip] = t4;
                pts[ip++] = new Point3D(x2, y2, center.Z - z);
                t[ip] = t4;
                pts[ip++] = new Point3D(x2, y2, center.Z + z);
                t[ip] = t3;
                pts[ip++] = new Point3D(x1, y1, center.Z - z);
                t[ip] = t4;
                pts[ip++] = new Point3D(x2, y2, center.Z + z);
                t[ip] = t3;
                pts[ip++] = new Point3D(x1, y1, center.Z + z);

                // Start face at the first rim point, made of two triangles that close the sector
                // between the rim and the centre axis. outp receives its bottom and top radial
                // edges, then the vertical edge at the rim and the vertical edge at the centre.
                if (i == 0)
                {
                    outp[io++] = pts[ip++] = new Point3D(x1, y1, center.Z - z);
                    pts[ip++] = new Point3D(x1, y1, center.Z + z);
                    outp[io++] = pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    outp[io++] = pts[ip++] = new Point3D(x1, y1, center.Z + z);
                    outp[io++] = pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    outp[io++] = new Point3D(x1, y1, center.Z - z);
                    outp[io++] = new Point3D(x1, y1, center.Z + z);
                    outp[io++] = new Point3D(center.X, center.Y, center.Z - z);
                    outp[io++] = new Point3D(center.X, center.Y, center.Z + z);
                }
                if (i == nparts - 2)
                {
                    // End face at the last rim point. With nparts 2 the single wedge builds both
                    // the start face and this one.
                    outp[io++] = pts[ip++] = new Point3D(x2, y2, center.Z - z);
                    // The triangles list their vertices in the reverse order of the start face's,
                    // so the end face winds the other way. outp gets the bottom and top radial
                    // edges and the rim vertical; the centre vertical was already written by the
                    // start face.
                    outp[io++] = pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    pts[ip++] = new Point3D(x2, y2, center.Z + z);
                    outp[io++] = pts[ip++] = new Point3D(x2, y2, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    outp[io++] = pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                    outp[io++] = new Point3D(x2, y2, center.Z - z);
                    outp[io++] = new Point3D(x2, y2, center.Z + z);
                }
            }

            // Identity indices: triangle k uses positions 3k, 3k + 1 and 3k + 2.
            int[] t1 = new int[n];
            for (int i = 0; i < n; i++)
            {
                t1[i] = i;
            }
            mesh.Positions = pts;
            mesh.TriangleIndices = t1;
            mesh.TextureCoordinates = t;
            mesh.OutlinePoints = outp;
            return mesh;
        }

        /// <summary>
        /// Builds the same sector with its top and bottom rim edges rounded by a quarter circle of
        /// radius edge. edgeSmooth is capped at 1 but has no lower bound. edge is that fraction of
        /// half the smaller of Height and RadiusX: Height 10, RadiusX 40 and edgeSmooth 0.5 give
        /// edge = 2.5. The caps shrink to radius RadiusX - edge, and the straight side spans Z from
        /// -Height/2 + edge to Height/2 - edge. No OutlinePoints are assigned here.
        /// </summary>
        public static MeshInfo CreateMeshSmoothInfo(PieInfo pi, double edgeSmooth)
        {
            double fedge = edgeSmooth;
            if (fedge > 1)
                fedge = 1;
            MeshInfo mesh = new MeshInfo();
            double sweep = pi.Sweep;
            double angle = pi.Angle;
            double height = pi.Height;
            double radx = pi.RadiusX;
            Point3D center = new Point3D(pi.Center.X, pi.Center.Y, 0);
            double edge = fedge * 0.5 * Math.Min(height, radx);
            int nparts = (int)Math.Round(Math.Abs(sweep) / 360 * _nparts);
            if (nparts < 2)
            {
                nparts = 2;
            }
            double asweep = sweep / (nparts - 1);
            double z = 0.5 * height;
            double ra = angle;
            // Each wedge writes 144 positions (6 cap, 6 side and 11 fillet steps of 12). Each end
            // face writes 84 (18 for three flat rectangles and 11 fan steps of 6). n must
            // therefore be at least 144 * (nparts - 1) + 168, and 156 per rim point meets that for
            // every nparts of 2 or more.
            int n = nparts * 156;
            Point3D[] pts = new Point3D[n];
            int ip = 0;
            Point[] t = new Point[n];

            for (int i = 0; i < nparts - 1; i++)
            {
                double ta = (ra + asweep * i) * (Math.PI / 180);
                double x1 = center.X + radx * Math.Cos(ta);
                double y1 = center.Y + radx * Math.Sin(ta);
                double xx1 = center.X + (radx - edge) * Math.Cos(ta);
                double yy1 = center.Y + (radx - edge) * Math.Sin(ta);
                double tb = (ra + asweep * (i + 1)) * (Math.PI / 180);
                double x2 = center.X + radx * Math.Cos(tb);
                double y2 = center.Y + radx * Math.Sin(tb);
                double xx2 = center.X + (radx - edge) * Math.Cos(tb);
                double yy2 = center.Y + (radx - edge) * Math.Sin(tb);

                Point t1 = new Point(0.5 + 0.5 * Math.Cos(ta), 0.5 + 0.5 * Math.Sin(ta));
                Point t2 = new Point(0.5 + 0.5 * Math.Cos(tb), 0.5 + 0.5 * Math.Sin(tb));

                // The caps use the inset radius (xx, yy) so that their rim meets the upper end of
                // the fillet.
                t[ip] = new Point(0.5, 0.5);
                pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                pts[ip++] = new Point3D(xx2, yy2, center.Z - z);
                pts[ip++] = new Point3D(xx1, yy1, center.Z - z);
                t[ip] = new Point(0.5, 0.5);
                pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                pts[ip++] = new Point3D(xx1, yy1, center.Z + z);
                pts[ip++] = new Point3D(xx2, yy2, center.Z + z);
                t[ip] = t1;
                // The straight side stops a distance edge short of each cap's height.
                pts[ip++] = new Point3D(x1, y1, center.Z - z + edge);
                t[ip] = t2;
                pts[ip++] = new Point3D(x2, y2, center.Z - z + edge);
                t[ip] = t2;
                pts[ip++] = new Point3D(x2, y2, center.Z + z - edge);
                t[ip] = t1;
                pts[ip++] = new Point3D(x1, y1, center.Z - z + edge);
                t[ip] = t2;
                pts[ip++] = new Point3D(x2, y2, center.Z + z - edge);
                t[ip] = t1;
                pts[ip++] = new Point3D(x1, y1, center.Z + z - edge);

                // Quarter-circle fillet in 11 steps of π/22. At angle 0 the radius is RadiusX at Z
                // = top - edge, which is the upper end of the straight side. At angle π/2 the
                // radius is RadiusX - edge at the cap height, which is the cap's rim. Each step
                // adds a two-triangle strip on the top fillet.
                for (int j = 0; j < 11; j++)
                {
                    double ta1 = j * Math.PI / 2.0 / 11.0;
                    double r1 = radx - edge * (1 - Math.Cos(ta1));
                    double z1 = center.Z + z - edge * (1 - Math.Sin(ta1));
                    double ta2 = (j + 1) * Math.PI / 2.0 / 11.0;
                    double r2 = radx - edge * (1 - Math.Cos(ta2));
                    double z2 = center.Z + z - edge * (1 - Math.Sin(ta2));
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(ta), center.Y + r1 * Math.Sin(ta), z1);
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(tb), center.Y + r1 * Math.Sin(tb), z1);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(tb), center.Y + r2 * Math.Sin(tb), z2);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(ta), center.Y + r2 * Math.Sin(ta), z2);
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(ta), center.Y + r1 * Math.Sin(ta), z1);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(tb), center.Y + r2 * Math.Sin(tb), z2);

                    r1 = radx - edge * (1 - Math.Cos(ta1));
                    r2 = radx - edge * (1 - Math.Cos(ta2));
                    // Bottom fillet: the same radii, with Z measured up from the bottom. Its two
                    // triangles list their vertices in reverse order, so they wind opposite to the
                    // top strip.
                    z1 = center.Z - z + edge * (1 - Math.Sin(ta1));
                    z2 = center.Z - z + edge * (1 - Math.Sin(ta2));
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(ta), center.Y + r1 * Math.Sin(ta), z1);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(tb), center.Y + r2 * Math.Sin(tb), z2);
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(tb), center.Y + r1 * Math.Sin(tb), z1);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(ta), center.Y + r2 * Math.Sin(ta), z2);
                    pts[ip++] = new Point3D(center.X + r2 * Math.Cos(tb), center.Y + r2 * Math.Sin(tb), z2);
                    pts[ip++] = new Point3D(center.X + r1 * Math.Cos(ta), center.Y + r1 * Math.Sin(ta), z1);
                }

                // Start face, built first from three flat rectangles: the straight middle between
                // the rim and the centre axis, then the bottom and top bands, each edge thick,
                // between the inset rim and the axis.
                if (i == 0)
                {
                    pts[ip++] = new Point3D(x1, y1, center.Z - z + edge);
                    pts[ip++] = new Point3D(x1, y1, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(x1, y1, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z - z);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z + z - edge);
                    pts[ip++] = new Point3D(xx1, yy1, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    // Fills each rounded corner of the start face with a triangle fan. The fan's
                    // apex is (xx1, yy1) at the fillet's inner height, which is the centre of the
                    // quarter circle, so the fan follows the same profile as the rim fillet.
                    for (int j = 0; j < 11; j++)
                    {
                        double tc = j * Math.PI / 2.0 / 11.0;
                        double r = radx - edge * (1 - Math.Cos(tc));
                        double zz = center.Z + z - edge * (1 - Math.Sin(tc));
                        double d = (j + 1) * Math.PI / 2.0 / 11.0;
                        double rr = radx - edge * (1 - Math.Cos(d));
                        double zzz = center.Z + z - edge * (1 - Math.Sin(d));
                        pts[ip++] = new Point3D(center.X + r * Math.Cos(ta), center.Y + r * Math.Sin(ta), zz);
                        pts[ip++] = new Point3D(center.X + rr * Math.Cos(ta), center.Y + rr * Math.Sin(ta), zzz);
                        pts[ip++] = new Point3D(xx1, yy1, center.Z + z - edge);
                        r = radx - edge * (1 - Math.Cos(tc));
                        rr = radx - edge * (1 - Math.Cos(d));
                        zz = center.Z - z + edge * (1 - Math.Sin(tc));
                        zzz = center.Z - z + edge * (1 - Math.Sin(d));
                        pts[ip++] = new Point3D(center.X + r * Math.Cos(ta), center.Y + r * Math.Sin(ta), zz);
                        pts[ip++] = new Point3D(xx1, yy1, center.Z - z + edge);
                        pts[ip++] = new Point3D(center.X + rr * Math.Cos(ta), center.Y + rr * Math.Sin(ta), zzz);
                    }
                }
                // End face at the last rim point, built the same way with each triangle's vertex
                // order reversed so that it winds opposite to the start face.
                if (i == nparts - 2)
                {
                    pts[ip++] = new Point3D(x2, y2, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(x2, y2, center.Z + z - edge);
                    pts[ip++] = new Point3D(x2, y2, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z - z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z - z + edge);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z - z + edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z - z + edge);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z + z);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z + z - edge);
                    pts[ip++] = new Point3D(center.X, center.Y, center.Z + z - edge);
                    pts[ip++] = new Point3D(xx2, yy2, center.Z + z);
                    for (int j = 0; j < 11; j++)
                    {
                        double tc = j * Math.PI / 2.0 / 11.0;
                        double r = radx - edge * (1 - Math.Cos(tc));
                        double zz = center.Z + z - edge * (1 - Math.Sin(tc));
                        double d = (j + 1) * Math.PI / 2.0 / 11.0;
                        double rr = radx - edge * (1 - Math.Cos(d));
                        double zzz = center.Z + z - edge * (1 - Math.Sin(d));
                        pts[ip++] = new Point3D(center.X + r * Math.Cos(tb), center.Y + r * Math.Sin(tb), zz);
                        pts[ip++] = new Point3D(xx2, yy2, center.Z + z - edge);
                        pts[ip++] = new Point3D(center.X + rr * Math.Cos(tb), center.Y + rr * Math.Sin(tb), zzz);
                        r = radx - edge * (1 - Math.Cos(tc));
                        rr = radx - edge * (1 - Math.Cos(d));
                        zz = center.Z - z + edge * (1 - Math.Sin(tc));
                        zzz = center.Z - z + edge * (1 - Math.Sin(d));
                        pts[ip++] = new Point3D(center.X + r * Math.Cos(tb), center.Y + r * Math.Sin(tb), zz);
                        pts[ip++] = new Point3D(center.X + rr * Math.Cos(tb), center.Y + rr * Math.Sin(tb), zzz);
                        pts[ip++] = new Point3D(xx2, yy2, center.Z - z + edge);
                    }
                }
            }

            // Identity indices, as in CreateMeshInfo: every three consecutive positions form one
            // triangle.
            int[] ti = new int[n];
            for (int i = 0; i < n; i++)
            {
                ti[i] = i;
            }

            mesh.Positions = pts;
            mesh.TriangleIndices = ti;
            // Only cap centres and straight-side vertices receive texture coordinates. Fillet and
            // end-face slots keep the default Point (0, 0).
            mesh.TextureCoordinates = t;

            return mesh;
        }

        /// <summary>
        /// Converts only the sharp-edged sector into a WPF MeshGeometry3D.
        /// </summary>
        public static MeshGeometry3D CreateMesh(PieInfo pi)
        {
            return CreateMeshInfo(pi).CreateMesh();
        }

        #endregion
    }
}
