// Stand-in for C1.WPF.C1Chart.SplineMath of the C1 WPF chart assembly (vendor library, not served).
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
	internal static class SplineMath
	{
		internal const int Steps = 8;

		internal static double CatmullRom(double p0, double p1, double p2, double p3, double t)
		{
			double t2 = t * t, t3 = t2 * t;
			return 0.5 * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
		}
	}
}
