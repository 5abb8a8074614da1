// Stand-in for C1.WPF.C1Chart.PieInfo of the C1 WPF chart assembly (vendor library, not served).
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
	/// Geometry of one pie slice.
	/// </summary>
	public class PieInfo
	{
		public PieInfo(Point center, double radiusX, double radiusY, double innerRadius, double angle, double sweep, double height, double offset)
		{
			Center = center;
			RadiusX = radiusX;
			RadiusY = radiusY;
			InnerRadius = innerRadius;
			Angle = angle;
			Sweep = sweep;
			Height = height;
			Offset = offset;
		}

		public Point Center { get; set; }
		public double RadiusX { get; set; }
		public double RadiusY { get; set; }
		public double InnerRadius { get; set; }
		public double Angle { get; set; }
		public double Sweep { get; set; }
		public double Height { get; set; }
		public double Offset { get; set; }
	}
}
