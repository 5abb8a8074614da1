/*
 * Builds a 3D pie slice as a flat prism: a wedge of the given radius swept from start through
 * sweep degrees around the Z axis, extruded height along Z and centred on center.Z. CreateModel
 * passes the stored values to the static CreateMesh, which can also be called on its own. The two
 * transform overrides wrap the base centre transforms with a rotation that turns the slice's mid
 * angle onto the +X axis, and with its inverse.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media.Media3D;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace C1.WPF.C1Chart
{
	internal class Pie3DElement : FrameworkElement3D
	{
		/// <summary>
		/// Segments in a full circle; a slice gets a share proportional to its sweep.
		/// </summary>
		private static int _nparts = 180;

		double _radius = 1;
		double _height = 1;
		double _start, _sweep;

		System.Windows.Media.Media3D.RotateTransform3D _transform;
		System.Windows.Media.Media3D.RotateTransform3D _transformBack;

		/// <summary>
		/// Transform3DGroup applies its children in order, so the base transform runs first and the
		/// rotation by minus the mid angle second.
		/// </summary>
		protected override System.Windows.Media.Media3D.Transform3D TransformCenter(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { base.TransformCenter(sx, sy, sz), _transform }
			};
		}

		/// <summary>
		/// This mirrors TransformCenter: the rotation is undone first, then the base back transform
		/// is applied.
		/// </summary>
		protected override System.Windows.Media.Media3D.Transform3D TransformCenterBack(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { _transformBack, base.TransformCenterBack(sx, sy, sz) }
			};
		}

		Point3D _piecenter = new Point3D();

		public Pie3DElement(Point3D center, double radius, double height, double start, double sweep, Material mat)
		{
			_piecenter = center;
			_radius = radius;
			_height = height;
			_start = start;
			_sweep = sweep;
			Material = mat;

			// a is the slice's mid angle in degrees; for start 30 and sweep 60 it is 60.
			double a = _start + 0.5 * _sweep;
			_transform = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), -a));
			_transformBack = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), a));
		}

		protected override GeometryModel3D CreateModel()
		{
			MeshGeometry3D geometry = CreateMesh(_piecenter, _radius, _height, _start, _sweep);
			return new GeometryModel3D(geometry, Material);
		}

		public static MeshGeometry3D CreateMesh(Point3D piecenter, double radius, double height, double start, double sweep)
		{
			MeshGeometry3D geometry = new MeshGeometry3D();

			// n counts boundary angles, so there are n - 1 segments; a 90 degree sweep gives n =
			// 45 and step = 90 / 44, about 2.05 degrees. Math.Abs keeps the count positive for a
			// negative sweep, while step keeps the sign, so the angle then decreases.
			int n = (int)Math.Round((Math.Abs(sweep) / 360.0) * _nparts);
			if (n < 2)
			{
				n = 2;
			}

			double step = sweep / (n - 1);
			// d is half the height: the bottom face lies at Z - d and the top face at Z + d.
			double d = 0.5 * height;

			double a = start;

			for (int i = 0; i < n - 1; i++)
			{
				double a1 = (a + step * i) * (Math.PI / 180);
				double x1 = piecenter.X + radius * Math.Cos(a1);
				double y1 = piecenter.Y + radius * Math.Sin(a1);

				double a2 = (a + step * (i + 1)) * (Math.PI / 180);
				double x2 = piecenter.X + radius * Math.Cos(a2);
				double y2 = piecenter.Y + radius * Math.Sin(a2);

				// The bottom triangle lists the centre, the later rim point and then the earlier
				// one, the reverse of the top triangle, so the two faces wind oppositely.
				geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z - d));

				geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z + d));

				// Two triangles form the outer curved wall between the two rim points.
				geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z + d));

				geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z + d));

				// The first segment also closes the start edge with a radial wall and the last one
				// the end edge; with n = 2 the single segment closes both.
				if (i == 0)
				{
					geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z - d));

					geometry.Positions.Add(new Point3D(x1, y1, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z - d));
				}
				if (i == n - 2)
				{
					geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z + d));

					geometry.Positions.Add(new Point3D(x2, y2, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(piecenter.X, piecenter.Y, piecenter.Z + d));
				}
			}

			// Triangles are not shared: every three consecutive positions form one triangle, so
			// positions must be added in whole triangles and in winding order.
			int jj = geometry.Positions.Count;
			for (int i = 0; i < jj; i++)
			{
				geometry.TriangleIndices.Add(i);
			}

			return geometry;
		}
	}

}
