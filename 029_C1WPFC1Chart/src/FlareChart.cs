/*
 * Builds WPF 3D geometry for chart shapes: plain boxes, boxes with rounded edges and corners, and
 * full or partial cylinders. Each builder fills a MeshInfo with raw arrays of positions, normals,
 * triangle indices and texture coordinates, and the cylinder builder also fills outline segment
 * points. Pieces can be moved in place with Transform, concatenated with MergeMesh, and converted
 * to a MeshGeometry3D with CreateMesh. SmoothedBarMesh assembles its result from many such pieces,
 * merging them one at a time so that each merge re-bases the later piece's indices onto the
 * growing vertex list.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
    /// <summary>
    /// Mutable value type holding mesh arrays. The arrays are references, so copying the struct
    /// shares them: Transform on a copy changes the vertices seen through the original too.
    /// </summary>
    struct MeshInfo
    {
        /// <summary>
        /// Positions, Normals and TextureCoordinates are per-vertex arrays in matching order;
        /// TriangleIndices holds triples of indices into Positions.
        /// </summary>
        public Point3D[] Positions;
        public Vector3D[] Normals;
        public int[] TriangleIndices;
        public Point[] TextureCoordinates;
        /// <summary>
        /// CylMesh fills this with groups of four points forming rim-to-rim segments; CreateMesh,
        /// Transform and MergeMesh do not read or carry it.
        /// </summary>
        public Point3D[] OutlinePoints;
        /// <summary>
        /// True only when both Positions and OutlinePoints are null; Normals, TriangleIndices and
        /// TextureCoordinates are not checked.
        /// </summary>
        public bool IsEmpty
        {
            get { return Positions == null && OutlinePoints == null; }
            // Assigning any value, true or false, clears Positions and OutlinePoints; the other
            // arrays keep their contents.
            set
            {
                Positions = null; OutlinePoints = null;
            }
        }
        /// <summary>
        /// Copies each array into the matching WPF collection and leaves a null array as a null
        /// property; OutlinePoints has no counterpart and is dropped.
        /// </summary>
        public MeshGeometry3D CreateMesh()
        {
            return new MeshGeometry3D
            {
                Positions = Positions == null ? null : new Point3DCollection(Positions),
                Normals = Normals == null ? null : new Vector3DCollection(Normals),
                TextureCoordinates = TextureCoordinates == null ? null : new PointCollection(TextureCoordinates),
                TriangleIndices = TriangleIndices == null ? null : new Int32Collection(TriangleIndices)
            };
        }
        /// <summary>
        /// Matrix3D.Transform rewrites the arrays in place. Vectors ignore the matrix's
        /// translation, so a pure offset moves Positions but leaves Normals unchanged, while a
        /// rotation turns both.
        /// </summary>
        public void Transform(Matrix3D m)
        {
            if (Positions != null)
                m.Transform(Positions);
            if (Normals != null)
                m.Transform(Normals);
        }
        /// <summary>
        /// These counts read a null array as length 0, so MergeMesh can combine meshes that lack
        /// normals or texture coordinates.
        /// </summary>
        private int NPositions { get { return Positions == null ? 0 : Positions.Length; } } 
        private int NNormals { get { return Normals == null ? 0 : Normals.Length; } }
        private int NTriangleIndices { get { return TriangleIndices == null ? 0 : TriangleIndices.Length; } }
        private int NTextureCoordinates { get { return TextureCoordinates == null ? 0 : TextureCoordinates.Length; } }
        /// <summary>
        /// Concatenates two meshes into freshly allocated arrays, mesh1's data first, so neither
        /// input's arrays are reused or changed. Positions and TriangleIndices are always set,
        /// possibly to empty arrays, while Normals and TextureCoordinates stay null when both
        /// inputs lack them; OutlinePoints is never set.
        /// </summary>
        public static MeshInfo MergeMesh(MeshInfo mesh1, MeshInfo mesh2)
        {
            MeshInfo mi = new MeshInfo();
            int np1 = mesh1.NPositions;
            int np2 = mesh2.NPositions;
            int nn1 = mesh1.NNormals;
            int nn2 = mesh2.NNormals;
            int nt1 = mesh1.NTextureCoordinates;
            int nt2 = mesh2.NTextureCoordinates;
            int ni1 = mesh1.NTriangleIndices;
            int ni2 = mesh2.NTriangleIndices;
            Point3D[] positions = new Point3D[np1 + np2];
            Vector3D[] normals = new Vector3D[nn1 + nn2];
            Point[] textures = new Point[nt1 + nt2];
            int[] indices = new int[ni1 + ni2];
            for (int i = 0; i < np1; ++i)
                positions[i] = mesh1.Positions[i];
            for (int i = 0; i < np2; ++i)
                positions[i + np1] = mesh2.Positions[i];
            for (int i = 0; i < nn1; ++i)
                normals[i] = mesh1.Normals[i];
            for (int i = 0; i < nn2; ++i)
                normals[i + nn1] = mesh2.Normals[i];
            for (int i = 0; i < nt1; ++i)
                textures[i] = mesh1.TextureCoordinates[i];
            for (int i = 0; i < nt2; ++i)
                textures[i + nt1] = mesh2.TextureCoordinates[i];
            for (int i = 0; i < ni1; ++i)
                indices[i] = mesh1.TriangleIndices[i];
            // mesh2's vertices now start after mesh1's, so its indices shift by mesh1's vertex
            // count; e.g. with 24 positions in mesh1, mesh2's index 0 becomes 24.
            for (int i = 0; i < ni2; ++i)
                indices[i + ni1] = mesh2.TriangleIndices[i] + np1;
            mi.Positions = positions;
            mi.TriangleIndices = indices;
            // An empty result array is left as null rather than assigned, matching how CreateMesh
            // maps null to a missing collection.
            if (textures.Length > 0)
                mi.TextureCoordinates = textures;
            if (normals.Length > 0)
                mi.Normals = normals;
            return mi;
        }
        /// <summary>
        /// Default struct with every array null, so IsEmpty is true for it.
        /// </summary>
        public static MeshInfo Empty = new MeshInfo();
    }

    /// <summary>
    /// Builds a box whose twelve edges and eight corners are rounded: flat faces inset by the
    /// rounding radius, sphere pieces at the corners and quarter-cylinders along the edges, all
    /// merged into one MeshInfo.
    /// </summary>
    internal class SmoothedBarMesh
    {
        /// <summary>
        /// Slices per full turn passed to CylMesh; its part count scales by the arc, so each
        /// 90-degree edge gets 36 * 90 / 360 = 9 parts.
        /// </summary>
        private const int ftextNSlices = 36;

        /// <summary>
        /// location is the minimum corner and size the extent along each axis. smoothing is clamped
        /// to [0, 1] and sets the rounding radius as a fraction of half the smallest side.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D location, Size3D size, double smoothing)
        {
            var minSize = Math.Min(size.X, Math.Min(size.Y, size.Z));
            if (smoothing > 1.0)
                smoothing = 1.0;
            else if (smoothing < 0.0)
                smoothing = 0.0;
            // Rounding radius; e.g. size (2, 4, 1) and smoothing 0.5 give minSize 1 and rs = 0.5 *
            // 0.5 * 1 = 0.25. With smoothing 1 the radius reaches half the smallest side, so the
            // two roundings across that side meet.
            var rs = smoothing * 0.5 * minSize;
            Point3D s = location;
            Point3D e = location;
            e.Offset(size.X, size.Y, size.Z);
            // Six faces with four vertices each and two triangles each; every face gets its own
            // vertices so it can carry its own flat normal and texture coordinates.
            Point3D[] positions = new Point3D[24];
            int[] indices = new int[36];
            Point[] textures = new Point[24];
            Vector3D[] normals = new Vector3D[24];
            // Texture u and v are laid out with the depth size.Z on both sides of the width or
            // height. For size (2, 4, 1): padx = 1 / 4, capwidthx = 0.25, secondcapx = 0.75; pady
            // = 1 / 6, capwidthy about 0.167, secondcapy about 0.833. The coordinates come from
            // the full size, not the inset faces.
            double padx = 1.0f / (size.X + 2.0f * size.Z);
            double capwidthx = size.Z * padx;
            double secondcapx = (size.X + size.Z) * padx;
            double pady = 1.0f / (size.Y + 2.0f * size.Z);
            double capwidthy = size.Z * pady;
            double secondcapy = (size.Z + size.Y) * pady;
            // cap on -x
            // vertexes
            positions[0] = new Point3D(s.X, s.Y + rs, s.Z + rs);
            // Each face is shrunk by rs on its two in-plane axes but stays on the box's outer
            // plane, leaving a border of width rs that the edge and corner pieces fill.
            positions[1] = new Point3D(s.X, s.Y + rs, e.Z - rs);
            positions[2] = new Point3D(s.X, e.Y - rs, e.Z - rs);
            positions[3] = new Point3D(s.X, e.Y - rs, s.Z + rs);
            // triangles
            indices[0] = 0; indices[1] = 1; indices[2] = 2;
            indices[3] = 0; indices[4] = 2; indices[5] = 3;

            // texture coords
            textures[0] = new Point(0.0, secondcapy);
            textures[1] = new Point(capwidthx, secondcapy);
            textures[2] = new Point(capwidthx, capwidthy);
            textures[3] = new Point(0.0, capwidthy);
            // Normals
            normals[0] = normals[1] = normals[2] = normals[3] = new Vector3D(-1, 0, 0);

            // cap on +z
            // vertexes
            positions[4] = new Point3D(s.X + rs, s.Y + rs, e.Z);
            positions[5] = new Point3D(e.X - rs, s.Y + rs, e.Z);
            positions[6] = new Point3D(e.X - rs, e.Y - rs, e.Z);
            positions[7] = new Point3D(s.X + rs, e.Y - rs, e.Z);
            // triangles
            indices[6] = 4; indices[7] = 5; indices[8] = 6;
            indices[9] = 4; indices[10] = 6; indices[11] = 7;
            // texture coords
            textures[4] = new Point(capwidthx, secondcapy);
            textures[5] = new Point(secondcapx, secondcapy);
            textures[6] = new Point(secondcapx, capwidthy);
            textures[7] = new Point(capwidthx, capwidthy);
            // Normals
            normals[4] = normals[5] = normals[6] = normals[7] = new Vector3D(0, 0, 1);

            // cap on +x
            // vertexes
            positions[8] = new Point3D(e.X, s.Y + rs, e.Z - rs);
            positions[9] = new Point3D(e.X, s.Y + rs, s.Z + rs);
            positions[10] = new Point3D(e.X, e.Y - rs, s.Z + rs);
            positions[11] = new Point3D(e.X, e.Y - rs, e.Z - rs);
            // triangles
            indices[12] = 8; indices[13] = 9; indices[14] = 10;
            indices[15] = 8; indices[16] = 10; indices[17] = 11;
            // texture coords
            textures[8] = new Point(secondcapx, secondcapy);
            textures[9] = new Point(1.0, secondcapy);
            textures[10] = new Point(1.0, capwidthy);
            textures[11] = new Point(secondcapx, capwidthy);
            // Normals
            normals[8] = normals[9] = normals[10] = normals[11] = new Vector3D(1, 0, 0);

            // cap on -z
            // vertexes
            positions[12] = new Point3D(e.X - rs, s.Y + rs, s.Z);
            positions[13] = new Point3D(s.X + rs, s.Y + rs, s.Z);
            positions[14] = new Point3D(s.X + rs, e.Y - rs, s.Z);
            positions[15] = new Point3D(e.X - rs, e.Y - rs, s.Z);
            // triangles
            indices[18] = 12; indices[19] = 13; indices[20] = 14;
            indices[21] = 12; indices[22] = 14; indices[23] = 15;
            // texture coords
            textures[12] = new Point(1, secondcapy);
            textures[13] = new Point(0, secondcapy);
            textures[14] = new Point(0, capwidthy);
            textures[15] = new Point(1, capwidthy);
            normals[12] = normals[13] = normals[14] = normals[15] = new Vector3D(0, 0, -1);
            // cap on -y
            // vertexes
            positions[16] = new Point3D(s.X + rs, s.Y, e.Z - rs);
            positions[17] = new Point3D(s.X + rs, s.Y, s.Z + rs);
            positions[18] = new Point3D(e.X - rs, s.Y, s.Z + rs);
            positions[19] = new Point3D(e.X - rs, s.Y, e.Z - rs);
            // triangles
            indices[24] = 16; indices[25] = 17; indices[26] = 18;
            indices[27] = 16; indices[28] = 18; indices[29] = 19;
            // texture coords
            textures[16] = new Point(capwidthx, secondcapy);
            textures[17] = new Point(capwidthx, 0);
            textures[18] = new Point(secondcapx, 0);
            textures[19] = new Point(secondcapx, secondcapy);
            normals[16] = normals[17] = normals[18] = normals[19] = new Vector3D(0, -1, 0);

            // cap on Y
            // vertexes
            positions[20] = new Point3D(s.X + rs, e.Y, e.Z - rs);
            positions[21] = new Point3D(e.X - rs, e.Y, e.Z - rs);
            positions[22] = new Point3D(e.X - rs, e.Y, s.Z + rs);
            positions[23] = new Point3D(s.X + rs, e.Y, s.Z + rs);
            // triangles
            indices[30] = 20; indices[31] = 21; indices[32] = 22;
            indices[33] = 20; indices[34] = 22; indices[35] = 23;
            // texture coords
            textures[20] = new Point(capwidthx, capwidthy);
            textures[21] = new Point(secondcapx, capwidthy);
            textures[22] = new Point(secondcapx, 0);
            textures[23] = new Point(capwidthx, 0);
            normals[20] = normals[21] = normals[22] = normals[23] = new Vector3D(0, 1, 0);
            // create MeshInfo for 6 faces
            MeshInfo mi = new MeshInfo();
            mi.Positions = positions;
            mi.TriangleIndices = indices;
            mi.TextureCoordinates = textures;
            mi.Normals = normals;
            // create corners
            Size3D cs = new Size3D(2.0 * rs, 2.0 * rs, 2.0 * rs);
            int nslices = 8, nsegments = 8;
            // Each corner call passes the cube's minimum point and two 90-degree angle ranges; the
            // pairs differ per corner so each piece covers the part of the sphere that faces out
            // of the box at that corner.
            var q = SphereMesh.CreateMeshInfo(s, cs, nslices, nsegments, 90, 180, 180, 270);
            // Copying the struct shares q's arrays, but MergeMesh always allocates new ones, so q
            // itself is not modified.
            var q2 = q;
            var p = SphereMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, s.Y, s.Z), cs, nslices, nsegments, 90, 180, 90, 180);
            q2 = MeshInfo.MergeMesh(q2, p);
            var r = SphereMesh.CreateMeshInfo(new Point3D(s.X, s.Y, e.Z - 2.0 * rs), cs, nslices, nsegments, 90, 180, 270, 360);
            q2 = MeshInfo.MergeMesh(q2, r);
            var r2 = SphereMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, s.Y, e.Z - 2.0 * rs), cs, nslices, nsegments, 90, 180, 0, 90);
            q2 = MeshInfo.MergeMesh(q2, r2);
            var p2 = SphereMesh.CreateMeshInfo(new Point3D(s.X, e.Y - 2.0 * rs, s.Z), cs, nslices, nsegments, 0, 90, 180, 270);
            q2 = MeshInfo.MergeMesh(q2, p2);
            var o = SphereMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, e.Y - 2.0 * rs, s.Z), cs, nslices, nsegments, 0, 90, 90, 180);
            q2 = MeshInfo.MergeMesh(q2, o);
            var o2 = SphereMesh.CreateMeshInfo(new Point3D(s.X, e.Y - 2.0 * rs, e.Z - 2.0 * rs), cs, nslices, nsegments, 0, 90, 270, 360);
            q2 = MeshInfo.MergeMesh(q2, o2);
            var n = SphereMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, e.Y - 2.0 * rs, e.Z - 2.0 * rs), cs, nslices, nsegments, 0, 90, 0, 90);
            q2 = MeshInfo.MergeMesh(q2, n);
            // Create edges
            var m = CylMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, s.Y + rs, s.Z), new Size3D(2.0 * rs, size.Y - 2.0 * rs, 2.0 * rs), ftextNSlices, 270.0f, 360.0f, false);
            q2 = MeshInfo.MergeMesh(q2, m);
            var l = CylMesh.CreateMeshInfo(new Point3D(s.X, s.Y + rs, s.Z), new Size3D(2.0 * rs, size.Y - 2.0 * rs, 2.0 * rs), ftextNSlices, 180, 270, false);
            q2 = MeshInfo.MergeMesh(q2, l);
            var k = CylMesh.CreateMeshInfo(new Point3D(e.X - 2.0 * rs, s.Y + rs, e.Z - 2.0 * rs), new Size3D(2.0 * rs, size.Y - 2.0 * rs, 2.0 * rs), ftextNSlices, 0, 90, false);
            q2 = MeshInfo.MergeMesh(q2, k);

            // create side edges
            Point3D center = new Point3D(location.X + 0.5 * size.X, location.Y + 0.5 * size.Y, location.Z + 0.5 * size.Z);
            // Example: ce1 has arc 270 to 360 with d1 = -1 and d2 = 1. After the rotation about Z,
            // cosine points along +Y and sine along Z, and the shift moves it to the top edge on
            // the -Z side, where the arc's +Y and -Z quadrant faces out.
            MeshInfo ce1 = CreateXEdge(center, size, rs, 270, 360, -1, 1);
            q2 = MeshInfo.MergeMesh(q2, ce1);
            MeshInfo ce2 = CreateXEdge(center, size, rs, 90, 180, 1, -1);
            q2 = MeshInfo.MergeMesh(q2, ce2);
            MeshInfo ce3 = CreateXEdge(center, size, rs, 180.0, 270, 1, 1);
            q2 = MeshInfo.MergeMesh(q2, ce3);
            MeshInfo ce4 = CreateZEdge(center, size, rs, 270, 360, -1, -1);
            q2 = MeshInfo.MergeMesh(q2, ce4);
            MeshInfo ce5 = CreateZEdge(center, size, rs, 0, 90, -1, 1);
            q2 = MeshInfo.MergeMesh(q2, ce5);
            MeshInfo ce6 = CreateZEdge(center, size, rs, 90, 180, 1, 1);
            q2 = MeshInfo.MergeMesh(q2, ce6);
            MeshInfo ce7 = CreateZEdge(center, size, rs, 180, 270, 1, -1);
            q2 = MeshInfo.MergeMesh(q2, ce7);
            MeshInfo ce8 = CreateXEdge(center, size, rs, 0, 90, -1, -1);
            q2 = MeshInfo.MergeMesh(q2, ce8);
            var j = CylMesh.CreateMeshInfo(new Point3D(s.X, s.Y + rs, e.Z - 2.0 * rs), new Size3D(2.0 * rs, size.Y - 2.0 * rs, 2.0 * rs), ftextNSlices, 90, 180, false);
            q2 = MeshInfo.MergeMesh(q2, j);
            // Merging the faces last keeps earlier vertex indices unchanged; the faces' own
            // indices get shifted by the count of all corner and edge vertices.
            q2 = MeshInfo.MergeMesh(q2, mi);
            return q2;
        }
        /// <summary>
        /// Builds a quarter-cylinder along X, of length size.X - 2r, centred on cp. It is first
        /// made along Y (its location puts its centre exactly at cp), then turned 90 degrees about
        /// the Z axis through cp, which swaps it onto the X direction, and finally shifted to one
        /// of the four X edges.
        /// </summary>
        private static MeshInfo CreateXEdge(Point3D cp, Size3D size, double r, double a0, double a1, int d1, int d2)
        {
            MeshInfo m = CylMesh.CreateMeshInfo(new Point3D(cp.X - r, cp.Y - 0.5 * size.X + r, cp.Z - r), new Size3D(2.0 * r, size.X - 2.0 * r, 2.0 * r), ftextNSlices, a0, a1, false);
            RotateTransform3D rt = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 0, 1), 90), cp);
            m.Transform(rt.Value);
            // d1 and d2 take values of ±1: d1 = -1 moves the edge up to cp.Y + 0.5 * size.Y - r,
            // d1 = 1 down by the same amount, and d2 likewise picks the +Z or -Z side. The
            // translation leaves the normals unchanged.
            m.Transform(new Matrix3D { OffsetY = d1 * (-0.5 * size.Y + r), OffsetZ = d2 * (-0.5 * size.Z + r) });
            return m;
        }
        /// <summary>
        /// Same as CreateXEdge but for edges along Z: the Y-axis cylinder of length size.Z - 2r is
        /// turned 90 degrees about the X axis through cp, so sine maps to -Y, and is then shifted
        /// in X by d1 and in Y by d2.
        /// </summary>
        private static MeshInfo CreateZEdge(Point3D cp, Size3D size, double r, double a0, double a1, int d1, int d2)
        {
            MeshInfo m = CylMesh.CreateMeshInfo(new Point3D(cp.X - r, cp.Y - 0.5 * size.Z + r, cp.Z - r), new Size3D(2.0 * r, size.Z - 2.0 * r, 2.0 * r), ftextNSlices, a0, a1, false);
            RotateTransform3D rt = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1, 0, 0), 90), cp);
            m.Transform(rt.Value);
            m.Transform(new Matrix3D { OffsetX = d1 * (-0.5 * size.X + r), OffsetY = d2 * (-0.5 * size.Y + r) });
            return m;
        }
    }

    /// <summary>
    /// Builds an axis-aligned box with sharp edges, using the same face order, vertex order and
    /// texture layout as the flat faces of SmoothedBarMesh, without the inset.
    /// </summary>
    internal class BarMesh
    {
        /// <summary>
        /// location is the minimum corner and e the maximum. Each face gets four vertices of its
        /// own with a constant outward normal, giving 24 vertices and 36 indices.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D location, Size3D size)
        {
            MeshInfo mi = new MeshInfo();
            Point3D s = location;
            Point3D e = location;
            e.Offset(size.X, size.Y, size.Z);
            Point3D[] positions = new Point3D[24];
            int[] indices = new int[36];
            Point[] textures = new Point[24];
            Vector3D[] normals = new Vector3D[24];
            double padx = 1.0f / (size.X + 2.0f * size.Z);
            double capwidthx = size.Z * padx;
            double secondcapx = (size.X + size.Z) * padx;
            double pady = 1.0f / (size.Y + 2.0f * size.Z);
            double capwidthy = size.Z * pady;
            double secondcapy = (size.Z + size.Y) * pady;
            // cap on -x
            // vertexes
            positions[0] = new Point3D(s.X, s.Y, s.Z);
            positions[1] = new Point3D(s.X, s.Y, e.Z);
            positions[2] = new Point3D(s.X, e.Y, e.Z);
            positions[3] = new Point3D(s.X, e.Y, s.Z);
            // triangles
            indices[0] = 0; indices[1] = 1; indices[2] = 2;
            indices[3] = 0; indices[4] = 2; indices[5] = 3;

            // texture coords
            textures[0] = new Point(0.0, secondcapy);
            textures[1] = new Point(capwidthx, secondcapy);
            textures[2] = new Point(capwidthx, capwidthy);
            textures[3] = new Point(0.0, capwidthy);
            // Normals
            normals[0] = normals[1] = normals[2] = normals[3] = new Vector3D(-1, 0, 0);

            // cap on +z
            // vertexes
            positions[4] = new Point3D(s.X, s.Y, e.Z);
            positions[5] = new Point3D(e.X, s.Y, e.Z);
            positions[6] = new Point3D(e.X, e.Y, e.Z);
            positions[7] = new Point3D(s.X, e.Y, e.Z);
            // triangles
            indices[6] = 4; indices[7] = 5; indices[8] = 6;
            indices[9] = 4; indices[10] = 6; indices[11] = 7;
            // texture coords
            textures[4] = new Point(capwidthx, secondcapy);
            textures[5] = new Point(secondcapx, secondcapy);
            textures[6] = new Point(secondcapx, capwidthy);
            textures[7] = new Point(capwidthx, capwidthy);
            // Normals
            normals[4] = normals[5] = normals[6] = normals[7] = new Vector3D(0, 0, 1);

            // cap on +x
            // vertexes
            positions[8] = new Point3D(e.X, s.Y, e.Z);
            positions[9] = new Point3D(e.X, s.Y, s.Z);
            positions[10] = new Point3D(e.X, e.Y, s.Z);
            positions[11] = new Point3D(e.X, e.Y, e.Z);
            // triangles
            indices[12] = 8; indices[13] = 9; indices[14] = 10;
            indices[15] = 8; indices[16] = 10; indices[17] = 11;
            // texture coords
            textures[8] = new Point(secondcapx, secondcapy);
            textures[9] = new Point(1.0, secondcapy);
            textures[10] = new Point(1.0, capwidthy);
            textures[11] = new Point(secondcapx, capwidthy);
            // Normals
            normals[8] = normals[9] = normals[10] = normals[11] = new Vector3D(1, 0, 0);

            // cap on -z
            // vertexes
            positions[12] = new Point3D(e.X, s.Y, s.Z);
            positions[13] = new Point3D(s.X, s.Y, s.Z);
            positions[14] = new Point3D(s.X, e.Y, s.Z);
            positions[15] = new Point3D(e.X, e.Y, s.Z);
            // triangles
            indices[18] = 12; indices[19] = 13; indices[20] = 14;
            indices[21] = 12; indices[22] = 14; indices[23] = 15;
            // texture coords
            textures[12] = new Point(1, secondcapy);
            textures[13] = new Point(0, secondcapy);
            textures[14] = new Point(0, capwidthy);
            textures[15] = new Point(1, capwidthy);
            normals[12] = normals[13] = normals[14] = normals[15] = new Vector3D(0, 0, -1);
            // cap on -y
            // vertexes
            positions[16] = new Point3D(s.X, s.Y, e.Z);
            positions[17] = new Point3D(s.X, s.Y, s.Z);
            positions[18] = new Point3D(e.X, s.Y, s.Z);
            positions[19] = new Point3D(e.X, s.Y, e.Z);
            // triangles
            indices[24] = 16; indices[25] = 17; indices[26] = 18;
            indices[27] = 16; indices[28] = 18; indices[29] = 19;
            // texture coords
            textures[16] = new Point(capwidthx, secondcapy);
            textures[17] = new Point(capwidthx, 0);
            textures[18] = new Point(secondcapx, 0);
            textures[19] = new Point(secondcapx, secondcapy);
            normals[16] = normals[17] = normals[18] = normals[19] = new Vector3D(0, -1, 0);

            // cap on Y
            // vertexes
            positions[20] = new Point3D(s.X, e.Y, e.Z);
            positions[21] = new Point3D(e.X, e.Y, e.Z);
            positions[22] = new Point3D(e.X, e.Y, s.Z);
            positions[23] = new Point3D(s.X, e.Y, s.Z);
            // triangles
            indices[30] = 20; indices[31] = 21; indices[32] = 22;
            indices[33] = 20; indices[34] = 22; indices[35] = 23;
            // texture coords
            textures[20] = new Point(capwidthx, capwidthy);
            textures[21] = new Point(secondcapx, capwidthy);
            textures[22] = new Point(secondcapx, 0);
            textures[23] = new Point(capwidthx, 0);
            normals[20] = normals[21] = normals[22] = normals[23] = new Vector3D(0, 1, 0);
            mi.Positions = positions;
            mi.TriangleIndices = indices;
            mi.TextureCoordinates = textures;
            mi.Normals = normals;
            return mi;
        }
    }

    /// <summary>
    /// Builds cylinders along Y with an elliptical cross-section, over a full turn or an arc, with
    /// optional end caps and an outline of segment points along both rims.
    /// </summary>
    internal class CylMesh
    {
        /// <summary>
        /// Full 360-degree cylinder with caps, using this class's own default slice count of 48.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D location, Size3D size)
        {
            return CreateMeshInfo(location, size, ftextNSlices, 0, 360, true);
        }
        /// <summary>
        /// nparts is the slice count for a full turn and a0, a1 are the arc bounds in degrees.
        /// Vertex 0 and 1 are the centres of the lower-Y and upper-Y ends; then every slice adds
        /// four vertices: a side pair with radial normals, then a cap pair at the same spots with
        /// -Y and +Y normals.
        /// </summary>
        public static MeshInfo CreateMeshInfo(Point3D location, Size3D size, int nparts, double a0, double a1, bool hasCaps)
        {
            MeshInfo mi = new MeshInfo();
            // Scales slices to the arc and truncates; e.g. 36 slices over 90 degrees gives 9, 48
            // over 360 gives 48.
            nparts = (int)((double)nparts * (a1 - a0) / 360.0);
            double height = size.Y;
            double radiusx = 0.5 * size.X;
            double radiusz = 0.5 * size.Z;
            Point3D center = new Point3D(location.X + size.X * 0.5, location.Y + size.Y * 0.5, location.Z + size.Z * 0.5); // need the point to rotate the cylinder
            // Two centre vertices plus four per slice; index space covers six side and six cap
            // indices per slice.
            int npositions = nparts * 4 + 2;
            int nindices = nparts * 4 * 3;
            Point3D[] positions = new Point3D[npositions];
            int[] tristrips = new int[nindices];
            Point[] textures = new Point[npositions];
            Vector3D[] normals = new Vector3D[npositions];
            Point3D[] pl = new Point3D[nparts * 4];
            double halfHeight = height * 0.5; // half the height
            int pindex = 0, tindex = 0, outindex = 0;
            Vector3D up = new Vector3D(0, 1, 0), dn = new Vector3D(0, -1, 0);
            // top
            positions[pindex] = new Point3D(center.X, center.Y - halfHeight, center.Z);
            // The vertex at the lower Y faces -Y and takes texture v = 1; the one at the upper Y
            // faces +Y and takes v = 0.
            textures[pindex] = new Point(0.5, 1.0);
            normals[pindex++] = dn;
            // bottom
            positions[pindex] = new Point3D(center.X, center.Y + halfHeight, center.Z);
            textures[pindex] = new Point(0.5, 0);
            normals[pindex++] = up;
            // Each slice is a point on the ellipse; slice i is joined to slice i - 1, so slice 0
            // only contributes vertices and, with caps, the fan triangle that links it to the last
            // slice.
            for (int i = 0; i < nparts; i++)
            {
                // The step divides by nparts - 1 so the last slice lands exactly on a1; e.g. 9
                // parts over 0 to 90 degrees step 11.25 degrees. Over a full turn the first and
                // last slice coincide at 0 and 360.
                double angle = (a0 + (double)i * (a1 - a0) / (double)(nparts - 1)) * (Math.PI / 180.0);
                double x = center.X + radiusx * Math.Cos(angle);
                double z = center.Z + radiusz * Math.Sin(angle);
                double nx = x - center.X, nz = z - center.Z;
                // n becomes r / (2r + height), the share of the texture's v range taken by one cap
                // radius; e.g. r = 1 and height = 2 give 0.25, so the lower rim sits at v = 0.75
                // and the upper rim at v = 0.25.
                double n = Math.Sqrt(nx * nx + nz * nz);
                n /= 2.0 * n + height;
                // u runs from 0 to (nparts - 1) / nparts across the slices.
                double fp = (double)i / (double)nparts;
                var topp = new Point3D(x, center.Y - halfHeight, z);
                positions[pindex] = topp;
                var normal = new Vector3D(nx, 0, nz);
                textures[pindex] = new Point(fp, 1.0f - n);
                normals[pindex++] = normal;
                var botp = new Point3D(x, center.Y + halfHeight, z);
                positions[pindex] = botp;
                textures[pindex] = new Point(fp, n);
                normals[pindex++] = normal;
                // Each group of four outline points is previous lower-rim point, current lower-rim
                // point, previous upper-rim point, current upper-rim point, i.e. one segment on
                // each rim.
                pl[outindex + 1] = topp;
                pl[outindex + 3] = botp;
                if (i > 0)
                {
                    pl[outindex] = pl[outindex - 3];
                    pl[outindex + 2] = pl[outindex - 1];
                }
                // wrap it up
                if (i == nparts - 1)
                {
                    // Group 0 has no previous slice, so on the last slice its first and third
                    // points are set to the last rim points, closing the outline loop.
                    pl[0] = topp;
                    pl[2] = botp;
                }
                outindex += 4;
                // After the two side vertices, the current pair is pindex - 2 and pindex - 1, and
                // the previous slice's side pair is six and five back because each slice adds four
                // vertices. For i = 1: pindex is 8, giving triangles (2, 3, 7) and (2, 7, 6).
                if (i > 0)
                {
                    tristrips[tindex++] = pindex - 6;
                    tristrips[tindex++] = pindex - 5;
                    tristrips[tindex++] = pindex - 1;
                    tristrips[tindex++] = pindex - 6;
                    tristrips[tindex++] = pindex - 1;
                    tristrips[tindex++] = pindex - 2;
                }
                // Second copy of the rim points with axial normals for the caps, so cap shading
                // stays flat while sides shade radially.
                positions[pindex] = topp;
                textures[pindex] = new Point(fp, 1.0 - n);
                normals[pindex++] = dn;
                positions[pindex] = botp;
                textures[pindex] = new Point(fp, n);
                normals[pindex++] = up;
                // Each cap triangle fans from a centre vertex; the two caps use opposite windings
                // so each faces outward. For i = 1: pindex is 10, giving (0, 4, 8) and (1, 9, 5).
                if (hasCaps)
                {
                    if (i > 0)
                    {
                        tristrips[tindex++] = 0;
                        tristrips[tindex++] = pindex - 6;
                        tristrips[tindex++] = pindex - 2;
                        tristrips[tindex++] = 1;
                        tristrips[tindex++] = pindex - 1;
                        tristrips[tindex++] = pindex - 5;
                    }
                    else
                    {
                        // For slice 0, the previous slice is the last one, whose cap vertices sit
                        // at npositions - 2 and npositions - 1 and are written later in the loop.
                        tristrips[tindex++] = 0;
                        tristrips[tindex++] = npositions - 2;
                        tristrips[tindex++] = pindex - 2;
                        tristrips[tindex++] = 1;
                        tristrips[tindex++] = pindex - 1;
                        tristrips[tindex++] = npositions - 1;
                    }
                }
            }
            mi.Positions = positions;
            mi.TriangleIndices = tristrips;
            mi.TextureCoordinates = textures;
            mi.Normals = normals;
            mi.OutlinePoints = pl;
            return mi;
        }
        /// <summary>
        /// Full cylinder with caps at the default slice count, converted straight to a
        /// MeshGeometry3D, so the outline points are dropped.
        /// </summary>
        public static MeshGeometry3D CreateMesh(Point3D location, Size3D size)
        {
            return CreateMesh(location, size, ftextNSlices);
        }
        /// <summary>
        /// Same as above with a caller-chosen slice count over a full turn.
        /// </summary>
        public static MeshGeometry3D CreateMesh(Point3D location, Size3D size, int nparts)
        {
            return CreateMeshInfo(location, size, nparts, 0, 360, true).CreateMesh();
        }
        /// <summary>
        /// Takes the midpoint of two angles, given in radians as Math.Cos and Math.Sin expect,
        /// finds that point on the ellipse at the centre's height, and returns the vector from it
        /// to the centre, which points inward.
        /// </summary>
        private static Vector3D GetNormal(Point3D center, double a1, double a2, double rx, double rz)
        {
            double a = (a1 + a2) * 0.5;
            double x = center.X + rx * Math.Cos(a);
            double z = center.Z + rz * Math.Sin(a);
            return Point3D.Subtract(center, new Point3D(x, center.Y, z));
        }
        /// <summary>
        /// Default slices per full turn for this class; separate from SmoothedBarMesh's 36.
        /// </summary>
        private static int ftextNSlices = 48;
    }
}
