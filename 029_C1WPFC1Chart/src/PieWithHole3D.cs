/*
 * Builds a 3D ring slice, a pie slice with a round hole: the region between innerRadius and
 * radius, swept from start through sweep degrees around the Z axis and extruded height along Z
 * about center.Z. CreateModel hands the stored values to the static CreateMesh, which emits each
 * triangle as three fresh positions. The transform overrides wrap the base centre transforms with
 * a rotation by minus the mid angle and with its inverse, so the slice's mid direction lines up
 * with +X.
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
	/// <summary>
	/// Represents a pie slice with a hole.
	/// </summary>
	internal class PieWithHole3D : FrameworkElement3D
	{
		/// <summary>
		/// Segments per full circle; a slice uses its proportional share of them, but never fewer
		/// than one.
		/// </summary>
		private static int _nparts = 180;

		double _radius = 1;
		double _innerRadius = 1;
		double _height = 1;
		double _start, _sweep;

		System.Windows.Media.Media3D.RotateTransform3D _transform;
		System.Windows.Media.Media3D.RotateTransform3D _transformBack;

		/// <summary>
		/// The base transform comes first, then the rotation, because Transform3DGroup applies its
		/// children in order.
		/// </summary>
		protected override System.Windows.Media.Media3D.Transform3D TransformCenter(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { base.TransformCenter(sx, sy, sz), _transform }
			};
		}

		/// <summary>
		/// This reverses the order of TransformCenter: the rotation is undone, then the base back
		/// transform is applied.
		/// </summary>
		protected override System.Windows.Media.Media3D.Transform3D TransformCenterBack(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { _transformBack, base.TransformCenterBack(sx, sy, sz) }
			};
		}

		Point3D _piecenter = new Point3D();

		public PieWithHole3D(Point3D center, double radius, double innerRadius, double height, double start, double sweep, Material mat)
		{
			_piecenter = center;
			_radius = radius;
			_innerRadius = innerRadius;
			_height = height;
			_start = start;
			_sweep = sweep;
			Material = mat;

			// Mid angle of the slice in degrees; for example, start 90 and sweep 45 give 112.5.
			double a = _start + 0.5 * _sweep;
			_transform = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), -a));
			_transformBack = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), a));
		}

		protected override GeometryModel3D CreateModel()
		{
			MeshGeometry3D geometry = CreateMesh(_piecenter, _radius, _innerRadius, _height, _start, _sweep);
			return new GeometryModel3D(geometry, Material);
		}

		public static MeshGeometry3D CreateMesh(Point3D piecenter, double radius, double innerRadius, double height, double start, double sweep)
		{
			MeshGeometry3D geometry = new MeshGeometry3D();

			// n is the number of boundary angles and n - 1 the number of segments: a 180 degree
			// sweep gives n = 90 and step = 180 / 89 degrees. A tiny sweep still gets n = 2, that
			// is one segment from start to start + sweep.
			int n = (int)Math.Round((Math.Abs(sweep) / 360.0) * _nparts);
			if (n < 2)
			{
				n = 2;
			}

			double step = sweep / (n - 1);
			double d = 0.5 * height;

			double a = start;

			for (int i = 0; i < n - 1; i++)
			{
				// x11/y11 and x12/y12 are outer-radius points, and x21/y21 and x22/y22
				// inner-radius points, at the segment's first and second angle.
				double a1 = (a + step * i) * (Math.PI / 180);
				double x11 = piecenter.X + radius * Math.Cos(a1);
				double y11 = piecenter.Y + radius * Math.Sin(a1);
				double x21 = piecenter.X + innerRadius * Math.Cos(a1);
				double y21 = piecenter.Y + innerRadius * Math.Sin(a1);

				double a2 = (a + step * (i + 1)) * (Math.PI / 180);
				double x12 = piecenter.X + radius * Math.Cos(a2);
				double y12 = piecenter.Y + radius * Math.Sin(a2);
				double x22 = piecenter.X + innerRadius * Math.Cos(a2);
				double y22 = piecenter.Y + innerRadius * Math.Sin(a2);

				// Bottom face of the segment at Z - d: the annular quad split into two triangles.
				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z - d));

				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z - d));

				// Top face at Z + d, with the index order reversed against the bottom so it winds
				// the other way.
				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));

				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z + d));

				// Outer wall quad between the two outer points, split into two triangles over the
				// six positions that follow.
				geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z - d));

				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z + d));

				// Inner wall quad facing the hole, built from the inner points the same way; with
				// innerRadius 0 it collapses into zero-area triangles at the centre.
				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));
				geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z + d));
				geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z + d));

				// The first segment gets the radial wall at the start angle, between the outer and
				// inner radius, and the last one the wall at the end angle; with n 2 the single
				// segment gets both.
				if (i == 0)
				{
					geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));

					geometry.Positions.Add(new Point3D(x11, y11, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(x21, y21, piecenter.Z - d));
				}
				if (i == n - 2)
				{
					geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));

					geometry.Positions.Add(new Point3D(x12, y12, piecenter.Z + d));
					geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z - d));
					geometry.Positions.Add(new Point3D(x22, y22, piecenter.Z + d));
				}
			}

			// Every three consecutive positions make one triangle, so the index list is simply 0
			// to Count - 1.
			int jj = geometry.Positions.Count;
			for (int i = 0; i < jj; i++)
			{
				geometry.TriangleIndices.Add(i);
			}

			return geometry;
		}
	}
}
