/*
 * Models the 3D chart's plot box, centered on the origin, with half-sizes taken from each axis
 * plane's Extension. The constructor wraps the ChartView's three axes in AxisPlane objects and
 * creates one ViewPlane per pair of opposite faces, and each of them holds a reference back to
 * this view. BuildVisual asks each ViewPlane for a grid brush and assembles the six box faces plus
 * the visible axis planes. UpdateCube must run before Cube, NearPoint or FarPoint are read,
 * because it finds the box corners nearest to and farthest from the camera. The ICoordConverter
 * conversions are delegated to the axis planes.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Media;

namespace C1.WPF.C1Chart
{
	internal class View : ICoordConverter
	{
		private AxisPlane _ax, _ay, _az;
		private ViewPlane _vpXY;
		private ViewPlane _vpYZ;
		private ViewPlane _vpXZ;
		/// <summary>
		/// Box corners, indexed so that bit value 4 selects +X, 2 selects +Y and 1 selects +Z;
		/// after UpdateCube they hold the tm-transformed positions.
		/// </summary>
		private Point3D[] _cube = new Point3D[8];
		/// <summary>
		/// The same corners transformed by the screen matrix; they are read only to break distance
		/// ties in UpdateCube.
		/// </summary>
		private Point3D[] _cubeScreen = new Point3D[8];
		/// <summary>
		/// Indexes into _cube of the corners nearest to and farthest from the camera, as of the
		/// last UpdateCube call.
		/// </summary>
		private int _nearPoint, _farPoint;
		private ChartView _cview;
		private bool _showPlanes = true, _showAxes = true;

		internal Point3D[] Cube
		{
			get { return _cube; }
		}

		internal int NearPoint
		{
			get { return _nearPoint; }
		}

		internal int FarPoint
		{
			get { return _farPoint; }
		}

		internal ChartView ChartView
		{
			get { return _cview; }
		}

		public View(ChartView cview)
		{
			_cview = cview;
			_ax = new AxisPlane(cview.AxisX, this, AxisType.X);
			_ay = new AxisPlane(cview.AxisY, this, AxisType.Y);
			_az = new AxisPlane(cview.AxisZ, this, AxisType.Z);
			_vpXY = new ViewPlane(this, ViewPlaneType.XY);
			_vpYZ = new ViewPlane(this, ViewPlaneType.YZ);
			_vpXZ = new ViewPlane(this, ViewPlaneType.XZ);
		}

		public AxisPlane AxisX
		{
			get { return _ax; }
		}
		public AxisPlane AxisY
		{
			get { return _ay; }
		}
		public AxisPlane AxisZ
		{
			get { return _az; }
		}

		public bool ShowPlanes
		{
			get { return _showPlanes; }
			set { _showPlanes = value; }
		}

		public bool ShowAxes
		{
			get { return _showAxes; }
			set { _showAxes = value; }
		}

		/// <summary>
		/// Write-only; a null brush is ignored, which keeps the current foreground of all three
		/// view planes.
		/// </summary>
		public Brush Foreground
		{
			set
			{
				if (value != null)
				{
					_vpXY.Foreground = value;
					_vpXZ.Foreground = value;
					_vpYZ.Foreground = value;
				}
			}
		}

		/// <summary>
		/// Write-only; null is ignored, and any other brush becomes each view plane's Background.
		/// </summary>
		public Brush PlotBackground
		{
			set
			{
				if (value != null)
				{
					_vpXY.Background = value;
					_vpXZ.Background = value;
					_vpYZ.Background = value;
				}
			}
		}

		/// <summary>
		/// Length of the box's space diagonal, 2·sqrt(ex²+ey²+ez²); with all three extensions equal
		/// to 1 it is sqrt(12), about 3.46.
		/// </summary>
		internal double GetDiagonalSize()
		{
			Point3D s = new Point3D(-this.AxisX.Extension, -this.AxisY.Extension, -this.AxisZ.Extension);
			Point3D d = new Point3D(this.AxisX.Extension, this.AxisY.Extension, this.AxisZ.Extension);
			double dx = d.X - s.X;
			double dy = d.Y - s.Y;
			double dz = d.Z - s.Z;

			return Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		private Material CreateMaterial(Brush brush)
		{
			MaterialGroup mg = new MaterialGroup()
			{
				Children = { new DiffuseMaterial(brush) }
			};
			return mg;
		}

		/// <summary>
		/// Builds a new visual on each call, so the brushes reflect the current extensions, grid
		/// values and ShowPlanes flag.
		/// </summary>
		internal ModelVisual3D BuildVisual()
		{

			ModelVisual3D mold = new ModelVisual3D();
			double mx = AxisX.Extension;
			double my = AxisY.Extension;
			double mz = AxisZ.Extension;

			Model3DGroup body = new Model3DGroup();

			// Each ViewPlane brush serves a pair of opposite faces: the first face gets it as its
			// material, and the opposite face gets no front material but the same one as
			// BackMaterial.
			var matRight = CreateMaterial(_vpYZ.CreateBrush(ShowPlanes));
			Plane rightPlane = new Plane(new Point3D(mx, my, -mz), new Point3D(mx, my, mz), new Point3D(mx, -my, mz), new Point3D(mx, -my, -mz), matRight);
			body.Children.Add(rightPlane.ModelGroup);
			Plane leftPlane = new Plane(new Point3D(-mx, my, -mz), new Point3D(-mx, my, mz), new Point3D(-mx, -my, mz), new Point3D(-mx, -my, -mz), null);
			leftPlane.BackMaterial = matRight;
			body.Children.Add(leftPlane.ModelGroup);

			var matTop = CreateMaterial(_vpXY.CreateBrush(ShowPlanes));
			Plane topPlane = new Plane(new Point3D(-mx, my, -mz), new Point3D(mx, my, -mz), new Point3D(mx, -my, -mz), new Point3D(-mx, -my, -mz), matTop);
			body.Children.Add(topPlane.ModelGroup);
			Plane lowerPlane = new Plane(new Point3D(-mx, my, mz), new Point3D(mx, my, mz), new Point3D(mx, -my, mz), new Point3D(-mx, -my, mz), null);
			lowerPlane.BackMaterial = matTop;
			body.Children.Add(lowerPlane.ModelGroup);

			var matFront = CreateMaterial(_vpXZ.CreateBrush(ShowPlanes));
			Plane frontPlane = new Plane(new Point3D(-mx, -my, -mz), new Point3D(mx, -my, -mz), new Point3D(mx, -my, mz), new Point3D(-mx, -my, mz), matFront);
			body.Children.Add(frontPlane.ModelGroup);
			Plane backPlane = new Plane(new Point3D(-mx, my, -mz), new Point3D(mx, my, -mz), new Point3D(mx, my, mz), new Point3D(-mx, my, mz), null);
			backPlane.BackMaterial = matFront;
			body.Children.Add(backPlane.ModelGroup);

			// An axis plane is added only when ShowAxes is set and its Visibility is anything
			// other than Hidden.
			if (ShowAxes)
			{
				if (_ay.Visibility != Visibility.Hidden)
					body.Children.Add(_ay.AxPlane.ModelGroup);
				if (_ax.Visibility != Visibility.Hidden)
					body.Children.Add(_ax.AxPlane.ModelGroup);
				if (_az.Visibility != Visibility.Hidden)
					body.Children.Add(_az.AxPlane.ModelGroup);
			}

			mold.Content = body;
			return mold;
		}

		/// <summary>
		/// With includeAxes, returns the union of the three axis planes' model bounds; otherwise
		/// returns the plot box itself, the same box that ViewBounds returns.
		/// </summary>
		internal Rect3D GetBounds(bool includeAxes)
		{
			if (includeAxes)
			{
				Rect3D bx = _ax.AxPlane.ModelGroup.Bounds;
				bx.Union(_ay.AxPlane.ModelGroup.Bounds);
				bx.Union(_az.AxPlane.ModelGroup.Bounds);
				return bx;
			}

			double ex = AxisX.Extension;
			double ey = AxisY.Extension;
			double ez = AxisZ.Extension;

			Rect3D boundsToIgnore = new Rect3D(-ex, -ey, -ez, 2 * ex, 2 * ey, 2 * ez);
			return boundsToIgnore;
		}

		/// <summary>
		/// Recomputes the corners from the current extensions. For each corner it keeps the sm
		/// screen position, replaces the model position with its tm-transformed one, and measures
		/// the squared distance to campos.
		/// </summary>
		internal void UpdateCube(Point3D campos, Matrix3D tm, Matrix3D sm)
		{
			double mx = AxisX.Extension;
			double my = AxisY.Extension;
			double mz = AxisZ.Extension;

			// The corner index encodes the sign of each coordinate: index 5 = 4+1 is (+mx, -my,
			// +mz).
			_cube[0] = new Point3D(-mx, -my, -mz);
			_cube[1] = new Point3D(-mx, -my, mz);
			_cube[2] = new Point3D(-mx, my, -mz);
			_cube[3] = new Point3D(-mx, my, mz);

			_cube[4] = new Point3D(mx, -my, -mz);
			_cube[5] = new Point3D(mx, -my, mz);
			_cube[6] = new Point3D(mx, my, -mz);
			_cube[7] = new Point3D(mx, my, mz);

			// Squared distances are compared directly, because taking the square root would not
			// change their order.
			double distFar = 0;
			double distNear = double.MaxValue;

			for (int i = 0; i < 8; i++)
			{
				_cubeScreen[i] = sm.Transform(_cube[i]);
				_cube[i] = tm.Transform(_cube[i]);

				Vector3D v = Point3D.Subtract(campos, _cube[i]);
				double dist = v.LengthSquared;
				if (dist > distFar)
				{
					distFar = dist;
					_farPoint = i;
				}
				else if (dist == distFar)
				{
					// On an equal distance, the corner further right on screen wins; failing that,
					// the one with the smaller screen Y wins.
					if (_cubeScreen[i].X > _cubeScreen[_farPoint].X)
					{
						distFar = dist;
						_farPoint = i;
					}
					else if (_cubeScreen[i].Y < _cubeScreen[_farPoint].Y)
					{
						distFar = dist;
						_farPoint = i;
					}
				}
				// The nearest corner is chosen with the same tie rule.
				if (dist < distNear)
				{
					distNear = dist;
					_nearPoint = i;
				}
				else if (dist == distNear)
				{
					if (_cubeScreen[i].X > _cubeScreen[_nearPoint].X)
					{
						distNear = dist;
						_nearPoint = i;
					}
					else if (_cubeScreen[i].Y < _cubeScreen[_nearPoint].Y)
					{
						distNear = dist;
						_nearPoint = i;
					}
				}
			}
		}

		//ICoordConverter

		public double ConvertX(double x)
		{
			return this.AxisX.Convert(x);
		}

		public double ConvertY(double y)
		{
			return this.AxisY.Convert(y);
		}

		public double ConvertZ(double z)
		{
			return this.AxisZ.Convert(z);
		}

		/// <summary>
		/// This 3D view does not support 2D point conversion; callers always get
		/// NotSupportedException.
		/// </summary>
		public Point ConvertPoint(Point pt)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Axis data ranges as a box, with its origin at the minima and sizes Max - Min; an X range
		/// from 2 to 10 gives X 2 and SizeX 8.
		/// </summary>
		public Rect3D DataBounds
		{
			get
			{
				return new Rect3D(this.AxisX.Min, this.AxisY.Min, this.AxisZ.Min,
													this.AxisX.Max - this.AxisX.Min, this.AxisY.Max - this.AxisY.Min, this.AxisZ.Max - this.AxisZ.Min);
			}
		}
		public Rect DataBounds2D
		{
			get
			{
				return new Rect(this.AxisX.Min, this.AxisY.Min, this.AxisX.Max - this.AxisX.Min, this.AxisY.Max - this.AxisY.Min);
			}
		}

		/// <summary>
		/// The plot box in view coordinates, centered on the origin; extensions 1, 2 and 3 give
		/// corner (-1,-2,-3) and size 2×4×6.
		/// </summary>
		public Rect3D ViewBounds
		{
			get
			{
				double ex = AxisX.Extension;
				double ey = AxisY.Extension;
				double ez = AxisZ.Extension;

				return new Rect3D(-ex, -ey, -ez, 2 * ex, 2 * ey, 2 * ez);
			}
		}
	}
}
