// Stand-in for C1.WPF.C1Chart.Utils3D of the C1 WPF chart assembly (vendor library, not served).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace C1.WPF.C1Chart
{
	internal static class Utils3D
	{
		public static readonly Vector3D Up = new Vector3D(0, 1, 0);
		public static readonly Vector3D Down = new Vector3D(0, -1, 0);

		public static Point3D FindCenter(Point3D location, Size3D size)
		{
			return new Point3D(location.X + 0.5 * size.X, location.Y + 0.5 * size.Y, location.Z + 0.5 * size.Z);
		}

		public static Point3D FindCenter(Rect3D rect)
		{
			return FindCenter(rect.Location, rect.Size);
		}

		/// <summary>
		/// Maps 3D points of the viewport's scene to its 2D pixels: camera view, projection and
		/// viewport scaling.
		/// </summary>
		public static Matrix3D GetViewportTransform(Viewport3D vp)
		{
			var cam = vp.Camera as ProjectionCamera;
			if (cam == null)
				return Matrix3D.Identity;
			Vector3D z = -cam.LookDirection;
			z.Normalize();
			Vector3D x = Vector3D.CrossProduct(cam.UpDirection, z);
			x.Normalize();
			Vector3D y = Vector3D.CrossProduct(z, x);
			Vector3D p = (Vector3D)cam.Position;
			var view = new Matrix3D(x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0,
				-Vector3D.DotProduct(x, p), -Vector3D.DotProduct(y, p), -Vector3D.DotProduct(z, p), 1);
			double w = vp.ActualWidth > 0 ? vp.ActualWidth : 1, h = vp.ActualHeight > 0 ? vp.ActualHeight : 1;
			double aspect = w / h;
			Matrix3D proj;
			var persp = cam as PerspectiveCamera;
			if (persp != null)
			{
				double xs = 1 / Math.Tan(persp.FieldOfView * Math.PI / 360);
				double zn = persp.NearPlaneDistance, zf = double.IsInfinity(persp.FarPlaneDistance) ? 1e10 : persp.FarPlaneDistance;
				proj = new Matrix3D(xs, 0, 0, 0, 0, xs * aspect, 0, 0, 0, 0, zf / (zn - zf), -1, 0, 0, zn * zf / (zn - zf), 0);
			}
			else
			{
				var ortho = cam as OrthographicCamera;
				double ow = ortho != null ? ortho.Width : 2;
				proj = new Matrix3D(2 / ow, 0, 0, 0, 0, 2 * aspect / ow, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
			}
			var port = new Matrix3D(w / 2, 0, 0, 0, 0, -h / 2, 0, 0, 0, 0, 1, 0, w / 2, h / 2, 0, 1);
			return view * proj * port;
		}
	}
}
