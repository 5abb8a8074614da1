/*
 * Builds a WPF mesh for one 3D area-chart block: a solid of depth width along Z whose bottom sits
 * at the origin level and whose top runs from one end point to the other. The constructor orders
 * the two points by X. CreateModel first adds the bottom and the two end walls, then cuts the X
 * span into _nplanes slices, each adding a top strip plus front and back walls down to the origin.
 * Top heights after the left end come from _spline.Interpolate at each slice edge, using _index.
 */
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
	/// Represents a block with a spline top profile.
	/// </summary>
	internal class AreaSplineBlock3D : FrameworkElement3D
	{
		private double _origin;
		private double _width;
		private Spline _spline;
		private int _index;
		/// <summary>
		/// Number of slices the top is cut into; each slice adds three quads, that is twelve
		/// positions and six triangles.
		/// </summary>
		private int _nplanes = 10;

		Point3D _p1 = new Point3D();
		Point3D _p2 = new Point3D();

		/// <summary>
		/// Swapping keeps _p1 the left end, so dx in CreateModel is never negative and the slices
		/// run left to right.
		/// </summary>
		public AreaSplineBlock3D(Point3D p1, Point3D p2, double width, double origin, Spline spline, int index, Material material)
		{
			if (p1.X > p2.X)
			{
				_p1 = p2;
				_p2 = p1;
			}
			else
			{
				_p1 = p1;
				_p2 = p2;
			}
			_origin = origin;
			_width = width;
			Material = material;
			_spline = spline;
			_index = index;
		}

		protected override GeometryModel3D CreateModel()
		{
			MeshGeometry3D geometry = new MeshGeometry3D();

			// The inherited _center takes the X midpoint, the mean of the two end heights and the
			// origin, and the Z of _p1.
			_center = new Point3D(0.5 * (_p1.X + _p2.X), (_p1.Y + _p2.Y + _origin) / 3d, _p1.Z);
			double w2 = 0.5 * _width;

			Point3D[] points =
			{
				new Point3D(_p1.X, _origin, _p1.Z-w2),
				new Point3D(_p1.X, _origin, _p1.Z+w2),
				new Point3D(_p2.X, _origin, _p2.Z+w2),
				new Point3D(_p2.X, _origin, _p2.Z-w2),

				new Point3D(_p1.X, _p1.Y, _p1.Z-w2),
				new Point3D(_p1.X, _p1.Y, _p1.Z+w2),
				new Point3D(_p2.X, _p2.Y, _p2.Z+w2),
				new Point3D(_p2.X, _p2.Y, _p2.Z-w2)
			};
			// Each face gets its own four positions instead of sharing corners, so the normals WPF
			// derives for it are not averaged with neighbouring faces; ii is the index of the
			// face's first position.
			int ii = geometry.Positions.Count;
			geometry.Positions.Add(points[0]); //0
			geometry.Positions.Add(points[1]); //1
			geometry.Positions.Add(points[2]); //2
			geometry.Positions.Add(points[3]); //3
			geometry.TriangleIndices.Add(ii); //0
			geometry.TriangleIndices.Add(ii + 2); //2
			geometry.TriangleIndices.Add(ii + 1); //1
			geometry.TriangleIndices.Add(ii); //0
			geometry.TriangleIndices.Add(ii + 3);
			geometry.TriangleIndices.Add(ii + 2);

			// Left end wall at x = _p1.X, from the origin up to _p1.Y across the full width.
			ii = geometry.Positions.Count;
			geometry.Positions.Add(points[0]); //0
			geometry.Positions.Add(points[1]); //1
			geometry.Positions.Add(points[5]); //5
			geometry.Positions.Add(points[4]); //4
			geometry.TriangleIndices.Add(ii); //0
			geometry.TriangleIndices.Add(ii + 1); //1
			geometry.TriangleIndices.Add(ii + 2); //5
			geometry.TriangleIndices.Add(ii); //0
			geometry.TriangleIndices.Add(ii + 2); //5
			geometry.TriangleIndices.Add(ii + 3);

			// Right end wall at x = _p2.X, from the origin up to _p2.Y.
			ii = geometry.Positions.Count;
			geometry.Positions.Add(points[3]); //3
			geometry.Positions.Add(points[2]); //2
			geometry.Positions.Add(points[6]); //6
			geometry.Positions.Add(points[7]); //7
			geometry.TriangleIndices.Add(ii); //3
			geometry.TriangleIndices.Add(ii + 2); //6
			geometry.TriangleIndices.Add(ii + 1); //2
			geometry.TriangleIndices.Add(ii); //3
			geometry.TriangleIndices.Add(ii + 3); //7
			geometry.TriangleIndices.Add(ii + 2); //6

			double x0 = _p1.X;
			double y0 = _p1.Y;
			// With _p1.X = 0 and _p2.X = 5, dx is 0.5 and the slices span 0 to 0.5, 0.5 to 1 and
			// so on up to 5; equal X values give dx 0 and zero-area slices.
			double dx = (_p2.X - _p1.X) / _nplanes;

			// x0 and y0 carry over from the previous slice, so the first slice starts at _p1.Y and
			// every later edge height is a spline value.
			for (int i = 0; i < _nplanes; i++)
			{
				double x1 = x0 + dx;
				double y1 = _spline.Interpolate(x1, _index);
				points = new Point3D[]
				{
					new Point3D(x0, y0, _p1.Z-w2),
					new Point3D(x0, y0, _p1.Z+w2),
					new Point3D(x1, y1, _p2.Z+w2),
					new Point3D(x1, y1, _p2.Z-w2),

					new Point3D(x0, _origin, _p1.Z-w2),
					new Point3D(x0, _origin, _p1.Z+w2),
					new Point3D(x1, _origin, _p2.Z+w2),
					new Point3D(x1, _origin, _p2.Z-w2)
				};

				// Top strip between the two edge heights, across the full width.
				ii = geometry.Positions.Count;
				geometry.Positions.Add(points[0]); //0
				geometry.Positions.Add(points[1]); //1
				geometry.Positions.Add(points[2]); //2
				geometry.Positions.Add(points[3]); //3
				geometry.TriangleIndices.Add(ii); //0
				geometry.TriangleIndices.Add(ii + 1); //1
				geometry.TriangleIndices.Add(ii + 2); //2
				geometry.TriangleIndices.Add(ii); //0
				geometry.TriangleIndices.Add(ii + 2); //2
				geometry.TriangleIndices.Add(ii + 3);

				// Front wall on the +w2 side, from the top edge down to the origin.
				ii = geometry.Positions.Count;
				geometry.Positions.Add(points[1]); //0
				geometry.Positions.Add(points[2]); //1
				geometry.Positions.Add(points[5]); //2
				geometry.Positions.Add(points[6]); //3
				geometry.TriangleIndices.Add(ii); //0
				geometry.TriangleIndices.Add(ii + 2); //2
				geometry.TriangleIndices.Add(ii + 3); //3
				geometry.TriangleIndices.Add(ii);      //0
				geometry.TriangleIndices.Add(ii + 3); //3
				geometry.TriangleIndices.Add(ii + 1);  //1

				// Back wall on the -w2 side; its index order mirrors the front wall's because it
				// faces the other way.
				ii = geometry.Positions.Count;
				geometry.Positions.Add(points[0]); //0
				geometry.Positions.Add(points[3]); //1
				geometry.Positions.Add(points[4]); //2
				geometry.Positions.Add(points[7]); //3
				geometry.TriangleIndices.Add(ii); //0
				geometry.TriangleIndices.Add(ii + 3); //3
				geometry.TriangleIndices.Add(ii + 2); //2
				geometry.TriangleIndices.Add(ii);      //0
				geometry.TriangleIndices.Add(ii + 1);  //1
				geometry.TriangleIndices.Add(ii + 3); //3

				x0 = x1;
				y0 = y1;
			}

			// No BackMaterial is set, so faces seen from behind are not painted.
			GeometryModel3D model = new GeometryModel3D(geometry, Material);
			return model;
		}
	}

}
