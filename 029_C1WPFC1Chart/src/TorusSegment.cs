/*
 * Builds a section of a torus: a tube of radius torRadius whose centre line is a circle of the
 * given radius around center in the XY plane, swept from start through sweep degrees. CreateMesh
 * walks the main angle in segments and, inside each segment, the tube angle in 15 degree steps. It
 * emits two triangles per patch with explicit normals and closes both ends with flat caps.
 * CreateModel paints back faces with the same material, and the transform overrides add a rotation
 * by minus the mid angle and its inverse.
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
	internal class TorusSegment : FrameworkElement3D
	{
		/// <summary>
		/// Main-angle segments in a full circle; a section gets a share proportional to its sweep.
		/// </summary>
		private static int _nparts = 60;

		double _radius = 1;
		double _torRadius = 1;
		double _start, _sweep;

		System.Windows.Media.Media3D.RotateTransform3D _transform;
		System.Windows.Media.Media3D.RotateTransform3D _transformBack;

		protected override System.Windows.Media.Media3D.Transform3D TransformCenter(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { base.TransformCenter(sx, sy, sz), _transform }
			};
		}

		protected override System.Windows.Media.Media3D.Transform3D TransformCenterBack(double sx, double sy, double sz)
		{
			return new Transform3DGroup
			{
				Children = { _transformBack, base.TransformCenterBack(sx, sy, sz) }
			};
		}

		Point3D _piecenter = new Point3D();

		public TorusSegment(Point3D center, double radius, double torRadius, double start, double sweep, Material mat)
		{
			_piecenter = center;
			_radius = radius;
			_torRadius = torRadius;
			_start = start;
			_sweep = sweep;
			Material = mat;

			double a = _start + 0.5 * _sweep;
			_transform = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), -a));
			_transformBack = new RotateTransform3D(new AxisAngleRotation3D
			(new Vector3D(0, 0, 1), a));
		}

		protected override GeometryModel3D CreateModel()
		{
			MeshGeometry3D geometry = CreateMesh(_piecenter, _radius, _torRadius, _start, _sweep);
			// BackMaterial makes triangles seen from behind painted as well.
			return new GeometryModel3D(geometry, Material) { BackMaterial = Material };
		}

		public static MeshGeometry3D CreateMesh(Point3D center, double radius, double torRadius, double start, double sweep)
		{
			MeshGeometry3D geometry = new MeshGeometry3D();

			// For a 90 degree sweep n = 15, giving 14 segments of 90 / 14, about 6.4 degrees each.
			int n = (int)Math.Round((Math.Abs(sweep) / 360.0) * _nparts);
			if (n < 2)
			{
				n = 2;
			}

			double step = sweep / (n - 1);
			double t = start;
			// p is the tube step in degrees: s runs 0, 15, ..., 345, so each segment has 24
			// patches around the tube.
			double p = 15;

			for (int i = 0; i < n - 1; i++)
			{
				double ta = (t + step * (i + 0)) * MathConstants.RadiansPerDegree;
				double tb = (t + step * (i + 1)) * MathConstants.RadiansPerDegree;

				for (double s = 0; s < 360; s += p)
				{
					double sa = s * MathConstants.RadiansPerDegree;
					double sb = (s + p) * MathConstants.RadiansPerDegree;

					// The tube angle s sets the distance from the centre line and the height above
					// center.Z, and the main angle t turns that point around center.
					double x1 = center.X + (radius + torRadius * Math.Cos(sa)) * Math.Cos(ta);
					double y1 = center.Y + (radius + torRadius * Math.Cos(sa)) * Math.Sin(ta);
					double z1 = center.Z + torRadius * Math.Sin(sa);

					double x2 = center.X + (radius + torRadius * Math.Cos(sb)) * Math.Cos(ta);
					double y2 = center.Y + (radius + torRadius * Math.Cos(sb)) * Math.Sin(ta);
					double z2 = center.Z + torRadius * Math.Sin(sb);

					double x3 = center.X + (radius + torRadius * Math.Cos(sa)) * Math.Cos(tb);
					double y3 = center.Y + (radius + torRadius * Math.Cos(sa)) * Math.Sin(tb);
					double z3 = z1;

					double x4 = center.X + (radius + torRadius * Math.Cos(sb)) * Math.Cos(tb);
					double y4 = center.Y + (radius + torRadius * Math.Cos(sb)) * Math.Sin(tb);
					double z4 = z2;

					geometry.Positions.Add(new Point3D(x1, y1, z1));
					geometry.Positions.Add(new Point3D(x2, y2, z2));
					geometry.Positions.Add(new Point3D(x3, y3, z3));

					geometry.Positions.Add(new Point3D(x2, y2, z2));
					geometry.Positions.Add(new Point3D(x4, y4, z4));
					geometry.Positions.Add(new Point3D(x3, y3, z3));

					// cc1 and cc2 are the points on the tube's centre circle at the two main
					// angles.
					Point3D cc1 = new Point3D(center.X + radius * Math.Cos(ta), center.Y + radius * Math.Sin(ta), center.Z);
					Point3D cc2 = new Point3D(center.X + radius * Math.Cos(tb), center.Y + radius * Math.Sin(tb), center.Z);

					// Each normal is the vector from the surface point to its centre-circle point,
					// so it points toward the tube's axis; because normals are supplied, WPF uses
					// these instead of deriving its own.
					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x1, y1, z1), cc1));
					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x2, y2, z2), cc1));
					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x3, y3, z3), cc2));

					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x2, y2, z2), cc1));
					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x4, y4, z4), cc2));
					geometry.Normals.Add(-Point3D.Subtract(new Point3D(x3, y3, z3), cc2));

					// In the first segment each patch also adds one triangle of the fan that
					// closes the start cross-section, with a single flat normal from the cross
					// product.
					if (i == 0)
					{
						Point3D p1 = new Point3D(x1, y1, z1);
						Point3D p2 = new Point3D(x2, y2, z2);
						geometry.Positions.Add(p1);
						geometry.Positions.Add(p2);
						geometry.Positions.Add(cc1);

						Vector3D norm = Vector3D.CrossProduct(Point3D.Subtract(p1, cc1), Point3D.Subtract(p2, cc1));
						geometry.Normals.Add(norm);
						geometry.Normals.Add(norm);
						geometry.Normals.Add(norm);
					}
					// The same cap is added for the end cross-section; with n = 2 the single
					// segment adds both caps.
					if (i == n - 2)
					{
						Point3D p3 = new Point3D(x3, y3, z3);
						Point3D p4 = new Point3D(x4, y4, z4);
						geometry.Positions.Add(p3);
						geometry.Positions.Add(p4);
						geometry.Positions.Add(cc2);

						Vector3D norm = Vector3D.CrossProduct(Point3D.Subtract(p3, cc2), Point3D.Subtract(p4, cc2));
						geometry.Normals.Add(norm);
						geometry.Normals.Add(norm);
						geometry.Normals.Add(norm);
					}
				}
			}

			// Positions and normals are added in step, one normal per position, and every three
			// positions form one triangle.
			int jj = geometry.Positions.Count;
			for (int i = 0; i < jj; i++)
			{
				geometry.TriangleIndices.Add(i);
			}

			return geometry;
		}
	}

}
