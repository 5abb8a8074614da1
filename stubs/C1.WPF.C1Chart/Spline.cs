// Stand-in for C1.WPF.C1Chart.Spline of the C1 WPF chart assembly (vendor library, not served).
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
	/// Smooth curve through given points (Catmull-Rom), read segment by segment.
	/// </summary>
	public class Spline
	{
		private readonly Point[] _pts;

		public Spline(Point[] pts)
		{
			_pts = pts;
		}

		/// <summary>
		/// Y of the curve at x within the segment that starts at point index.
		/// </summary>
		public double Interpolate(double x, int index)
		{
			int n = _pts.Length;
			if (n == 0)
				return double.NaN;
			if (n == 1 || index >= n - 1)
				return _pts[Math.Min(index, n - 1)].Y;
			Point p1 = _pts[index], p2 = _pts[index + 1];
			Point p0 = index > 0 ? _pts[index - 1] : p1;
			Point p3 = index + 2 < n ? _pts[index + 2] : p2;
			double t = p2.X == p1.X ? 0 : (x - p1.X) / (p2.X - p1.X);
			return SplineMath.CatmullRom(p0.Y, p1.Y, p2.Y, p3.Y, t);
		}
	}
}
