// Stand-in for C1.WPF.C1Chart.ValueLabels of the C1 WPF chart assembly (vendor library, not served).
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
	/// The values an axis puts labels at: round steps between its minimum and maximum.
	/// </summary>
	internal class ValueLabels
	{
		public double[] Vals { get; private set; }
		public object[] Lbls { get; private set; }

		public static ValueLabels Create(double min, double max, IAxis ax)
		{
			var res = new ValueLabels { Vals = new double[0], Lbls = new object[0] };
			if (double.IsNaN(min) || double.IsNaN(max) || max < min)
				return res;
			double step = ax != null && ax.MajorUnit > 0 ? ax.MajorUnit : NiceStep(max - min);
			if (step <= 0)
			{
				res.Vals = new[] { min };
				res.Lbls = new object[] { ax == null ? min.ToString() : ax.Format(min) };
				return res;
			}
			var vals = new List<double>();
			for (double v = Math.Ceiling(min / step) * step; v <= max + step * 1e-9; v += step)
				vals.Add(Math.Round(v / step) * step);
			res.Vals = vals.ToArray();
			res.Lbls = new object[res.Vals.Length];
			for (int i = 0; i < res.Vals.Length; i++)
				res.Lbls[i] = ax == null ? res.Vals[i].ToString() : ax.Format(res.Vals[i]);
			return res;
		}

		private static double NiceStep(double range)
		{
			if (range <= 0)
				return 0;
			double raw = range / 5;
			double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
			double f = raw / mag;
			return (f < 1.5 ? 1 : f < 3 ? 2 : f < 7 ? 5 : 10) * mag;
		}
	}
}
