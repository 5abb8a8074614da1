// Stand-in for C1.WPF.C1Chart.ClippingUtils of the C1 WPF chart assembly (vendor library, not served).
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
	/// <summary>
	/// Keeps area and ribbon points inside the plot rectangle.
	/// </summary>
	internal static class ClippingUtils
	{
		public static AreaInfo ClipArea(AreaInfo ai, Rect clip, bool inverted)
		{
			Point3D[] pts = ClipRibbon(ai.Points, clip);
			double[] origins = (double[])ai.Origins.Clone();
			for (int i = 0; i < origins.Length; i++)
				origins[i] = inverted ? Clamp(origins[i], clip.Left, clip.Right) : Clamp(origins[i], clip.Top, clip.Bottom);
			return new AreaInfo(pts, origins);
		}

		public static Point3D[] ClipRibbon(Point3D[] pts, Rect clip)
		{
			if (pts == null)
				return null;
			var res = new Point3D[pts.Length];
			for (int i = 0; i < pts.Length; i++)
				res[i] = new Point3D(Clamp(pts[i].X, clip.Left, clip.Right), Clamp(pts[i].Y, clip.Top, clip.Bottom), pts[i].Z);
			return res;
		}

		private static double Clamp(double v, double min, double max)
		{
			return v < min ? min : (v > max ? max : v);
		}
	}
}
