// Stand-in for C1.WPF.C1Chart.AreaInfo of the C1 WPF chart assembly (vendor library, not served).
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
	/// Outline of one area series: its points and the base line values under them.
	/// </summary>
	public class AreaInfo
	{
		public AreaInfo(Point3D[] points, double[] origins)
		{
			Points = points;
			Origins = origins;
		}

		public Point3D[] Points { get; private set; }
		public double[] Origins { get; private set; }
	}
}
