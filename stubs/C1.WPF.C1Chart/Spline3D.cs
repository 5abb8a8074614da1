// Stand-in for C1.WPF.C1Chart.Spline3D of the C1 WPF chart assembly (vendor library, not served).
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
	/// Smooths a line of 3D points by inserting curve points between them.
	/// </summary>
	public class Spline3D
	{
		private readonly Point3D[] _pts;

		public Spline3D(Point3D[] pts)
		{
			_pts = pts;
		}

		public Point3D[] Calculate()
		{
			int n = _pts.Length;
			if (n < 3)
				return (Point3D[])_pts.Clone();
			var res = new List<Point3D>();
			for (int i = 0; i < n - 1; i++)
			{
				Point3D p0 = _pts[Math.Max(i - 1, 0)], p1 = _pts[i], p2 = _pts[i + 1], p3 = _pts[Math.Min(i + 2, n - 1)];
				for (int k = 0; k < SplineMath.Steps; k++)
				{
					double t = (double)k / SplineMath.Steps;
					res.Add(new Point3D(SplineMath.CatmullRom(p0.X, p1.X, p2.X, p3.X, t), SplineMath.CatmullRom(p0.Y, p1.Y, p2.Y, p3.Y, t), SplineMath.CatmullRom(p0.Z, p1.Z, p2.Z, p3.Z, t)));
				}
			}
			res.Add(_pts[n - 1]);
			return res.ToArray();
		}
	}
}
